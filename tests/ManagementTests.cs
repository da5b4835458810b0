/*
 * Drives the built host in admin mode through the card, category, chooser and print panels, one
 * script of click, type, show and wait commands per run, then checks what it printed and what it
 * wrote under its data folder. HostProcess.Texts and HostProcess.Last cut the printed trees apart,
 * so each assertion depends on the order of the show commands in its script. Several tests call
 * Run twice on the same HostProcess, so the second run starts from the config.json and custom
 * files the first one saved. Host and Edit build the shared set-up and the shared editor steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Card and category management, the card chooser and printing, run from the host in admin mode.
/// </summary>
public class ManagementTests
{
    /// <summary>
    /// Panel paths used in commands; the tests add "#2", "#3" and so on to Board and the other
    /// clone paths to pick among the clones.
    /// </summary>
    const string Manage = "click PanelMain/Menu/AdminButtons/ButtonManageCards";
    const string Board = "PanelMain/Categories/Content/ButtonCategory(Clone)";
    const string Photo = "Resources/Symbols/auto.png";
    const string NewTask = "click PanelMain/Menu/AdminButtons/ButtonNewTask";
    const string Add = "PanelSymbols/Cards/Content/ButtonAdd";

    /// <summary>
    /// An admin host whose camera sees a card picture and whose microphone hears a sound.
    /// </summary>
    static HostProcess Host()
    {
        // WithMicrophone returns the same instance, so it can be chained onto the initializer. Its
        // file holds 12000 samples at 16000 Hz, 4000 silent and 8000 loud, and the 8000 / 16000 =
        // 0.5 s of sound is the "(0.50s)" the tests expect whenever a recording is played.
        HostProcess host = new HostProcess { Arguments = "--admin" }.WithMicrophone();
        // Clicking an ImagePicker/ButtonCamera button gives the picture at this path, which is
        // copied to the test output folder. The saved picture is later compared with this file.
        host.Environment["STUB_CAMERA_IMAGE"] = Path.Combine(AppContext.BaseDirectory, Photo);
        return host;
    }

    /// <summary>
    /// The commands that take a photo, pick the front and back colours and record a sound on an editor.
    /// </summary>
    static string[] Edit(string panel)
    {
        // The order matters: ButtonColors opens the colour tiles, tile #2 is picked,
        // ButtonBackColor switches the tiles before tile #3 is picked, and the Sound tab's Record
        // button is clicked twice to start and then end a recording from the WAV file. Nothing
        // here saves, so each caller still clicks Save or Add itself.
        return new[]
        {
            "click " + panel + "/Tabs/ButtonColors", "click " + panel + "/Colors/Content/ColorTile(Clone)#2",
            "click " + panel + "/Colors/ButtonBackColor", "click " + panel + "/Colors/Content/ColorTile(Clone)#3",
            "click " + panel + "/Tabs/ButtonImage", "click " + panel + "/ImagePicker/ButtonCamera",
            "click " + panel + "/Tabs/ButtonSound", "click " + panel + "/Sound/Record", "click " + panel + "/Sound/Record",
        };
    }

    [Fact]
    public void ACategoryIsHiddenAndShownAgainRemovedAndEdited()
    {
        // List items are addressed plainly for the first one and with "#n" for the others.
        const string List = "PanelCategories/Categories/Content/CategoryItem(Clone)";
        HostProcess host = Host();
        // This first run shows the list before clicking ButtonShow on item #2, so it still lists
        // all three categories. The effect of the click only shows after the restart below.
        string first = host.Run(Manage, "click PanelManageCardMenu/ButtonCategories", "show PanelCategories/Categories",
            "click " + List + "#2", "click " + List + "#2/Popup/ButtonShow");
        // The second run uses the same data folder. It shows the board, shows item #2 again,
        // removes item #3, renames the first item, and checks the board, colours and sound after
        // each save.
        string output = host.Run(new[]
        {
            "show PanelMain/Categories", Manage, "click PanelManageCardMenu/ButtonCategories",
            "click " + List + "#2", "click " + List + "#2/Popup/ButtonShow",
            "click " + List + "#3", "click " + List + "#3/Popup/ButtonRemove",
            "click " + List, "click " + List + "/Popup/ButtonEdit", "type PanelCategoryEdit/Card/Input Zvieratá",
        }.Concat(Edit("PanelCategoryEdit")).Concat(new[]
        {
            "click PanelCategoryEdit/ButtonSave", "click PanelCategoryEdit/ButtonBack", "show PanelMain/Categories", "click " + Board,
            Manage, "click PanelManageCardMenu/ButtonCategories", "click " + List + "#2", "click " + List + "#2/Popup/ButtonEdit",
            "click PanelCategoryEdit/Tabs/ButtonColors", "click PanelCategoryEdit/Colors/Content/ColorTile(Clone)#5", "click PanelCategoryEdit/ButtonSave",
            "click PanelCategoryEdit/ButtonBack", Manage, "click PanelManageCardMenu/ButtonCategories", "click " + List,
            "click " + List + "/Popup/ButtonEdit", "click PanelCategoryEdit/Tabs/ButtonSound", "click PanelCategoryEdit/Sound/Play",
        }).ToArray());

        // Each list row also prints a "✓" text, so those texts are filtered out before the names
        // are compared.
        Assert.Equal(new[] { "JA", "JEDLO", "HRAČKY" }, HostProcess.Texts(first).Where(t => t != "✓"));
        // Only the first show of this run lies before the last "\nCategories" line. JEDLO is
        // absent from it, so hiding it in the first run was saved and loaded again.
        Assert.Equal(new[] { "JA", "HRAČKY" }, HostProcess.Texts(output.Substring(0, output.LastIndexOf("\nCategories"))));
        string board = HostProcess.Last(output, "Categories");
        // The board shows names in upper case; config.json keeps "Zvieratá" as it was typed.
        Assert.Equal(new[] { "ZVIERATÁ", "JEDLO" }, HostProcess.Texts(board));
        // Carriage returns are removed so the expected multi-line text matches on any platform's
        // line endings.
        Assert.Contains("Image image=none color=#3F8ECAFF\n        Layer1 image=none color=#FFFFFFFF\n        Layer2 image= color=#000000FF", board.Replace("\r", ""));
        // The last board segment holds two plays of the 0.5 s clip: the click on the first board
        // category and the Play button in its editor.
        Assert.Equal(2, Regex.Matches(board, "Audio: play  \\(0.50s\\)").Count);
        string config = File.ReadAllText(Path.Combine(host.DataDir, "config.json"));
        // Sound_SK holds "1", the id of the category that was renamed and given the recording.
        Assert.Contains("\"Name\":\"Zvieratá\",\"Color1\":\"#000000\",\"Color2\":\"#3F8ECA\",\"Sound_SK\":\"1\"", config);
        Assert.Contains("\"Name\":\"Jedlo\",\"Color1\":\"#D23E27\",\"Color2\":\"#EE8833\"", config);
    }

    [Fact]
    public void ANewCategoryWithAPhotoIsListedEverywhereAndItsPictureIsSaved()
    {
        const string New = "PanelCategoryNew";
        HostProcess host = Host();
        // The new category is named, photographed, has its photo deleted and is shown, then gets
        // Edit's colours, photo and sound before Add. ButtonClear then empties the form. The
        // script next checks that the category appears on the board, in the card categories, in
        // the new card's picker, in the new task panel and in the category list.
        string output = host.Run(new[]
        {
            NewTask, "click PanelNewTask/ButtonBack", Manage, "click PanelManageCardMenu/ButtonCards", "click " + Add,
            "click PanelSymbolNew/Tabs/ButtonColors", "click PanelSymbolNew/ButtonBack",
            Manage, "click PanelManageCardMenu/ButtonCategories", "click PanelCategories/ButtonNew",
            "type " + New + "/Card/Input Zvieratá", "click " + New + "/ImagePicker/ButtonCamera",
            "click " + New + "/ImagePicker/ButtonDelete", "show " + New + "/Card",
        }.Concat(Edit(New)).Concat(new[]
        {
            "click " + New + "/ButtonAdd", "click " + New + "/ButtonClear", "show " + New + "/ImagePicker",
            "click " + New + "/ButtonBack", "show PanelMain/Categories", "click " + Board + "#4",
            Manage, "click PanelManageCardMenu/ButtonCards", "show PanelSymbols/Categories", "click " + Add,
            "click PanelSymbolNew/Tabs/ButtonCategories", "show PanelSymbolNew/CategoriesPicker", "click PanelSymbolNew/ButtonBack",
            NewTask, "show PanelNewTask/Categories", "click PanelNewTask/ButtonBack",
            Manage, "click PanelManageCardMenu/ButtonCategories", "show PanelCategories/Categories",
        }).ToArray());

        // The alpha byte 54 instead of FF shows the Delete text faded in the ImagePicker shown
        // after ButtonClear.
        Assert.Contains("text=\"Delete\" color=#00000054", output);
        // Before the first board show, the card shown after ButtonDelete has no Layer2 image, so
        // deleting the photo cleared it.
        Assert.Contains("Layer2 image=none", output.Substring(0, output.IndexOf("\nCategories")));
        Assert.Contains("Audio: play  (0.50s)", output);
        // The lookahead splits before each "Categories" line and keeps that line, and Skip(1)
        // drops the text before the first one. A "CategoriesPicker" line does not match, so the
        // picker stays inside a piece, and Take(4) compares only its first four texts.
        foreach (string list in Regex.Split(output, "\n(?=Categories\r?\n)").Skip(1))
        {
            Assert.Equal(new[] { "JA", "JEDLO", "HRAČKY", "ZVIERATÁ" }, HostProcess.Texts(list).Where(t => t != "✓").Take(4));
        }
        // The picker shows names as stored, not in upper case.
        Assert.Equal(new[] { "Ja", "Jedlo", "Hračky", "Zvieratá" }, HostProcess.Texts(HostProcess.Last(output, "CategoriesPicker")).Where(t => t != "✓").Take(4));
        // The new category gets id 4, after the three default ones, and its recording is stored
        // under that id.
        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Audio", "Category", "4.wav")));
        byte[] picture = File.ReadAllBytes(Path.Combine(host.DataDir, "custom", "Picture", "c4.png"));
        // In a PNG, bytes 16 to 23 are the width and height from the IHDR header. Comparing them
        // checks that the saved picture has the camera image's size without needing the encoded
        // bytes to be equal.
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, Photo))[16..24], picture[16..24]);

        // After a restart without its picture, a new photo of the user's category is stored again.
        File.Delete(Path.Combine(host.DataDir, "custom", "Picture", "c4.png"));
        // A third run on the same data edits category #4 again and takes a new photo.
        host.Run(Manage, "click PanelManageCardMenu/ButtonCategories", "click PanelCategories/Categories/Content/CategoryItem(Clone)#4",
            "click PanelCategories/Categories/Content/CategoryItem(Clone)#4/Popup/ButtonEdit", "click PanelCategoryEdit/ImagePicker/ButtonCamera",
            "click PanelCategoryEdit/ButtonSave");
        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Picture", "c4.png")));
    }

    [Fact]
    public void ACardIsDeselectedRemovedAndEditedIntoOtherCategories()
    {
        const string Cards = "PanelSymbols/Cards/Content/CardItem(Clone)";
        const string Edit = "PanelSymbolEdit";
        HostProcess host = Host();
        // The first card is deselected, card #2 is removed, and the card that then sits at #2 is
        // renamed "More". It gets Edit's changes and two category picks, then is saved. The script
        // then opens the board and edits the first card once more.
        string output = host.Run(new[]
        {
            Manage, "click PanelManageCardMenu/ButtonCards", "click " + Cards, "click " + Cards + "/Popup/ButtonSelect",
            "click " + Cards + "#2", "click " + Cards + "#2/Popup/ButtonRemove",
            "click " + Cards + "#2", "click " + Cards + "#2/Popup/ButtonEdit", "type " + Edit + "/Card/Input More",
        }.Concat(ManagementTests.Edit(Edit)).Concat(new[]
        {
            "click " + Edit + "/Tabs/ButtonCategories", "click " + Edit + "/CategoriesPicker/Content/CategoryPick(Clone)",
            "click " + Edit + "/CategoriesPicker/Content/CategoryPick(Clone)#3", "click " + Edit + "/Tabs/ButtonColors", "click " + Edit + "/ButtonSave",
            "click " + Edit + "/ButtonBack", "show PanelMain/Cards", "click " + Board + "#3", "show PanelMain/Cards",
            "click PanelMain/Cards/Content/ButtonCard(Clone)#3", Manage, "click PanelManageCardMenu/ButtonCards",
            "click " + Cards, "click " + Cards + "/Popup/ButtonEdit", "click " + Edit + "/Colors/Content/ColorTile(Clone)#4",
            "click " + Edit + "/Tabs/ButtonSound", "click " + Edit + "/Sound/Play", "click " + Edit + "/Tabs/ButtonCategories",
            "show " + Edit + "/CategoriesPicker", "click " + Edit + "/ButtonSave",
        }).ToArray());

        // Nothing before the click on the third board category prints a card text, so the first
        // show of PanelMain/Cards lists no labelled card.
        Assert.Empty(HostProcess.Texts(output.Substring(0, output.IndexOf("Audio: play kat_hracky"))));
        string picker = HostProcess.Last(output, "CategoriesPicker");
        // The last Cards segment also contains the picker show that follows it. Replace removes
        // the picker's lines so that only the board's card texts are compared.
        Assert.Equal(new[] { "LOPTA", "AUTO", "MORE" }, HostProcess.Texts(HostProcess.Last(output, "Cards").Replace(picker, "")));
        // The "✓" after Ja marks the category picked for the card being edited.
        Assert.Equal(new[] { "Ja", "✓", "Jedlo", "Hračky" }, HostProcess.Texts(picker));
        Assert.Contains("Audio: play sym_ja", output);
        // The Play click in the sound tab of the last edit replays the 0.5 s recording.
        Assert.Contains("Audio: play  (0.50s)", HostProcess.Last(output, "Cards"));
        string config = File.ReadAllText(Path.Combine(host.DataDir, "config.json"));
        // Each category stores its cards' ids as a SymbolsMap list. These three lists show the
        // edited card "4" in two categories after the picks.
        Assert.Contains("\"SymbolsMap\":[\"1\"]", config);
        Assert.Contains("\"SymbolsMap\":[\"3\",\"4\"]", config);
        Assert.Contains("\"SymbolsMap\":[\"5\",\"6\",\"4\"]", config);
        // "[^}]*" keeps the match inside the JSON object of sym_ja, so IsSelected is checked for
        // that card only.
        Assert.Matches("\"Locale\":\"sym_ja\"[^}]*\"IsSelected\":false", config);
        Assert.Matches("\"Name\":\"More\",\"Color1\":\"#000000\",\"Color2\":\"#3F8ECA\",\"Sound\":\"4\"", config);
        Assert.Contains("\"Name\":\"ja\",\"Color1\":\"#3F8ECA\",\"Color2\":\"#D23E27\"", config);
    }

    [Fact]
    public void NewCardsLandInTheirCategoriesFromTheAddSlotAndFromTheNewCardPanel()
    {
        const string New = "PanelSymbolNew";
        const string Panel = "PanelNewCard";
        HostProcess host = Host();
        // One card, "Pes", is added through the add slot of board category #3. A second, "Mačka",
        // is made in PanelNewCard with category pick #2. The board then shows categories #3 and #2
        // in turn.
        string output = host.Run(new[]
        {
            Manage, "click PanelManageCardMenu/ButtonCards", "click PanelSymbols/Categories/Content/ButtonCategory(Clone)#3",
            "click PanelSymbols/Cards/Content/ButtonAdd", "type " + New + "/Card/Input Pes",
        }.Concat(Edit(New)).Concat(new[]
        {
            "click " + New + "/Tabs/ButtonCategories", "click " + New + "/ButtonAdd", "click " + New + "/ButtonBack",
            Manage, "click PanelManageCardMenu/ButtonNewCard", "type " + Panel + "/Card/EditCard/Input Mačka",
            "click " + Panel + "/ImagePicker/ButtonCamera", "click " + Panel + "/Colors/Content/ColorTile(Clone)#2",
            "click " + Panel + "/Sound/Record", "click " + Panel + "/Sound/Record", "click " + Panel + "/CategoriesPicker/Content/CategoryPick(Clone)#2", "click " + Panel + "/ButtonSave",
            "click " + Panel + "/ButtonBack", "click " + Board + "#3", "show PanelMain/Cards",
            "click PanelMain/Cards/Content/ButtonCard(Clone)#3", "click " + Board + "#2", "show PanelMain/Cards",
        }).ToArray());

        // Everything after the first "\nCards" show. The texts before the click on category #2,
        // whose play line ends that part, are category 3's cards.
        string hracky = output.Substring(output.IndexOf("\nCards"));
        Assert.Equal(new[] { "LOPTA", "AUTO", "PES" }, HostProcess.Texts(hracky.Substring(0, hracky.IndexOf("Audio: play kat_jedlo"))));
        Assert.Contains("Audio: play  (0.50s)", hracky);
        Assert.Equal(new[] { "JABLKO", "VODA", "MAČKA" }, HostProcess.Texts(HostProcess.Last(output, "Cards")));
        // Exactly two prints of image1 with this colour are expected.
        Assert.Equal(2, Regex.Matches(output, "image1 image= color=#000000FF").Count);
        // The new cards get ids 7 and 8 after the six default cards, and their picture and sound
        // files are named after those ids.
        foreach (string file in new[] { "Picture/s7.png", "Picture/s8.png", "Audio/Card/7.wav", "Audio/Card/8.wav" })
        {
            Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", file)), file);
        }

        // After a restart without the pictures, new photos of the user's cards are stored again.
        Array.ForEach(Directory.GetFiles(Path.Combine(host.DataDir, "custom", "Picture")), File.Delete);
        const string Pick = "click PanelEditCard/CardPicker/Cards/Content/ButtonCard(Clone)";
        const string Card = "PanelEditCard/ColorPicker";
        const string Back = "click PanelEditCard/NaviColorPicker/ButtonBackColorPicker";
        host.Run(
            Manage, "click PanelManageCardMenu/ButtonCards", "click PanelSymbols/Categories/Content/ButtonCategory(Clone)#3",
            "click PanelSymbols/Cards/Content/CardItem(Clone)#3", "click PanelSymbols/Cards/Content/CardItem(Clone)#3/Popup/ButtonEdit",
            "click PanelSymbolEdit/ImagePicker/ButtonCamera", "click PanelSymbolEdit/ButtonSave", "click PanelSymbolEdit/ButtonBack",
            Manage, "click PanelManageCardMenu/ButtonEditCard", "click PanelEditCard/CardPicker/Categories/Content/ButtonCategory(Clone)#2",
            Pick + "#2", "click " + Card + "/ButtonSave", Back, Pick + "#3", "click " + Card + "/Sound/Delete",
            "click " + Card + "/ImagePicker/ButtonCamera", "click " + Card + "/Colors/Content/ColorTile(Clone)#4",
            "click " + Card + "/ButtonSave", Back, Pick + "#3", "click " + Card + "/ButtonSave");

        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Picture", "s7.png")));
        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Picture", "s8.png")));
        string config = File.ReadAllText(Path.Combine(host.DataDir, "config.json"));
        // Card #2 of category #2 was saved in PanelEditCard without changes and keeps its colours
        // and its sound "sym_voda".
        Assert.Contains("\"Name\":\"voda\",\"Color1\":\"#00FFFF\",\"Color2\":\"#FFFFFF\",\"Sound\":\"sym_voda\"", config);
        // After Sound/Delete, Mačka's Sound is stored as an empty string.
        Assert.Contains("\"Name\":\"Mačka\",\"Color1\":\"#D23E27\",\"Color2\":\"\",\"Sound\":\"\"", config);
    }

    [Fact]
    public void TogglingACardInTheChooserHidesAndShowsItOnTheBoard()
    {
        const string Card = "click PanelSelectCards/Cards/Content/ButtonCardSelect(Clone)#2";
        string output = Host().Run(
            Manage, "click PanelManageCardMenu/ButtonSelectCards", Card, "click PanelSelectCards/ButtonBack", "show PanelMain/Cards",
            Manage, "click PanelManageCardMenu/ButtonSelectCards", Card, "click PanelSelectCards/ButtonBack", "show PanelMain/Cards");

        // The two board shows are concatenated: the first lacks CHCEM, the chooser's card #2, and
        // the second shows it again in its place.
        Assert.Equal(new[] { "JA", "VODA", "JA", "CHCEM", "VODA" }, HostProcess.Texts(output));
    }

    [Fact]
    public void TickedCardsAreShownAndExportedToAPdf()
    {
        const string Card = "click PanelPrintManage/Cards/Content/PrintCard(Clone)";
        HostProcess host = Host();
        // The first card is ticked, card #3 is ticked and unticked, and card #2 of category #3 is
        // ticked, so only JA and AUTO are shown and exported. "wait 1" gives the export time to
        // finish before quit.
        string output = host.Run(
            Manage, "click PanelManageCardMenu/ButtonPrint", Card, Card + "#3", Card + "#3",
            "click PanelPrintManage/Categories/Content/ButtonCategory(Clone)#3", Card + "#2",
            "click PanelPrintManage/ButtonShowSelected", "show PanelPrintShowSelected/Content",
            "click PanelPrintShowSelected/ButtonExport", "wait 1");
        // A fresh host exports with nothing ticked. Its output must show no exception and no
        // Export child under the shown panel.
        string none = Host().Run(Manage, "click PanelManageCardMenu/ButtonPrint", "click PanelPrintManage/ButtonShowSelected",
            "click PanelPrintShowSelected/ButtonExport", "wait 1", "show PanelPrintShowSelected");

        Assert.Equal(new[] { "JA", "AUTO" }, HostProcess.Texts(output));
        Assert.DoesNotContain("Exception", none);
        Assert.DoesNotContain("\n  Export\n", none);
        // Single makes the test fail unless exactly one PDF was written to the data folder.
        // "/Count 1" in its page tree means one page.
        string pdf = File.ReadAllText(Directory.GetFiles(host.DataDir, "*.pdf").Single());
        Assert.StartsWith("%PDF", pdf);
        Assert.Contains("/Type/Pages/Count 1", pdf);
    }
}
