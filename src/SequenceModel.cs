using System.Collections.Generic;

/// <summary>
/// A saved sequence of cards: "id[|and],id[|and],..." and the name of its recorded sound.
/// </summary>
[System.Serializable]
public class SequenceModel
{
    public int id;
    public string sequence = "";
    public string Sound = "";

    protected static App _getApp()
    {
        return Injector.Resolve<App>();
    }

    /// <summary>
    /// The new id is one above the current maximum.
    /// </summary>
    public static int AddSequence(string sequenceCSV, string sound)
    {
        SequenceModel sequenceModel = new SequenceModel();
        sequenceModel.id = _getApp().GetSequenceMaxId() + 1;
        sequenceModel.sequence = sequenceCSV;
        sequenceModel.Sound = sound;
        _getApp().AddSequence(sequenceModel);
        _getApp().SaveConfig();

        return sequenceModel.id;
    }

    public static void UpdateSequence(string sequenceCSV, string sound, int sequenceId)
    {
        _getApp().UpdateSequence(sequenceId, sequenceCSV, sound);
    }

    public static SequenceModel GetSequence(int sequenceId)
    {
        return _getApp().GetSequenceById(sequenceId);
    }

    /// <summary>
    /// reverseOrder gives a copy with the newest first; otherwise the live App list is returned.
    /// </summary>
    public static List<SequenceModel> GetSequences(bool reverseOrder = false)
    {
        List<SequenceModel> sequences = _getApp().Sequences;
        if (reverseOrder)
        {
            sequences = new List<SequenceModel>(sequences);
            sequences.Reverse();
        }
        return sequences;
    }

    /// <summary>
    /// Parses "12|and,7" into the cards 12 (with its "and" mark) and 7.
    /// </summary>
    public static SequenceSymbol[] getSequenceSymbols(int sequenceId)
    {
        SequenceModel sequenceModel = GetSequence(sequenceId);
        App app = _getApp();

        string[] splits = sequenceModel.sequence.Split(',');
        SequenceSymbol[] arraySymbols = new SequenceSymbol[splits.Length];
        int index = 0;
        foreach (string item in splits)
        {
            string[] itemSplits = item.Split('|');
            if (app.GetSymbolById(itemSplits[0]) == null)
                continue;
            SequenceSymbol symbol = new SequenceSymbol(app.GetSymbolById(itemSplits[0]));
            foreach (string str in itemSplits)
            {
                if (str == "and")
                    symbol.hasAnd = true;
            }
            arraySymbols[index++] = symbol;
        }
        System.Array.Resize(ref arraySymbols, index);
        return arraySymbols;
    }

    public static void Delete(int sequenceId)
    {
        _getApp().DeleteSequence(sequenceId);
    }
}
