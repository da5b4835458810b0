/// <summary>
/// A Symbol copy with a done flag. The static IsDone checks item text instead: "7|check" gives
/// true, and "7" gives false.
/// </summary>
public class TaskSymbol : Symbol
{
    public bool isDone = false;
    
    public TaskSymbol() { }

    public TaskSymbol(Symbol symbol)
    {
        CopyFrom(symbol);
    }

    public static bool IsDone(string sequenceItem)
    {
        string[] splits = sequenceItem.Split('|');
        foreach (string split in splits)
        {
            if (split == "check")
            {
                return true;
            }
        }
        return false;
    }

    public bool IsDone()
    {
        return isDone;
    }
}
