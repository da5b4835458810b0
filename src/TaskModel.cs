/*
 * A task is a sequence whose text holds comma-separated items, each a symbol id optionally
 * followed by "|check", for example "3|check,7". The static helpers create, read, update and
 * delete tasks through App, and StoreChecked and getTaskSymbols turn the text into TaskSymbol
 * objects and back.
 */
using System.Collections.Generic;
using System.Text;

[System.Serializable]
public class TaskModel : SequenceModel
{
    private static App _app;

    /// <summary>
    /// The new id is one above the current maximum, so a maximum of 4 gives 5. The config is saved
    /// immediately.
    /// </summary>
    public static int AddSequence(string sequenceCSV, string sound)
    {
        TaskModel task = new TaskModel();
        task.id = _getApp().GetTaskMaxId() + 1;
        task.sequence = sequenceCSV;
        task.Sound = sound;
        _getApp().AddTask(task);
        _getApp().SaveConfig();

        return task.id;
    }

    public static List<TaskModel> GetSequences(bool reverseOrder = false)
    {
        return _getApp().Tasks;
    }

    /// <summary>
    /// An index past the last item returns false. For "3|check,7", index 0 gives true and index 1
    /// gives false.
    /// </summary>
    public bool IsChecked(int index)
    {
        string[] splits = sequence.Split(',');
        for (int i = 0; i < splits.Length; i++)
        {
            if (index == i)
            {
                return TaskSymbol.IsDone(splits[i]);
            }
        }
        return false;
    }

    /// <summary>
    /// Reloads the stored text and drops items whose symbol no longer exists, so index counts the
    /// same filtered items that getTaskSymbols returns. For example, "3,9,7" with symbol 9 gone,
    /// index 1 and symbol 7 done becomes "3,7|check".
    /// </summary>
    public void StoreChecked(TaskSymbol symbol, int index)
    {
        sequence = GetSequence(id).sequence;
        string[] splits = System.Array.FindAll(sequence.Split(','), s => _getApp().GetSymbolById(s.Split('|')[0]) != null);
        StringBuilder sb = new StringBuilder();

        string commaDelimiter = "";
        for (int i = 0; i < splits.Length; i++)
        {
            if (i == index)
            {
                sb.Append(commaDelimiter + concatSymbol(symbol));
            }
            else
            {
                sb.Append(commaDelimiter + splits[i]);
            }
            commaDelimiter = ",";
        }
        UpdateTask(sb.ToString(), Sound, id);
    }

    protected string concatSymbol(TaskSymbol symbol)
    {
        StringBuilder s = new StringBuilder(symbol.Id);
        if (symbol.isDone)
        {
            s.Append("|").Append("check");
        }
        return s.ToString();
    }

    /// <summary>
    /// Items whose symbol is missing from App are skipped, and the array is then shrunk to the
    /// number actually filled.
    /// </summary>
    public static TaskSymbol[] getTaskSymbols(int taskId)
    {
        TaskModel task = GetSequence(taskId);
        App app = Injector.Resolve<App>();

        string[] splits = task.sequence.Split(',');
        TaskSymbol[] arraySymbols = new TaskSymbol[splits.Length];
        int index = 0;
        foreach (string item in splits)
        {
            string[] itemSplits = item.Split('|');
            if (app.GetSymbolById(itemSplits[0]) == null)
                continue;
            TaskSymbol symbol = new TaskSymbol(app.GetSymbolById(itemSplits[0]));
            foreach (string str in itemSplits)
            {
                if (str == "check")
                    symbol.isDone = true;
            }
            arraySymbols[index++] = symbol;
        }
        System.Array.Resize(ref arraySymbols, index);
        return arraySymbols;
    }

    public static TaskModel GetSequence(int taskId)
    {
        return _getApp().GetTaskById(taskId);
    }

    public static void UpdateTask(string sequenceCSV, string sound, int taskId)
    {
        _getApp().UpdateTask(taskId, sequenceCSV, sound);
    }

    public static void Delete(int sequenceId)
    {
        _getApp().DeleteTask(sequenceId);
    }
}
