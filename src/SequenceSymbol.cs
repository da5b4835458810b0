/// <summary>
/// A card in a sequence, with the "and" mark that follows it.
/// </summary>
public class SequenceSymbol : Symbol
{
    public bool hasAnd = false;

    public SequenceSymbol() { }

    public SequenceSymbol(Symbol symbol)
    {
        CopyFrom(symbol);
    }
}
