/*
 * Drives the host through the board's sentence strip, the saved sequence list and tasks, with
 * recordings from a WAV file, and usually runs several times on one data folder to check what
 * survives a restart. Cards turns each shown tree into a short token string, so the asserts
 * compare rows, card labels, "and" marks and ticks in one line. RemoveCard needs the host started
 * with "--admin".
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SequenceTests
{
    /// <summary>
    /// Path prefixes. Card and Row end in "#" so that the clone number can be added; Task addresses
    /// the first row of the task list.
    /// </summary>
    const string Strip = "PanelMain/Strip/Buttons/";
    const string Card = "click PanelMain/Cards/Content/ButtonCard(Clone)#";
    const string Row = "PanelSequenceList/List/Content/SequenceRow(Clone)#";
    const string Task = "PanelTaskList/List/Content/TaskRow(Clone)#1/";

    /// <summary>
    /// "wait 1" between the two clicks keeps the recording running for a while before it is
    /// stopped.
    /// </summary>
    static string[] Record(string buttons) => new[] { "click " + buttons + "ButtonRecord", "wait 1", "click " + buttons + "ButtonRecord" };

    /// <summary>
    /// Removes a category's card in card management (admin mode) and goes back to the board.
    /// </summary>
    static string[] RemoveCard(string category, string card) => new[] { "click PanelMain/Menu/AdminButtons/ButtonManageCards",
        "click PanelManageCardMenu/ButtonCards", "click PanelSymbols/Categories/Content/ButtonCategory(Clone)#" + category,
        "click PanelSymbols/Cards/Content/CardItem(Clone)#" + card, "click PanelSymbols/Cards/Content/CardItem(Clone)#" + card + "/Popup/ButtonRemove",
        "click PanelSymbols/ButtonBack" };

    /// <summary>
    /// The cards of a shown list, "|" before each row, "A" for an "and" mark, "Done" for a tick.
    /// </summary>
    static string Cards(string show) => string.Join(" ", Regex.Matches(show, "Row\\(Clone\\)|text=\"([A-Z]+|Done)\"")
        .Select(m => m.Groups[1].Success ? m.Groups[1].Value : "|"));

    [Fact]
    public void TheRecordedClipIsTrimmedAndPlayedAndWithoutOneTheButtonIsFaded()
    {
        // PlaySequence is shown before and after a recording and then clicked. Without a recording
        // the button is off and its text is faded to alpha 54. With one it is on at full alpha and
        // plays 0.5 s, the sound part of the WAV file.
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
        // The first run saves sequence 1 with a recording. It then builds JA CHCEM VODA, marks
        // "and" on the first card, moves VODA one place left and saves sequence 2, then plays row
        // 2, the older one with the recording.
        string first = host.Run(new[] { Card + "1" }.Concat(Record(Strip)).Concat(new[] { "click " + Strip + "ButtonSaveSequence",
            Card + "1", Card + "2", Card + "3", "click PanelMain/Strip/Content/StripCard(Clone)#1/ButtonAnd",
            "click PanelMain/Strip/Content/StripCard(Clone)#3", "click PanelMain/Strip/Content/StripCard(Clone)#3/Popup/ButtonLeft",
            "click " + Strip + "ButtonSaveSequence", "show PanelMain/Strip/Content", "click PanelMain/Menu/ButtonSequences",
            "click " + Row + "2/Buttons/ButtonPlay" }).ToArray());
        // The list shows the newest sequence first. The script re-saves row 2 and plays it,
        // removes the "and" from row 1 and adds a recording to it, then deletes row 2.
        string second = host.Run(new[] { "click PanelMain/Menu/ButtonSequences", "show PanelSequenceList/List",
            "click " + Row + "2/Buttons/ButtonEdit", "click PanelEditMain/Strip/Buttons/ButtonSaveSequence", "click PanelEditMain/ButtonBack",
            "click PanelMain/Menu/ButtonSequences", "click " + Row + "2/Buttons/ButtonPlay",
            "click " + Row + "1/Buttons/ButtonEdit", "click PanelEditMain/Strip/Content/StripCard(Clone)#1/ButtonAnd" }
            .Concat(Record("PanelEditMain/Strip/Buttons/")).Concat(new[] { "click PanelEditMain/Strip/Buttons/ButtonSaveSequence", "click PanelEditMain/ButtonBack",
            "click PanelMain/Menu/ButtonSequences", "click " + Row + "2/Buttons/ButtonDelete" }).ToArray());
        host.Arguments = "--admin";
        // With the second card of category 1 removed, the remaining row loses that card too. Its
        // "and" mark was already removed in the second run.
        string third = host.Run(RemoveCard("1", "2").Concat(new[] { "click PanelMain/Menu/ButtonSequences", "show PanelSequenceList/List" }).ToArray());

        // The play line follows right after the strip show, so the row 2 play used the recording.
        Assert.Contains("Content\nAudio: play  (0.50s)\n", first);
        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Audio", "Sequence", "1.wav")));
        Assert.Contains("Audio: play  (0.50s)", second);
        Assert.Equal("| JA A VODA CHCEM | JA", Cards(second));
        Assert.Equal("| JA VODA", Cards(third));
    }

    [Fact]
    public void TasksAreBuiltTickedInOrderEditedDeletedAndKeepTheirTicks()
    {
        const string Mine = "click PanelMyTaskList/List/Content/TaskRow(Clone)";
        HostProcess host = new HostProcess().WithMicrophone();
        host.Arguments = "--admin";
        // Three tasks are saved from category 2: JABLKO VODA with a recording, JABLKO, and JABLKO
        // VODA. The list is shown before deleting row 2 and again after re-saving row 1, which
        // gives the five rows expected below.
        string first = host.Run(new[] { "click PanelMain/Menu/AdminButtons/ButtonNewTask",
            "click PanelNewTask/Categories/Content/ButtonCategory(Clone)#2", "click PanelNewTask/Cards/Content/ButtonCard(Clone)#1",
            "click PanelNewTask/Cards/Content/ButtonCard(Clone)#2" }.Concat(Record("PanelNewTask/Strip/Buttons/")).Concat(new[] {
            "click PanelNewTask/Strip/Buttons/ButtonSaveSequence", "click PanelNewTask/Cards/Content/ButtonCard(Clone)#1",
            "click PanelNewTask/Strip/Buttons/ButtonSaveSequence", "click PanelNewTask/Cards/Content/ButtonCard(Clone)#1",
            "click PanelNewTask/Cards/Content/ButtonCard(Clone)#2", "click PanelNewTask/Strip/Buttons/ButtonSaveSequence", "click PanelNewTask/ButtonBack",
            "click PanelMain/Menu/AdminButtons/ButtonMyTasks", "show PanelMyTaskList/List", Mine + "#2/Buttons/ButtonDelete", Mine + "#1/Buttons/ButtonEdit",
            "click PanelEditTask/Strip/Buttons/ButtonSaveSequence", "click PanelEditTask/ButtonBack", "click PanelMain/Menu/AdminButtons/ButtonMyTasks",
            "show PanelMyTaskList/List", Mine + "#1/Buttons/ButtonPlay" }).ToArray());
        // The second task loses its second card and gets a recording. Then the first row's cards
        // are clicked as #2, #1, #2, #1 before it is shown, #2 is clicked again, row 2 is shown
        // and deleted, and the remaining task is opened and played.
        string second = host.Run(new[] { "click PanelMain/Menu/ButtonTasks", "click PanelTaskList/List/Content/TaskRow(Clone)#2/Buttons/ButtonEdit",
            "click PanelEditTask/Strip/Content/StripCard(Clone)#2", "click PanelEditTask/Strip/Content/StripCard(Clone)#2/Popup/ButtonRemove" }
            .Concat(Record("PanelEditTask/Strip/Buttons/")).Concat(new[] { "click PanelEditTask/Strip/Buttons/ButtonSaveSequence",
            "click PanelEditTask/ButtonBack", "click PanelMain/Menu/ButtonTasks", "click " + Task + "Cards/TaskCard(Clone)#2",
            "click " + Task + "Cards/TaskCard(Clone)#1", "click " + Task + "Cards/TaskCard(Clone)#2",
            "click " + Task + "Cards/TaskCard(Clone)#1", "show " + Task + "Cards", "click " + Task + "Cards/TaskCard(Clone)#2",
            "show PanelTaskList/List/Content/TaskRow(Clone)#2/Cards",
            "click PanelTaskList/List/Content/TaskRow(Clone)#2/Buttons/ButtonDelete", "click " + Task + "Buttons/ButtonEdit",
            "show PanelEditTask/Strip/Content", "click PanelEditTask/Strip/Buttons/ButtonPlaySequence" }).ToArray());
        string third = host.Run(new[] { "click PanelMain/Menu/ButtonTasks", "show PanelTaskList/List", "click PanelTaskList/ButtonBack" }
            .Concat(RemoveCard("2", "1")).Concat(new[] { "click PanelMain/Menu/AdminButtons/ButtonMyTasks",
            "click PanelMyTaskList/List/Content/TaskRow(Clone)/Cards/TaskCard(Clone)", "show PanelMyTaskList/List" }).ToArray());
        const string Pick = "click PanelNewTask/Cards/Content/ButtonCard(Clone)#";
        // A fresh host picks JABLKO, VODA, JABLKO and then removes the first strip card, so the
        // two JABLKO picks stay separate copies and the strip keeps VODA JABLKO.
        string copies = new HostProcess { Arguments = "--admin" }.Run("click PanelMain/Menu/AdminButtons/ButtonNewTask",
            "click PanelNewTask/Categories/Content/ButtonCategory(Clone)#2", Pick + "1", Pick + "2", Pick + "1",
            "click PanelNewTask/Strip/Content/StripCard(Clone)#1", "click PanelNewTask/Strip/Content/StripCard(Clone)#1/Popup/ButtonRemove",
            "show PanelNewTask/Strip/Content");

        Assert.Equal("| JABLKO VODA | JABLKO | JABLKO VODA | JABLKO VODA | JABLKO VODA", Cards(first));
        // The first run's output must not contain the text "Not clickable".
        Assert.DoesNotContain("Not clickable", first);
        Assert.EndsWith("Audio: play  (0.50s)\n", first);
        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Audio", "Task", "1.wav")));
        // The split is at "Content\n", the end of the strip show's header. The part before it
        // holds both row shows, and the part after it holds the edited strip.
        string[] shows = second.Split("Content\n");
        Assert.Equal("JABLKO Done VODA Done JABLKO", Cards(shows[0]));
        // Only the clicks made in order print a play line: the first click on #2 and the repeated
        // click on #1 print nothing before the "Cards" show.
        Assert.StartsWith("Audio: play sym_jablko (0.50s)\nAudio: play sym_voda (0.50s)\nCards\n", second);
        Assert.Contains("Text text=\"VODA\"", shows[1]);
        Assert.EndsWith("Audio: play  (0.50s)\n", second);
        // After JABLKO is removed from category 2, the saved task keeps only VODA, which the click
        // in PanelMyTaskList then ticks.
        Assert.Equal("| JABLKO Done VODA | VODA Done", Cards(third));
        // Each card in the new task strip prints an "A" text after it.
        Assert.Equal("VODA A JABLKO A", Cards(copies));
        // Card "4" is stored as ticked in task 1 after the third run.
        Assert.Contains("\"Tasks\":[{\"id\":1,\"sequence\":\"4|check\"", File.ReadAllText(Path.Combine(host.DataDir, "config.json")));
    }
}
