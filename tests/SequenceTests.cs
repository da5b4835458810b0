using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SequenceTests
{
    const string Strip = "PanelMain/Strip/Buttons/";
    const string Card = "click PanelMain/Cards/Content/ButtonCard(Clone)#";
    const string Row = "PanelSequenceList/List/Content/SequenceRow(Clone)#";
    const string Task = "PanelTaskList/List/Content/TaskRow(Clone)#1/";

    static string[] Record(string buttons) => new[] { "click " + buttons + "ButtonRecord", "wait 1", "click " + buttons + "ButtonRecord" };

    /// <summary>
    /// The cards of a shown list, "|" before each row, "A" for an "and" mark, "Done" for a tick.
    /// </summary>
    static string Cards(string show) => string.Join(" ", Regex.Matches(show, "Row\\(Clone\\)|text=\"([A-Z]+|Done)\"")
        .Select(m => m.Groups[1].Success ? m.Groups[1].Value : "|"));

    [Fact]
    public void TheRecordedClipIsTrimmedAndPlayedAndWithoutOneTheButtonIsFaded()
    {
        string output = new HostProcess().WithMicrophone().Run(new[] { "show " + Strip + "ButtonPlaySequence" }
            .Concat(Record(Strip)).Concat(new[] { "show " + Strip + "ButtonPlaySequence", "click " + Strip + "ButtonPlaySequence" }).ToArray());

        Assert.StartsWith("ButtonPlaySequence image=none color=#FFFFFFFF button=off", output);
        Assert.Contains("text=\"PlaySequence\" color=#FFFFFF54", output);
        Assert.Contains("button=on normal=#FFFFFFFF\n  Text text=\"PlaySequence\" color=#FFFFFFFF", HostProcess.Last(output, "ButtonPlaySequence"));
        Assert.EndsWith("Audio: play Microphone (0.50s)\n", output);
    }

    [Fact]
    public void SavedSequencesAreListedPlayedEditedDeletedAndSurviveARestart()
    {
        HostProcess host = new HostProcess().WithMicrophone();
        string first = host.Run(new[] { Card + "1" }.Concat(Record(Strip)).Concat(new[] { "click " + Strip + "ButtonSaveSequence",
            Card + "1", Card + "2", Card + "3", "click PanelMain/Strip/Content/StripCard(Clone)#1/ButtonAnd",
            "click PanelMain/Strip/Content/StripCard(Clone)#3", "click PanelMain/Strip/Content/StripCard(Clone)#3/Popup/ButtonLeft",
            "click " + Strip + "ButtonSaveSequence", "show PanelMain/Strip/Content", "click PanelMain/Menu/ButtonSequences",
            "click " + Row + "2/Buttons/ButtonPlay" }).ToArray());
        string second = host.Run("click PanelMain/Menu/ButtonSequences", "show PanelSequenceList/List",
            "click " + Row + "1/Buttons/ButtonEdit", "click PanelEditMain/Strip/Content/StripCard(Clone)#1/ButtonAnd",
            "click PanelEditMain/Strip/Buttons/ButtonSaveSequence", "click PanelEditMain/ButtonBack",
            "click PanelMain/Menu/ButtonSequences", "click " + Row + "2/Buttons/ButtonDelete");
        string third = host.Run("click PanelMain/Menu/ButtonSequences", "show PanelSequenceList/List");

        Assert.Contains("Content\nAudio: play  (0.50s)\n", first);
        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Audio", "Sequence", "1.wav")));
        Assert.Equal("| JA A VODA CHCEM | JA", Cards(second));
        Assert.Equal("| JA VODA CHCEM", Cards(third));
    }

    [Fact]
    public void TasksAreBuiltTickedInOrderEditedDeletedAndKeepTheirTicks()
    {
        HostProcess host = new HostProcess().WithMicrophone();
        host.Arguments = "--admin";
        string first = host.Run(new[] { "click PanelMain/Menu/AdminButtons/ButtonNewTask",
            "click PanelNewTask/Categories/Content/ButtonCategory(Clone)#2", "click PanelNewTask/Cards/Content/ButtonCard(Clone)#1",
            "click PanelNewTask/Cards/Content/ButtonCard(Clone)#2" }.Concat(Record("PanelNewTask/Strip/Buttons/")).Concat(new[] {
            "click PanelNewTask/Strip/Buttons/ButtonSaveSequence", "click PanelNewTask/Cards/Content/ButtonCard(Clone)#1",
            "click PanelNewTask/Strip/Buttons/ButtonSaveSequence", "click PanelNewTask/ButtonBack",
            "click PanelMain/Menu/AdminButtons/ButtonMyTasks", "show PanelMyTaskList/List" }).ToArray());
        string second = host.Run("click PanelMain/Menu/ButtonTasks", "click " + Task + "Cards/TaskCard(Clone)#2",
            "click " + Task + "Cards/TaskCard(Clone)#1", "click " + Task + "Cards/TaskCard(Clone)#2",
            "click " + Task + "Cards/TaskCard(Clone)#1", "show " + Task + "Cards", "click " + Task + "Cards/TaskCard(Clone)#2",
            "click PanelTaskList/List/Content/TaskRow(Clone)#2/Buttons/ButtonDelete", "click " + Task + "Buttons/ButtonEdit",
            "show PanelEditTask/Strip/Content", "click PanelEditTask/Strip/Buttons/ButtonPlaySequence");
        string third = host.Run("click PanelMain/Menu/ButtonTasks", "show PanelTaskList/List");

        Assert.Equal("| JABLKO VODA | JABLKO", Cards(first));
        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Audio", "Task", "1.wav")));
        string[] shows = second.Split("Content\n");
        Assert.Equal("JABLKO Done VODA Done", Cards(shows[0]));
        Assert.StartsWith("Audio: play sym_jablko (0.50s)\nAudio: play sym_voda (0.50s)\nCards\n", second);
        Assert.Contains("Text text=\"VODA\"", shows[1]);
        Assert.EndsWith("Audio: play  (0.50s)\n", second);
        Assert.Equal("| JABLKO Done VODA", Cards(third));
    }
}
