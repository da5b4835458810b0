// Builds what the Unity scene would hold: the canvas, its panels with their scripts, and the prefabs.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The inactive parent of every prefab. Build sets it first, before any prefab is made.
    /// </summary>
    static Transform Prefabs;
    /// <summary>
    /// Set by BuildMain; read by Strip and by BuildSequences.
    /// </summary>
    static UIPanelSequence MainStrip;
    /// <summary>
    /// BuildMain and BuildSequences append to these lists, and Build copies them into UIGlobal.
    /// </summary>
    static List<GameObject> CardPanels = new List<GameObject>();
    static List<GameObject> CategoryPanels = new List<GameObject>();

    /// <summary>
    /// Everything is built under an inactive canvas and woken at once, so every Awake (and each
    /// Injector.Bind) runs before the first Start.
    /// </summary>
    public static GameObject Build()
    {
        GameObject prefabs = new GameObject("Prefabs");
        // On an inactive object, Unity runs no Awake, so the components on the prefabs stay
        // asleep.
        prefabs.SetActive(false);
        Prefabs = prefabs.transform;

        GameObject canvas = new GameObject("Canvas");
        // Components added while the canvas is inactive do not wake until it is activated near the
        // end of Build.
        canvas.SetActive(false);
        UIGlobal uiGlobal = canvas.AddComponent<UIGlobal>();
        uiGlobal.Audio = canvas.AddComponent<AudioSource>();
        canvas.AddComponent<App>();
        ServerApiBehaviour serverApi = canvas.AddComponent<ServerApiBehaviour>();
        // The environment variable takes priority, and the built-in local address is used only
        // when it is unset.
        serverApi.Url = Environment.GetEnvironmentVariable("SERVER_URL") ?? "http://127.0.0.1:5080/";
        UIManager uiManager = canvas.AddComponent<UIManager>();
        uiManager.Animator = canvas.AddComponent<Animator>();
        canvas.AddComponent<UIStateManageCard>();
        canvas.AddComponent<SafeAreaDetection>();
        UIState uiState = canvas.AddComponent<UIState>();

        // Makes one panel per public field of UIState, named after the field and stored in it.
        // Only PanelMain starts active, and every other panel gets a Back button that calls
        // ShowMainPanel.
        foreach (FieldInfo field in typeof(UIState).GetFields())
        {
            GameObject panel = Make(field.Name, canvas.transform, field.Name == "PanelMain");
            panel.AddComponent<UITopPanel>();
            field.SetValue(uiState, panel);
            if (field.Name != "PanelMain")
            {
                Btn("ButtonBack", panel.transform, "Back", uiState.ShowMainPanel);
            }
        }
        // The order matters: BuildMain sets MainStrip for BuildSequences. All builders fill
        // CardPanels and CategoryPanels before the copies below.
        BuildMain(uiState);
        BuildSequences(uiState);
        BuildManagement(uiState);
        BuildAdmin(canvas.transform);
        BuildAuth(canvas.transform);
        // ToArray takes a snapshot, so panels added to the lists later are not in UIGlobal's
        // arrays.
        uiGlobal.RefreshCardPanels = CardPanels.ToArray();
        uiGlobal.RefreshCategoryPanels = CategoryPanels.ToArray();

        // Wakes every component under the canvas at once. Prefabs stays inactive.
        canvas.SetActive(true);
        return canvas;
    }

    static void BuildMain(UIState uiState)
    {
        // Adding a RectTransform replaces the object's Transform, so main is read only after this
        // line.
        uiState.PanelMain.AddComponent<RectTransform>();
        uiState.PanelMain.AddComponent<SafeAreaPanel>();
        Transform main = uiState.PanelMain.transform;

        UIPanelSymbols cards = Make("Cards", main).AddComponent<UIPanelSymbols>();
        UIPanelCategories categories = Make("Categories", main).AddComponent<UIPanelCategories>();
        categories.ButtonCategoryPrefab = CategoryButtonPrefab();
        categories.ContentGO = Make("Content", categories.transform).transform;
        categories.SymbolsPanel = cards.transform;
        // Moves cards after categories in the sibling order.
        cards.transform.SetAsLastSibling();
        cards.ButtonSymbolPrefab = CardPrefab<UICardButtonItem>("ButtonCard");
        cards.ContentGO = Make("Content", cards.transform).transform;
        // FilterSymbols is set only on the main cards panel.
        cards.FilterSymbols = true;

        UIPanelSequence strip = Make("Strip", main).AddComponent<UIPanelSequence>();
        strip.scrollRect = strip.gameObject.AddComponent<ScrollRect>();
        // The main strip keeps its sequence rather than clearing it automatically.
        strip.AutoClearSequence = false;
        strip.ItemSequenceSymbolPrefab = StripCardPrefab();
        strip.ContentGO = Make("Content", strip.transform).transform;
        strip.ButtonLine = SequenceButtons(strip.transform, strip, null);
        cards.SequencePanel = strip.transform;
        MainStrip = strip;

        // The label is "" rather than null, so Btn still adds a Text child for the mute texts.
        ButtonMute mute = Btn("ButtonMute", main, "", null).gameObject.AddComponent<ButtonMute>();
        mute.MutedText = "Sound off";
        mute.UnMutedText = "Sound on";
        mute.GetComponent<Button>().onClick.AddListener(mute.ToggleMute);

        Transform menu = Make("Menu", main).transform;
        Btn("ButtonSequences", menu, "Sequences", uiState.ShowPanelSequenceList);
        Btn("ButtonTasks", menu, "Tasks", uiState.ShowPanelTaskList);
        UIButtonOpenAuth openAuth = Btn("ButtonAuth", menu, "Account", null).gameObject.AddComponent<UIButtonOpenAuth>();
        openAuth.GetComponent<Button>().onClick.AddListener(openAuth.OnClick);

        Transform admin = Make("AdminButtons", menu).transform;
        admin.gameObject.AddComponent<UIAdminPanel>();
        UIButtonOpenAdmin openAdmin = Btn("ButtonAdmin", admin, "Admin", null).gameObject.AddComponent<UIButtonOpenAdmin>();
        openAdmin.GetComponent<Button>().onClick.AddListener(openAdmin.OnClick);
        Btn("ButtonManageCards", admin, "Manage cards", uiState.ShowPanelManageCardMenu);
        Btn("ButtonNewTask", admin, "New task", uiState.ShowPanelNewTask);
        Btn("ButtonMyTasks", admin, "My tasks", uiState.ShowPanelMyTaskList);
        Btn("ButtonSettings", admin, "Settings", uiState.ShowPanelSettings);

        UIPlatformPanel desktop = Make("DesktopTools", menu).AddComponent<UIPlatformPanel>();
        // The desktop tools panel is tied to the Windows standalone platform, and its active state
        // is toggled on Awake.
        desktop.Platform = UIPlatformPanel.TypePlatform.UNITY_STANDALONE_WIN;
        desktop.ToggleActiveOnAwake = true;
        Btn("ButtonPrint", desktop.transform, "Print", uiState.ShowPanelPrintManage);

        // SequenceButtons adds its four buttons in order under a fresh "Buttons" object, so child
        // 3 is ButtonRecord. That button is hidden on WebGL.
        HideOnPlatform hide = strip.ButtonLine.transform.GetChild(3).gameObject.AddComponent<HideOnPlatform>();
        hide.Platforms = new[] { RuntimePlatform.WebGLPlayer };

        CardPanels.Add(cards.gameObject);
        CategoryPanels.Add(categories.gameObject);
    }

    /// <summary>
    /// Play, save, clear and record buttons of a sequence or task strip.
    /// </summary>
    static GameObject SequenceButtons(Transform parent, UIPanelSequence sequence, UIPanelTask task)
    {
        Transform line = Make("Buttons", parent).transform;
        // Substring(6) drops "Button" to make the label: "ButtonSaveSequence" becomes
        // "SaveSequence", and "ButtonRecord" becomes "Record".
        string[] names = { "ButtonPlaySequence", "ButtonSaveSequence", "ButtonClearSequence", "ButtonRecord" };
        foreach (string name in names)
        {
            UIButtonSequence button = Btn(name, line, name.Substring(6), null).gameObject.AddComponent<UIButtonSequence>();
            button.UIPanelSeq = sequence;
            button.UIPanelTask = task;
            button.RecordingColor = Color.red;
            button.ActiveColor = Color.black;
            // Any name not matched earlier (here only ButtonRecord) gets ToggleRecording. Save
            // switches to SaveTaskSequence whenever task is set.
            UnityAction action = name == "ButtonPlaySequence" ? button.PlaySequence
                : name == "ButtonSaveSequence" ? (task != null ? button.SaveTaskSequence : button.SaveSequence)
                : name == "ButtonClearSequence" ? button.ClearSequence : button.ToggleRecording;
            // Only the record button uses audio playback.
            button.UseAudioPlayback = name == "ButtonRecord";
            button.GetComponent<Button>().onClick.AddListener(action);
        }
        return line.gameObject;
    }

    /// <summary>
    /// A category button: its label, and an image container with the two layer images.
    /// </summary>
    static GameObject CategoryButtonPrefab()
    {
        // A null label keeps Btn from adding its own text. The label made next is kept in
        // uiCategoryButton.Text.
        Button button = Btn("ButtonCategory", Prefabs, null, null);
        UICategoryButton uiCategoryButton = button.gameObject.AddComponent<UICategoryButton>();
        uiCategoryButton.Text = Label("Text", button.transform, "");
        uiCategoryButton.ImageContainer = Layers(button.transform);
        uiCategoryButton.ButtonNormal = Color.white;
        uiCategoryButton.ButtonSelect = new Color32(148, 157, 169, 255);
        uiCategoryButton.TextNormal = Color.black;
        uiCategoryButton.TextSelect = Color.white;
        button.onClick.AddListener(uiCategoryButton.OnClick);
        return button.gameObject;
    }

    static Transform Layers(Transform parent)
    {
        // The container image holds Layer1, then Layer2, in that sibling order.
        GameObject container = Make("Image", parent);
        container.AddComponent<Image>();
        Make("Layer1", container.transform).AddComponent<Image>();
        Make("Layer2", container.transform).AddComponent<Image>();
        return container.transform;
    }

    /// <summary>
    /// A card: background image, label, and the container DrawSimple fills; a click goes to T.OnClick.
    /// </summary>
    static GameObject CardPrefab<T>(string name) where T : UISymbol
    {
        // OnClick is found by reflection because T varies. A T without a public OnClick makes
        // CreateDelegate throw an ArgumentNullException.
        Button button = Btn(name, Prefabs, null, null);
        T card = button.gameObject.AddComponent<T>();
        card.Text = Label("Text", button.transform, "");
        card.ImageContainer = Make("Image", button.transform).transform;
        MethodInfo onClick = typeof(T).GetMethod("OnClick");
        button.onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), card, onClick));
        return button.gameObject;
    }

    /// <summary>
    /// A strip card with its "and" mark and a popup that removes it or moves it.
    /// </summary>
    static GameObject StripCardPrefab()
    {
        GameObject prefab = CardPrefab<UICardSequenceItemPopup>("StripCard");
        UICardSequenceItemPopup item = prefab.GetComponent<UICardSequenceItemPopup>();
        Button and = Btn("ButtonAnd", prefab.transform, "A", null);
        UICardAndButton andButton = and.gameObject.AddComponent<UICardAndButton>();
        andButton.ThisButton = and.gameObject;
        andButton.NotSetColor = Color.gray;
        and.onClick.AddListener(andButton.OnClick);
        // The popup starts inactive and is a child of the card, so every strip card built from
        // this prefab carries one.
        item.Popup = Make("Popup", prefab.transform, false);
        // Remove and the two move buttons call methods on this prefab's item component.
        Btn("ButtonRemove", item.Popup.transform, "Remove", item.RemoveSymbol);
        Btn("ButtonLeft", item.Popup.transform, "<", item.MoveLeft);
        Btn("ButtonRight", item.Popup.transform, ">", item.MoveRight);
        return prefab;
    }

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // worldPositionStays false keeps the new object's local position, rotation and scale
        // relative to the parent.
        gameObject.transform.SetParent(parent, false);
        gameObject.SetActive(active);
        return gameObject;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A null label adds no Text child, while "" adds an empty one. A null onClick adds no
    /// listener.
    /// </summary>
    static Button Btn(string name, Transform parent, string label, UnityAction onClick)
    {
        GameObject gameObject = Make(name, parent);
        gameObject.AddComponent<Image>();
        Button button = gameObject.AddComponent<Button>();
        if (label != null)
        {
            Label("Text", gameObject.transform, label);
        }
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }
}
