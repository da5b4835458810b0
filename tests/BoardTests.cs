/*
 * Runs the main board's user jobs in a fresh HostProcess: tapping categories and cards, editing
 * the strip of tapped cards, muting, switching panels, and the first-start defaults. The checks
 * read the printed dumps, mostly names through HostProcess.Texts and colours or audio lines
 * through regexes. The constants are paths of the cloned board buttons. A #n suffix addresses the
 * nth clone and the bare path the first, as the expected names show: Cards gives JA, Cards#3 gives
 * VODA.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The main board's jobs, run from the host as a user taps them.
/// </summary>
public class BoardTests
{
    const string Categories = "PanelMain/Categories/Content/ButtonCategory(Clone)";
    const string Cards = "PanelMain/Cards/Content/ButtonCard(Clone)";
    const string Strip = "PanelMain/Strip/Content/StripCard(Clone)";

    [Fact]
    public void FirstStartLoadsTheDefaultsAndALaterOneLoadsConfigJson()
    {
        HostProcess host = new HostProcess();
        // The first run has no config.json and shows the defaults; editing the written file
        // changes what the second run shows, so a later start reads it.
        string first = host.Run("show PanelMain/Categories", "show PanelMain/Cards");
        string config = Path.Combine(host.DataDir, "config.json");
        File.WriteAllText(config, File.ReadAllText(config).Replace("\"Name\":\"Jedlo\"", "\"Name\":\"Obed\""));
        string second = host.Run("show PanelMain/Categories");

        // The first run shows categories JA, JEDLO, HRAČKY, then the first category's cards JA,
        // CHCEM, VODA.
        Assert.Equal(new[] { "JA", "JEDLO", "HRAČKY", "JA", "CHCEM", "VODA" }, HostProcess.Texts(first));
        Assert.Equal(new[] { "JA", "OBED", "HRAČKY" }, HostProcess.Texts(second));
    }

    [Fact]
    public void OpeningACategoryShowsItsCardsHighlightsItAndPlaysItsSound()
    {
        string output = new HostProcess().Run("click " + Categories + "#2", "show PanelMain/Categories", "show PanelMain/Cards");

        Assert.Contains("Audio: play kat_jedlo", output);
        Assert.Equal(new[] { "JABLKO", "VODA" }, HostProcess.Texts(HostProcess.Last(output, "Cards")));
        // Collects each category button's normal colour; only the opened second one is expected to
        // be grey.
        string[] buttons = Regex.Matches(output, "ButtonCategory.* normal=(#\\w+)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "#FFFFFFFF", "#949DA9FF", "#FFFFFFFF" }, buttons);
    }

    [Fact]
    public void TappingACardAddsItToTheStripEachTimeAndPlaysIt()
    {
        string output = new HostProcess().Run("click " + Cards, "click " + Cards, "show PanelMain/Strip/Content");

        // The trailing space in the pattern keeps the count to the exact clip name.
        Assert.Equal(2, Regex.Matches(output, "Audio: play sym_ja ").Count);
        Assert.Equal(new[] { "JA", "JA" }, HostProcess.Texts(HostProcess.Last(output, "Content")));
    }

    [Fact]
    public void TheStripsPopupMovesAndRemovesCardsTheAndMarkTogglesAndClearEmptiesIt()
    {
        // Tapping JA, CHCEM, VODA gives the strip JA CHCEM VODA; Left on VODA gives JA VODA CHCEM;
        // Right on JA gives VODA JA CHCEM. The And mark on CHCEM adds A, removing the second card
        // (JA) leaves VODA CHCEM A, and Clear empties the strip.
        string output = new HostProcess().Run(
            "click " + Cards, "click " + Cards + "#2", "click " + Cards + "#3",
            "click " + Strip + "#3", "click " + Strip + "#3/Popup/ButtonLeft",
            "click " + Strip, "click " + Strip + "/Popup/ButtonRight",
            "click " + Strip + "#3/ButtonAnd",
            "show PanelMain/Strip/Content",
            "click " + Strip + "#2/Popup/ButtonRemove",
            "show PanelMain/Strip/Content",
            "click PanelMain/Strip/Buttons/ButtonClearSequence",
            "show PanelMain/Strip");
        // With two copies of JA, removing the third card removes only that copy, leaving JA CHCEM.
        string copies = new HostProcess().Run("click " + Cards, "click " + Cards + "#2", "click " + Cards,
            "click " + Strip + "#3", "click " + Strip + "#3/Popup/ButtonRemove", "show PanelMain/Strip/Content");

        // Popup dumps are cut out first so their button labels do not count as strip names; the
        // split then gives one part per shown Content.
        string[] shows = Regex.Replace(output, "Popup(\n +Button.*\n +Text.*)+", "").Split("\nContent");
        Assert.Equal(new[] { "VODA", "JA", "CHCEM", "A" }, HostProcess.Texts(shows[1]));
        // The set And mark is expected in red.
        Assert.Contains("ButtonAnd image=none color=#FF0000FF", shows[1]);
        Assert.Equal(new[] { "VODA", "CHCEM", "A" }, HostProcess.Texts(shows[2]).Take(3));
        Assert.DoesNotContain("StripCard", HostProcess.Last(output, "Strip"));
        Assert.Equal(new[] { "JA", "CHCEM" }, HostProcess.Texts(HostProcess.Last(copies, "Content")));
    }

    [Fact]
    public void MuteSilencesTheCardsFollowsTheLabelAndSurvivesARestart()
    {
        HostProcess host = new HostProcess();
        // Three runs of one host: mute and tap; restart and tap a category and a card; then unmute
        // and tap.
        string first = host.Run("click PanelMain/ButtonMute", "show PanelMain/ButtonMute", "click " + Cards);
        string second = host.Run("show PanelMain/ButtonMute", "click " + Categories + "#2", "click " + Cards);
        string third = host.Run("click PanelMain/ButtonMute", "show PanelMain/ButtonMute", "click " + Cards);

        Assert.Equal(new[] { "Sound off" }, HostProcess.Texts(first));
        Assert.Equal(new[] { "Sound off" }, HostProcess.Texts(second));
        // Neither the category sound nor the card sounds play while muted, before or after the
        // restart.
        Assert.DoesNotContain("Audio:", first + second);
        Assert.Equal(new[] { "Sound on" }, HostProcess.Texts(third));
        Assert.Contains("Audio: play sym_ja", third);
    }

    [Fact]
    public void EachPanelShowsAloneAndRefreshesAndConditionalObjectsFollowTheirRules()
    {
        HostProcess host = new HostProcess();
        // Opens the sequence list and dumps the whole scene, goes back, and passes through the
        // task list before showing the cards.
        string output = host.Run(
            "click PanelMain/Menu/ButtonSequences", "show",
            "click PanelSequenceList/ButtonBack", "show PanelMain/Menu",
            "click PanelMain/Menu/ButtonTasks", "click PanelTaskList/ButtonBack", "show PanelMain/Cards");
        // The same host restarted as an admin on WebGL.
        host.Arguments = "--admin";
        host.Environment["STUB_PLATFORM"] = "WebGLPlayer";
        string admin = host.Run("show PanelMain/Menu", "show PanelMain/Strip/Buttons");

        // Collects the panels at two-space depth before the first Menu line; only
        // PanelSequenceList is expected, so opening one panel hides the rest.
        string[] panels = Regex.Matches(output.Substring(0, output.IndexOf("\nMenu")), "\n  (Panel\\w+)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "PanelSequenceList" }, panels);
        Assert.Contains("DesktopTools", output);
        Assert.DoesNotContain("AdminButtons", output);
        Assert.Equal(new[] { "JA", "CHCEM", "VODA" }, HostProcess.Texts(HostProcess.Last(output, "Cards")));
        // As admin on WebGL, the admin buttons are expected to appear while the desktop tools and
        // the record button are gone.
        Assert.Contains("AdminButtons", admin);
        Assert.DoesNotContain("DesktopTools", admin);
        Assert.DoesNotContain("ButtonRecord", admin);
    }
}
