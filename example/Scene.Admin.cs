// Builds the admin screen of the scene.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The admin screen: UIAdminManager and its seven panels, and the category chooser.
    /// </summary>
    static void BuildAdmin(Transform canvas)
    {
        // Every panel below is built as a child of this Admin object and also stored in one of the
        // manager's fields, so each panel is reachable both by path and through the manager.
        UIAdminManager manager = Make("Admin", canvas).AddComponent<UIAdminManager>();
        Transform admin = manager.transform;
        // The back button sits directly under Admin, outside every panel, at the path
        // "Admin/ButtonBackAdmin".
        AdminButton<UIButtonBackAdmin>("ButtonBackAdmin", admin, "Back");

        manager.DefaultPanel = Make("DefaultPanel", admin);
        Transform home = manager.DefaultPanel.transform;
        // This button calls the manager method directly. Its siblings built by AdminButton instead
        // route the click to their own script's OnClick.
        Btn("ButtonCategories", home, "Categories", manager.OpenAdminCategoriesPanel);
        AdminButton<UIButtonAdminCreateCategory>("ButtonCreateCategory", home, "New category");
        AdminButton<UIButtonAdminCreateSymbol>("ButtonCreateSymbol", home, "New card");
        AdminButton<UIButtonAdminTestLoadConfiguration>("ButtonLoadConfiguration", home, "Load");
        AdminButton<UIButtonAdminTestSaveConfiguration>("ButtonSaveConfiguration", home, "Save");
        // The menu is a child of the default panel, and its three buttons call methods on the menu
        // script. Its ButtonCategories shares a name with the one above but lives one level
        // deeper, at "DefaultPanel/Menu".
        UIButtonAdminMenu menu = Make("Menu", home).AddComponent<UIButtonAdminMenu>();
        Btn("ButtonMySequences", menu.transform, "My sequences", menu.ClickMySequences);
        Btn("ButtonCategories", menu.transform, "Categories", menu.ClickCategories);
        Btn("ButtonCards", menu.transform, "Cards", menu.ClickCards);

        manager.CategoriesPanel = Make("CategoriesPanel", admin);
        UIPanelAdminCategories categories = manager.CategoriesPanel.AddComponent<UIPanelAdminCategories>();
        // Content is the parent for the category entries. The entry prefab itself is built under
        // Prefabs, not inside the panel.
        categories.ContentGO = Make("Content", categories.transform).transform;
        categories.ButtonEditCategoryPrefab = AdminEntry<UIButtonAdminCategory>("ButtonAdminCategory");

        manager.CategoryPanel = Make("CategoryPanel", admin);
        UIPanelAdminCategory category = manager.CategoryPanel.AddComponent<UIPanelAdminCategory>();
        // The label starts empty.
        category.Text = Label("Text", category.transform, "");
        category.ImageContainer = Make("Image", category.transform).transform;
        category.UiButtonAdminEditCategory = AdminButton<UIButtonAdminEditCategory>("ButtonEditCategory", category.transform, "Edit");
        category.UiButtonAdminRemoveCategory = AdminButton<UIButtonAdminRemoveCategory>("ButtonRemoveCategory", category.transform, "Remove");
        // Symbol entries use their own prefab, separate from the category entry prefab.
        category.ContentGO = Make("Content", category.transform).transform;
        category.ButtonAdminSymbolPrefab = AdminEntry<UIButtonAdminSymbol>("ButtonAdminSymbol");

        // One colour-variant prefab serves all four pickers: layers 1 and 2 on both the category
        // and the card edit panels. It is built under Prefabs with a null label.
        GameObject variant = AdminButton<UIButtonColorVariant>("ButtonColorVariant", Prefabs, null).gameObject;
        manager.EditCategoryPanel = Make("EditCategoryPanel", admin);
        UIPanelAdminEditCategory editCategory = manager.EditCategoryPanel.AddComponent<UIPanelAdminEditCategory>();
        // Builds the "InputName" field with its name script, which is linked to the field's
        // onEndEdit.
        editCategory.UIInputCategoryName = AdminCategoryName(editCategory.transform);
        editCategory.ImageContainer = Make("Image", editCategory.transform).transform;
        // The layer number both names the picker object ("Colors1", "Colors2") and sets its
        // LayerID.
        editCategory.UILayerColorPicker1 = AdminColors(editCategory.transform, 1, variant);
        editCategory.UILayerColorPicker2 = AdminColors(editCategory.transform, 2, variant);

        manager.EditSymbolPanel = Make("EditSymbolPanel", admin);
        UIPanelAdminEditSymbol editSymbol = manager.EditSymbolPanel.AddComponent<UIPanelAdminEditSymbol>();
        editSymbol.UIInputSymbolName = AdminSymbolName(editSymbol.transform);
        editSymbol.ImageContainer = Make("Image", editSymbol.transform).transform;
        editSymbol.UILayerColorPicker1 = AdminColors(editSymbol.transform, 1, variant);
        editSymbol.UILayerColorPicker2 = AdminColors(editSymbol.transform, 2, variant);
        // A select-category button carrying a Text label.
        editSymbol.UIButtonAdminSelectCategory = AdminSelectCategory(editSymbol.transform);
        editSymbol.UIButtonAdminRemoveSymbol = AdminButton<UIButtonAdminRemoveSymbol>("ButtonRemoveSymbol", editSymbol.transform, "Remove");

        manager.CreateCategoryPanel = Make("CreateCategoryPanel", admin);
        UIPanelAdminCreateCategory createCategory = manager.CreateCategoryPanel.AddComponent<UIPanelAdminCreateCategory>();
        createCategory.UIInputCategoryName = AdminCategoryName(createCategory.transform);
        // The photo starts without a texture, so "show" prints raw=none for it.
        createCategory.PhotoRawImage = Make("Photo", createCategory.transform).AddComponent<RawImage>();
        AdminButton<UIButtonAdminTakeCategoryPhoto>("ButtonTakePhoto", createCategory.transform, "Camera");
        AdminButton<UIButtonAdminFindCategoryImage>("ButtonFindImage", createCategory.transform, "File");
        AdminButton<UIButtonAdminSaveCategory>("ButtonSave", createCategory.transform, "Save");

        manager.CreateSymbolPanel = Make("CreateSymbolPanel", admin);
        UIPanelAdminCreateSymbol createSymbol = manager.CreateSymbolPanel.AddComponent<UIPanelAdminCreateSymbol>();
        Transform create = createSymbol.transform;
        createSymbol.UIInputSymbolName = AdminSymbolName(create);
        createSymbol.PhotoRawImage = Make("Photo", create).AddComponent<RawImage>();
        AdminButton<UIButtonAdminTakeSymbolPhoto>("ButtonTakePhoto", create, "Camera");
        AdminButton<UIButtonAdminFindSymbolImage>("ButtonFindImage", create, "File");
        createSymbol.UIButtonAdminSelectCategory = AdminSelectCategory(create);
        // The four sound controls hand the panel their Button components. The scripts stay on the
        // same objects and still receive the clicks.
        createSymbol.ButtonRecordSound = AdminButton<UIButtonAdminRecordSound>("ButtonRecordSound", create, "Record").GetComponent<Button>();
        createSymbol.ButtonStopRecording = AdminButton<UIButtonAdminStopRecording>("ButtonStopRecording", create, "Stop").GetComponent<Button>();
        createSymbol.ButtonPlaySound = AdminButton<UIButtonAdminPlaySound>("ButtonPlaySound", create, "Play").GetComponent<Button>();
        createSymbol.ButtonRemoveSound = AdminButton<UIButtonAdminRemoveSound>("ButtonRemoveSound", create, "Remove sound").GetComponent<Button>();
        AdminButton<UIButtonAdminSaveSymbol>("ButtonSave", create, "Save");

        // The modal is built under the canvas, as a sibling of Admin and not one of the manager's
        // panels, so its path starts at "ModalSelectCategory".
        UIModalAdminSelectCategory modal = Make("ModalSelectCategory", canvas).AddComponent<UIModalAdminSelectCategory>();
        modal.ContentGO = Make("Content", modal.transform).transform;
        modal.ButtonSelectCategoryPrefab = AdminEntry<UIModalButtonAdminSelectCategory>("ButtonSelectCategory");
    }

    /// <summary>
    /// A button whose click goes to the OnClick of its script T.
    /// </summary>
    static T AdminButton<T>(string name, Transform parent, string label) where T : MonoBehaviour
    {
        // The button's label is the given text. The click is wired below through reflection,
        // because T is only known to be a MonoBehaviour.
        Button button = Btn(name, parent, label, null);
        T script = button.gameObject.AddComponent<T>();
        // GetMethod finds a public method named OnClick on T, and CreateDelegate binds it to this
        // instance. If no public OnClick exists, CreateDelegate throws ArgumentNullException. If
        // OnClick is not a parameterless void method, it throws ArgumentException. If OnClick is
        // overloaded, GetMethod throws AmbiguousMatchException.
        button.onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), script, typeof(T).GetMethod("OnClick")));
        return script;
    }

    /// <summary>
    /// A list entry prefab: its script's Text label and ImageContainer, and a click to its OnClick.
    /// </summary>
    static GameObject AdminEntry<T>(string name) where T : MonoBehaviour
    {
        // The entry is built under Prefabs with no label of its own. Its Text child is added next.
        T entry = AdminButton<T>(name, Prefabs, null);
        // T must have public instance fields named Text and ImageContainer. GetField returns null
        // otherwise, and SetValue then throws. Every type passed here — the category and symbol
        // entries and the modal's select button — is used this way.
        typeof(T).GetField("Text").SetValue(entry, Label("Text", entry.transform, ""));
        typeof(T).GetField("ImageContainer").SetValue(entry, Make("Image", entry.transform).transform);
        // The GameObject, not the script, is returned, because the panels' prefab fields take
        // GameObjects.
        return entry.gameObject;
    }

    static InputField AdminInput(Transform parent)
    {
        // Always named "InputName", so a panel holds at most one such field per name. Its Text
        // child is the textComponent.
        GameObject gameObject = Make("InputName", parent);
        InputField input = gameObject.AddComponent<InputField>();
        input.textComponent = Label("Text", gameObject.transform, "");
        return input;
    }

    static UIInputCategoryName AdminCategoryName(Transform parent)
    {
        InputField input = AdminInput(parent);
        UIInputCategoryName name = input.gameObject.AddComponent<UIInputCategoryName>();
        // The script and the InputField share one object and point at each other. Routing
        // onEndEdit to OnEndEdit is what lets Program's "type" command reach the script.
        name.Input = input;
        input.onEndEdit.AddListener(name.OnEndEdit);
        return name;
    }

    static UIInputSymbolName AdminSymbolName(Transform parent)
    {
        InputField input = AdminInput(parent);
        UIInputSymbolName name = input.gameObject.AddComponent<UIInputSymbolName>();
        name.Input = input;
        input.onEndEdit.AddListener(name.OnEndEdit);
        return name;
    }

    static UILayerColorPicker AdminColors(Transform parent, int layer, GameObject variant)
    {
        // Content is the picker's own transform rather than a separate child.
        UILayerColorPicker picker = Make("Colors" + layer, parent).AddComponent<UILayerColorPicker>();
        picker.LayerID = layer;
        // The variant prefab is shared; each picker gets the same reference.
        picker.Content = picker.transform;
        picker.PrefabButtonColorVariant = variant;
        return picker;
    }

    static UIButtonAdminSelectCategory AdminSelectCategory(Transform parent)
    {
        // Built with a null label, then given its own "Text" child, which the script uses as its
        // label.
        UIButtonAdminSelectCategory button = AdminButton<UIButtonAdminSelectCategory>("ButtonSelectCategory", parent, null);
        button.Text = Label("Text", button.transform, "");
        return button;
    }
}
