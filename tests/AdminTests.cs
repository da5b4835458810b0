/*
 * Drives the admin screen from outside. Each test starts a host with --admin, feeds it click,
 * type, show and wait commands, and checks two things: the printed object dumps, and the files
 * left in the host's DataDir, such as config.json and the custom picture and sound files. RedPng
 * supplies a 4x4 red PNG for the file dialog and camera steps to receive. PixelOf reads a saved
 * image back so a test can prove the red pixels came through. Most tests chain many steps in one
 * Run, so each later command depends on the panel the earlier ones left open.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The admin screen's jobs, driven through the host in admin mode.
/// </summary>
public class AdminTests
{
    /// <summary>
    /// Categories opens the category list from the admin default panel. Back is the admin back
    /// button: the first test shows it stepping back one panel per click and, from the default
    /// panel, closing admin.
    /// </summary>
    const string Categories = "click Admin/DefaultPanel/ButtonCategories";
    const string Back = "click Admin/ButtonBackAdmin";

    /// <summary>
    /// Each call gives a fresh host with the --admin argument; the board tests show this argument
    /// makes PanelMain/Menu/AdminButtons appear.
    /// </summary>
    static HostProcess Admin()
    {
        return new HostProcess { Arguments = "--admin" };
    }

    /// <summary>
    /// Fills all 16 pixels of a 4x4 texture with red, writes it as red.png in the given folder and
    /// returns the path. The 4x4 size is what the card test later expects as "Photo raw=4x4".
    /// </summary>
    static string RedPng(string folder)
    {
        Texture2D texture = new Texture2D(4, 4);
        Color[] red = new Color[16];
        System.Array.Fill(red, Color.red);
        texture.SetPixels(red);
        string path = Path.Combine(folder, "red.png");
        File.WriteAllBytes(path, texture.EncodeToPNG());
        return path;
    }

    /// <summary>
    /// Loads the image file into a texture and returns its pixel at (0, 0); for a picture that came
    /// from RedPng this is expected to equal Color.red.
    /// </summary>
    static Color PixelOf(string path)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.LoadImage(File.ReadAllBytes(path));
        return texture.GetPixel(0, 0);
    }

    [Fact]
    public void BrowsesTheCategoriesAndACategorysCardsAndGoesBackOneLevelAtATime()
    {
        // Opens admin from the menu, then the category list, then the second category, and presses
        // Back three times. Each show in between proves which panel is open, and the last Back
        // should leave admin entirely.
        string output = Admin().Run("click PanelMain/Menu/AdminButtons/ButtonAdmin", Categories,
            "click Admin/CategoriesPanel/Content/ButtonAdminCategory(Clone)#2", "show Admin/CategoryPanel",
            Back, "show Admin/CategoriesPanel", Back, "show Admin/DefaultPanel", Back);

        Assert.Contains("Animator Canvas: trigger OpenAdmin", output);
        // The name line sits directly under the CategoryPanel dump, so the second category is
        // expected to be Jedlo, and its card list to include voda.
        Assert.Contains("CategoryPanel\n  Text text=\"Jedlo\"", output);
        Assert.Contains("Text text=\"voda\"", HostProcess.Last(output, "CategoryPanel"));
        Assert.Contains("Text text=\"HRAČKY\"", HostProcess.Last(output, "CategoriesPanel"));
        Assert.Contains("ButtonCreateSymbol", HostProcess.Last(output, "DefaultPanel"));
        // The output must end with the close trigger, so nothing is printed after the third Back.
        Assert.EndsWith("trigger CloseAdmin\n", output);
    }

    [Fact]
    public void RenamesRecoloursAndRemovesACategory()
    {
        HostProcess host = Admin();
        // Renames the second category to Ovocie and picks the fourth colour in the first row and
        // the fifth in the second. It then shows the preview, goes Back, removes the category and
        // reopens the list.
        string output = host.Run(Categories, "click Admin/CategoriesPanel/Content/ButtonAdminCategory(Clone)#2",
            "click Admin/CategoryPanel/ButtonEditCategory", "type Admin/EditCategoryPanel/InputName Ovocie",
            "click Admin/EditCategoryPanel/Colors1/ButtonColorVariant(Clone)#4",
            "click Admin/EditCategoryPanel/Colors2/ButtonColorVariant(Clone)#5", "show Admin/EditCategoryPanel/Image",
            Back, "show Admin/CategoryPanel/Text", "click Admin/CategoryPanel/ButtonRemoveCategory", Categories,
            "show Admin/CategoriesPanel");

        // The preview's ramcek and jablko layers are expected to carry the two picked colours.
        Assert.Contains("Image\n  ramcek image=ramcek color=#00FFFFFF\n  jablko image=jablko color=#6BE344FF", output);
        Assert.Contains("Text text=\"Ovocie\"", output);
        // The renamed category is removed afterwards, so its new name must not be left in
        // config.json.
        Assert.DoesNotContain("Ovocie", File.ReadAllText(Path.Combine(host.DataDir, "config.json")));
        string list = HostProcess.Last(output, "CategoriesPanel");
        // The list shows names in capitals, so HRAČKY is checked for and OVOCIE must be gone.
        Assert.Contains("HRAČKY", list);
        Assert.DoesNotContain("OVOCIE", list);
    }

    [Fact]
    public void CreatesACategoryWithAPictureFromTheFileDialogThatTheBoardShows()
    {
        HostProcess host = Admin();
        // Goes Back, reopens admin from the menu, saves a category without typing a name and
        // removes the first category. It then creates Zvierata with a picture from the file dialog
        // and returns to the board.
        string output = host.Run(Back, "click PanelMain/Menu/AdminButtons/ButtonAdmin", "click Admin/DefaultPanel/ButtonCreateCategory",
            "click Admin/CreateCategoryPanel/ButtonSave", Categories, "click Admin/CategoriesPanel/Content/ButtonAdminCategory(Clone)",
            "click Admin/CategoryPanel/ButtonRemoveCategory", "click Admin/DefaultPanel/ButtonCreateCategory", "type Admin/CreateCategoryPanel/InputName Zvierata",
            "click Admin/CreateCategoryPanel/ButtonFindImage", RedPng(host.DataDir), "click Admin/CreateCategoryPanel/ButtonSave",
            Categories, "show Admin/CategoriesPanel", Back, Back, "show PanelMain/Categories");

        // "FileBrowser: Open File" shows the dialog opened; the path from RedPng, sent as the next
        // command, is the picture the saved cat5_image.png must match.
        Assert.Contains("FileBrowser: Open File", output);
        Assert.Contains("Text text=\"ZVIERATA\"", HostProcess.Last(output, "CategoriesPanel"));
        string board = HostProcess.Last(output, "Categories");
        // Expected board order: JA removed, the nameless save added as VLASTNÉ, and ZVIERATA
        // appended after the defaults JEDLO and HRAČKY.
        Assert.Equal(new[] { "JEDLO", "HRAČKY", "VLASTNÉ", "ZVIERATA" }, HostProcess.Texts(board));
        Assert.Contains("Layer1 image= color=#FFFFFFFF", board);
        // The new category's layers are expected to be drawn opaque, with no fully transparent
        // black anywhere on the board.
        Assert.DoesNotContain("#00000000", board);
        Assert.Equal(Color.red, PixelOf(Path.Combine(host.DataDir, "custom", "Picture", "cat5_image.png")));
    }

    [Fact]
    public void CreatesACardWithACameraPhotoAChosenCategoryAndARecordedSoundThatTheBoardShowsAndPlays()
    {
        HostProcess host = Admin();
        // Sets the image the photo button is expected to produce and the WAV file used as the
        // microphone recording.
        host.Environment["STUB_CAMERA_IMAGE"] = RedPng(host.DataDir);
        host.Environment["STUB_MICROPHONE_WAV"] = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Audio", "sym_lopta.wav");
        const string panel = "Admin/CreateSymbolPanel/";
        // Opens the third board category and creates card Macka with a photo, picking the third
        // category in the modal. It records for 1 s, deletes that, records again for 1.5 s, plays
        // it and saves. Then it taps the third board card, removes the first card in card
        // management and saves one more card.
        string output = host.Run(Back, "click PanelMain/Categories/Content/ButtonCategory(Clone)#3",
            "click Admin/DefaultPanel/ButtonCreateSymbol", "type " + panel + "InputName Macka",
            "click " + panel + "ButtonTakePhoto", "show " + panel + "Photo", "click " + panel + "ButtonSelectCategory",
            "click ModalSelectCategory/Content/ButtonSelectCategory(Clone)#3", "show " + panel + "ButtonSelectCategory",
            "click " + panel + "ButtonRecordSound", "wait 1", "click " + panel + "ButtonStopRecording", "click " + panel + "ButtonRemoveSound",
            "show " + panel + "ButtonRecordSound", "click " + panel + "ButtonRecordSound", "wait 1.5", "click " + panel + "ButtonStopRecording",
            "click " + panel + "ButtonPlaySound", "click " + panel + "ButtonSave", Back, "show PanelMain/Cards/Content/ButtonCard(Clone)#3",
            "click PanelMain/Cards/Content/ButtonCard(Clone)#3", "click PanelMain/Menu/AdminButtons/ButtonManageCards",
            "click PanelManageCardMenu/ButtonCards", "click PanelSymbols/Cards/Content/CardItem(Clone)",
            "click PanelSymbols/Cards/Content/CardItem(Clone)/Popup/ButtonRemove", "click Admin/DefaultPanel/ButtonCreateSymbol", "click " + panel + "ButtonSave");
        // A second host starts a recording and leaves the panel with Back; reopening the create
        // panel must show the record button again, not the stop button.
        string reopened = Admin().Run("click Admin/DefaultPanel/ButtonCreateSymbol", "click " + panel + "ButtonRecordSound", "wait 1", Back,
            "click Admin/DefaultPanel/ButtonCreateSymbol", "show Admin/CreateSymbolPanel");

        Assert.Contains("Photo raw=4x4", output);
        // After picking Hračky in the modal, the category button is expected to show that name.
        Assert.Contains("ButtonSelectCategory image=none color=#FFFFFFFF button=on normal=#FFFFFFFF\n  Text text=\"Hračky\"", output);
        Assert.Contains("ButtonRecordSound image=", output);
        // No click in the long chain may hit a target the host reports as not clickable.
        Assert.DoesNotContain("Not clickable", output);
        // The panel's playback and the board card's playback are both expected to last 1.70s,
        // tying the card's sound to the kept recording.
        Assert.Contains("Audio: play Microphone (1.70s)", output);
        Assert.Contains("Text text=\"MACKA\"", output);
        // The board card's image layer is named after the new card's id, c7.
        Assert.Contains("c7_image image= color=#FFFFFFFF", output);
        Assert.Contains("Audio: play  (1.70s)", output);
        // The card saved after a removal is expected to get Id c8, so freed ids are not reused.
        Assert.Contains("\"Id\":\"c8\"", File.ReadAllText(Path.Combine(host.DataDir, "config.json")));
        Assert.True(File.Exists(Path.Combine(host.DataDir, "custom", "Audio", "Card", "c7_sound.wav")));
        Assert.Equal(Color.red, PixelOf(Path.Combine(host.DataDir, "custom", "Picture", "c7_image.png")));
        Assert.Contains("ButtonRecordSound", reopened);
        Assert.DoesNotContain("ButtonStopRecording", reopened);
    }

    [Fact]
    public void RenamesRecoloursMovesToAnotherCategoryAndRemovesACard()
    {
        HostProcess host = Admin();
        // In the first category, renames its third card to Hruska, picks the third colour of the
        // first row and moves it to the third category. It shows both categories' contents, then
        // removes the card there and shows again.
        string output = host.Run(Categories, "click Admin/CategoriesPanel/Content/ButtonAdminCategory(Clone)",
            "click Admin/CategoryPanel/Content/ButtonAdminSymbol(Clone)#3", "type Admin/EditSymbolPanel/InputName Hruska",
            "click Admin/EditSymbolPanel/Colors1/ButtonColorVariant(Clone)#3",
            "click Admin/EditSymbolPanel/ButtonSelectCategory", "click ModalSelectCategory/Content/ButtonSelectCategory(Clone)#3",
            Back, "show Admin/CategoryPanel/Content", Back, "click Admin/CategoriesPanel/Content/ButtonAdminCategory(Clone)#3",
            "show Admin/CategoryPanel/Content", "click Admin/CategoryPanel/Content/ButtonAdminSymbol(Clone)#3",
            "click Admin/EditSymbolPanel/ButtonRemoveSymbol", "show Admin/CategoryPanel/Content");

        // Splitting on "Content\n" leaves the text before the first dump in shown[0], then one
        // part per show: first category, third category, third category after removal.
        string[] shown = output.Split("Content\n");
        string config = File.ReadAllText(Path.Combine(host.DataDir, "config.json"));
        Assert.DoesNotContain("Hruska", shown[1]);
        Assert.Contains("Text text=\"Hruska\"", shown[2]);
        Assert.DoesNotContain("Hruska", shown[3]);
        // The edited name and colour are expected to remain in config.json after the card left the
        // category, while the three SymbolsMap lists record the categories' card ids.
        Assert.Contains("\"Name\":\"Hruska\",\"Color1\":\"#EE8833\"", config);
        Assert.Contains("\"SymbolsMap\":[\"5\",\"6\"]", config);
        Assert.Contains("\"SymbolsMap\":[\"1\",\"2\"]", config);
        Assert.Contains("\"SymbolsMap\":[\"3\",\"4\"]", config);
    }

    [Fact]
    public void TheLoadButtonReloadsConfigJsonAndTheSaveButtonWritesIt()
    {
        HostProcess host = Admin();
        // Removes the second category (Jedlo), presses Load and shows the list. It then removes
        // the new second category (Hračky) and presses Save.
        string output = host.Run(Categories, "click Admin/CategoriesPanel/Content/ButtonAdminCategory(Clone)#2",
            "click Admin/CategoryPanel/ButtonRemoveCategory", "click Admin/DefaultPanel/ButtonLoadConfiguration", Categories,
            "show Admin/CategoriesPanel", "click Admin/CategoriesPanel/Content/ButtonAdminCategory(Clone)#2",
            "click Admin/CategoryPanel/ButtonRemoveCategory", "click Admin/DefaultPanel/ButtonSaveConfiguration");

        // JEDLO stays absent after Load, so the first removal must already have reached
        // config.json before it was reloaded; the saved file then lacks both removed names.
        Assert.DoesNotContain("JEDLO", HostProcess.Last(output, "CategoriesPanel"));
        string saved = File.ReadAllText(Path.Combine(host.DataDir, "config.json"));
        Assert.DoesNotContain("\"Name\":\"Jedlo\"", saved);
        Assert.DoesNotContain("\"Name\":\"Hračky\"", saved);
    }
}
