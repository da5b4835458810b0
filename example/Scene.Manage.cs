// Builds the card and category management panels of the scene.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// Used as the active tab colour and as the colour-type buttons' TextSelect.
    /// </summary>
    static readonly Color Grey = new Color32(148, 157, 169, 255);
    /// <summary>
    /// Set in BuildManagement before any Colors call. Colors copies it into CardColorTile, so
    /// calling Colors before that assignment would hand the panels null.
    /// </summary>
    static GameObject ColorTile;

    /// <summary>
    /// The card and category panels, the card chooser and printing.
    /// </summary>
    static void BuildManagement(UIState uiState)
    {
        // The six menu buttons only call UIState's show methods.
        Transform menu = uiState.PanelManageCardMenu.transform;
        Btn("ButtonCategories", menu, "Categories", uiState.ShowPanelCategories);
        Btn("ButtonCards", menu, "Cards", uiState.ShowPanelSymbols);
        Btn("ButtonNewCard", menu, "New card", uiState.ShowPanelNewCard);
        Btn("ButtonEditCard", menu, "Edit cards", uiState.ShowPanelEditCard);
        Btn("ButtonSelectCards", menu, "Choose cards", uiState.ShowPanelSelectCards);
        Btn("ButtonPrint", menu, "Print", uiState.ShowPanelPrintManage);

        // The colour tile prefab lives under Prefabs, with its click going to
        // UICardColorTile.OnClick.
        Button tile = Btn("ColorTile", Prefabs, null, null);
        tile.onClick.AddListener(tile.gameObject.AddComponent<UICardColorTile>().OnClick);
        ColorTile = tile.gameObject;
        // Both prefabs are built once and shared. categoryButton serves every CategoriesAndCards
        // panel, and categoryPick serves every category picker.
        GameObject categoryButton = CategoryButtonPrefab();
        GameObject categoryPick = CategoryItemPrefab<UICategoryItemNewCard>("CategoryPick");

        Transform categories = uiState.PanelCategories.transform;
        UICategoriesSelectPanel list = Make("Categories", categories).AddComponent<UICategoriesSelectPanel>();
        list.Canvas = uiState.gameObject;
        list.CategoriesContainer = Make("Content", list.transform).transform;
        list.CategorySelectButton = CategoryItemPrefab<UICategoryItemPopup>("CategoryItem");
        UICategoryItemPopup categoryItem = list.CategorySelectButton.GetComponent<UICategoryItemPopup>();
        // The popup is built with false, like the other popups, and holds the item's three
        // actions.
        categoryItem.Popup = Make("Popup", categoryItem.transform, false);
        Btn("ButtonShow", categoryItem.Popup.transform, "Show/hide", categoryItem.ToggleCategoryActive);
        Btn("ButtonRemove", categoryItem.Popup.transform, "Remove", categoryItem.RemoveCategory);
        Btn("ButtonEdit", categoryItem.Popup.transform, "Edit", categoryItem.EditCategory);
        Btn("ButtonNew", categories, "New category", uiState.ShowPanelCategoryNew);
        UIPanelManageCategory manageCategory = categories.gameObject.AddComponent<UIPanelManageCategory>();
        manageCategory.Canvas = uiState.gameObject;
        // Only the edit editor's card is handed to the category manager. The new-category editor
        // is built for its panel and needs no reference here.
        manageCategory.EditPanelCategory = CategoryEditor(uiState.PanelCategoryEdit, false).CategoryEdit;
        CategoryEditor(uiState.PanelCategoryNew, true);
        // The select list is registered in CategoryPanels along with the category panels built
        // later.
        CategoryPanels.Add(list.gameObject);

        Button card = Btn("CardItem", Prefabs, "", null);
        UISymbolSelectPopup cardItem = card.gameObject.AddComponent<UISymbolSelectPopup>();
        cardItem.ImageContainer = Layers(card.transform);
        Tick(card.transform).AddComponent<UISymbolSelectButton>();
        cardItem.Popup = Make("Popup", card.transform, false);
        Btn("ButtonSelect", cardItem.Popup.transform, "Select", cardItem.ToggleSymbolActive);
        Btn("ButtonRemove", cardItem.Popup.transform, "Remove", cardItem.RemoveSymbol);
        // Two listeners run in the order added: first UIState opens the edit panel, then the
        // item's EditSymbol runs.
        Btn("ButtonEdit", cardItem.Popup.transform, "Edit", uiState.ShowPanelSymbolEdit).onClick.AddListener(cardItem.EditSymbol);
        card.onClick.AddListener(cardItem.OnClick);
        UIPanelSymbols symbols = CategoriesAndCards<UIPanelSymbols>(uiState.PanelSymbols.transform, card.gameObject, categoryButton);
        symbols.PanelSymbolEdit = uiState.PanelSymbolEdit.transform;
        // The "+" button is placed inside the cards' Content, among the card entries. Its click
        // first shows the new-card panel and then runs UISymbolAdd.OnClick.
        UISymbolAdd add = Btn("ButtonAdd", symbols.ContentGO, "+", uiState.ShowPanelSymbolNew).gameObject.AddComponent<UISymbolAdd>();
        add.PanelSymbolNew = uiState.PanelSymbolNew;
        add.GetComponent<Button>().onClick.AddListener(add.OnClick);
        UIPanelManageSymbol manageSymbol = uiState.PanelSymbols.AddComponent<UIPanelManageSymbol>();
        manageSymbol.Canvas = uiState.gameObject;
        // The edit editor supplies both the card and the categories picker to the manager. The new
        // editor at 496 is built only for its panel.
        UIPanelSymbolNew symbolEdit = SymbolEditor(uiState.PanelSymbolEdit, categoryPick, false);
        manageSymbol.EditPanelSymbol = symbolEdit.SymbolEdit;
        manageSymbol.PanelCategoriesPicker = symbolEdit.PanelCategoriesPicker;
        SymbolEditor(uiState.PanelSymbolNew, categoryPick, true);

        GameObject editCard = CardPrefab<UICardSequenceItemEdit>("EditCard");
        UICardSequenceItemEdit editItem = editCard.GetComponent<UICardSequenceItemEdit>();
        // Editing the name field calls UpdateName; the edited text itself is ignored here.
        Field(editCard.transform).onEndEdit.AddListener(text => editItem.UpdateName());
        Transform newCard = uiState.PanelNewCard.transform;
        UIPanelCardNew cardNew = Make("Card", newCard).AddComponent<UIPanelCardNew>();
        // Instantiate appends "(Clone)" to the copy's name. Renaming it back keeps the path
        // ".../Card/EditCard".
        Object.Instantiate(editCard, cardNew.transform).name = "EditCard";
        UIPanelImagePickerNew imageNew = ImagePicker<UIPanelImagePickerNew>(newCard, cardNew.gameObject);
        Btn("ButtonNew", imageNew.transform, "New card", imageNew.ResetPanel);
        // true here makes colours and sound part of the visible layout, unlike the category and
        // card editors, which pass false.
        Colors<UIPanelColors>(newCard, cardNew.gameObject, true);
        Recorder<UIAudioRecorder>(newCard, cardNew.gameObject, true);
        UIManageCard manageNew = newCard.gameObject.AddComponent<UIManageCard>();
        manageNew.PanelCard = cardNew.gameObject;
        manageNew.PanelCategoriesPicker = CategoryPicker(newCard, categoryPick).gameObject;
        Btn("ButtonSave", newCard, "Save", manageNew.SaveCard);

        Transform editPanel = uiState.PanelEditCard.transform;
        // UIStateManageCard is expected to be on the UIState object already. GetComponent returns
        // null otherwise, and the next line would throw.
        UIStateManageCard halves = uiState.GetComponent<UIStateManageCard>();
        // Navi and CardPicker are built without the flag, while NaviColorPicker and ColorPicker
        // get false. These are the two halves the state script switches between.
        halves.PanelNavi = Make("Navi", editPanel);
        Label("Text", halves.PanelNavi.transform, "Choose a card");
        halves.PanelCardPicker = Make("CardPicker", editPanel);
        halves.PanelNaviColorPicker = Make("NaviColorPicker", editPanel, false);
        Btn("ButtonBackColorPicker", halves.PanelNaviColorPicker.transform, "Back", halves.ButtonBackColorPicker);
        halves.PanelColorPicker = Make("ColorPicker", editPanel, false);
        Transform colorPicker = halves.PanelColorPicker.transform;
        UIPanelCard cardEdit = Make("Card", colorPicker).AddComponent<UIPanelCard>();
        cardEdit.ItemSequenceSymbolPrefab = editCard;
        // The card is its own content container for sequence items.
        cardEdit.ContentGO = cardEdit.transform;
        UIPanelSymbols pickCards = CategoriesAndCards<UIPanelSymbols>(halves.PanelCardPicker.transform, CardPrefab<UICardButtonItem>("ButtonCard"), categoryButton);
        // Cards picked in this list are directed at the card in the colour-picker half.
        pickCards.SequencePanel = cardEdit.transform;
        ImagePicker<UIPanelImagePicker>(colorPicker, cardEdit.gameObject);
        Colors<UIPanelColors>(colorPicker, cardEdit.gameObject, true);
        Recorder<UIAudioRecorder>(colorPicker, cardEdit.gameObject, true);
        UIManageCard manageEdit = colorPicker.gameObject.AddComponent<UIManageCard>();
        manageEdit.PanelCard = cardEdit.gameObject;
        Btn("ButtonSave", colorPicker, "Save", manageEdit.SaveCard);
        // One array instance is shared by both manage scripts. It holds the first entry of
        // CardPanels and the edit picker's card list.
        manageEdit.RefreshCardList = manageNew.RefreshCardList = new[] { CardPanels[0], pickCards.gameObject };

        GameObject selectable = CardPrefab<UICardButtonItemSelectable>("ButtonCardSelect");
        // The selection mark on this card carries UICategorySelectButton.
        Tick(selectable.transform).AddComponent<UICategorySelectButton>();
        CategoriesAndCards<UIPanelSymbols>(uiState.PanelSelectCards.transform, selectable, categoryButton);

        UISymbolSelectPrint printCard = SymbolBasePrefab<UISymbolSelectPrint>("PrintCard");
        Tick(printCard.transform).AddComponent<UISymbolSelectButton>();
        // A click on a print card toggles its selection.
        printCard.GetComponent<Button>().onClick.AddListener(printCard.ToggleSelect);
        CategoriesAndCards<UIPanelSymbolsPrint>(uiState.PanelPrintManage.transform, printCard.gameObject, categoryButton);
        Transform show = uiState.PanelPrintShowSelected.transform;
        UIPanelSymbolsShowPrintSelected selected = show.gameObject.AddComponent<UIPanelSymbolsShowPrintSelected>();
        selected.ButtonSymbolPrefab = SymbolBasePrefab<UISymbolBase>("ShowCard").gameObject;
        selected.ContentGO = Make("Content", show).transform;
        // The export panel gets three images in this order: background, mask and foreground,
        // followed by a Text label.
        selected.ExportPdfPanel = Make("Export", show, false);
        foreach (string name in new[] { "background", "mask", "foreground" })
        {
            Make(name, selected.ExportPdfPanel.transform).AddComponent<Image>();
        }
        Label("Text", selected.ExportPdfPanel.transform, "");
        Btn("ButtonExport", show, "Export PDF", selected.TriggerExportPdf);
        UIPanelPrint print = show.gameObject.AddComponent<UIPanelPrint>();
        print.CardTemplate = selected.ButtonSymbolPrefab;
        print.Content = Make("Preview", show).transform;
        // Show selected first switches the panel and then initializes the selected list.
        Btn("ButtonShowSelected", uiState.PanelPrintManage.transform, "Show selected", uiState.ShowPanelPrintShowSelected).onClick.AddListener(selected.Initialize);
    }

    /// <summary>
    /// Category buttons over a card list of type T, both refreshed with the board's lists.
    /// </summary>
    static T CategoriesAndCards<T>(Transform parent, GameObject cardPrefab, GameObject categoryPrefab) where T : UIPanelSymbols
    {
        // Cards is created before Categories and is then moved to the end at 571. The parent's
        // children thus end as [..., Categories, Cards], and the panels' reference fields are set
        // before that move.
        T cards = Make("Cards", parent).AddComponent<T>();
        UIPanelCategories categories = Make("Categories", parent).AddComponent<UIPanelCategories>();
        categories.ButtonCategoryPrefab = categoryPrefab;
        categories.ContentGO = Make("Content", categories.transform).transform;
        categories.SymbolsPanel = cards.transform;
        // Category buttons for every category are requested, not only for a filtered set.
        categories.ShowAllCategories = true;
        cards.transform.SetAsLastSibling();
        cards.ButtonSymbolPrefab = cardPrefab;
        cards.ContentGO = Make("Content", cards.transform).transform;
        // Each card list and category panel made here is registered, so the shared lists grow by
        // one entry on each call.
        CardPanels.Add(cards.gameObject);
        CategoryPanels.Add(categories.gameObject);
        return cards;
    }

    /// <summary>
    /// The new and the edit category panels: the card, tabs for picture, colours and sound.
    /// </summary>
    static UIPanelCategoryNew CategoryEditor(GameObject panel, bool isNew)
    {
        Transform p = panel.transform;
        UIPanelCategoryNew editor = panel.AddComponent<UIPanelCategoryNew>();
        GameObject card = Make("Card", p);
        UICategoryEdit edit = card.AddComponent<UICategoryEdit>();
        edit.ImageContainer = Layers(card.transform);
        edit.Text = Label("Text", card.transform, "");
        // Input holds the field's GameObject. Ending an edit calls UpdateName.
        edit.Input = Field(card.transform).gameObject;
        edit.Input.GetComponent<InputField>().onEndEdit.AddListener(text => edit.UpdateName());
        // UIPanelCategory on the card refers back to that same card object.
        card.AddComponent<UIPanelCategory>().CategoryCardObject = card;
        editor.CategoryEdit = card;

        UIPanelCardEditContent content = panel.AddComponent<UIPanelCardEditContent>();
        Transform tabs = Make("Tabs", p).transform;
        // Tab labels drop the "Button" prefix (see Tab). Each click shows its content panel and
        // highlights the tab.
        content.SelectImageButton = Tab("ButtonImage", tabs, content.SelectImageMenuClick);
        content.SelectColorButton = Tab("ButtonColors", tabs, content.SelectColorMenuClick);
        content.SelectSoundButton = Tab("ButtonSound", tabs, content.SelectSoundMenuClick);
        content.ActiveColor = Grey;
        content.InactiveColor = Color.black;
        // Chained assignments give the editor and the tab content script the very same panel
        // objects.
        editor.PanelImagePicker = content.SelectImagePanel = ImagePicker<UIPanelImagePickerCategory>(p, card).gameObject;
        // false: the colour and sound panels are built with false, unlike the card panels, which
        // pass true.
        UIPanelColorsCategory colors = Colors<UIPanelColorsCategory>(p, card, false);
        colors.PanelCategoryNew = panel;
        editor.PanelColorPicker = content.SelectColorPanel = colors.gameObject;
        editor.PanelAudioPicker = content.SelectSoundPanel = Recorder<UIAudioRecorderCategory>(p, card, false).gameObject;
        // A new editor gets Add and Clear; an edit editor gets only Save.
        if (isNew)
        {
            Btn("ButtonAdd", p, "Add", editor.AddCategory);
            Btn("ButtonClear", p, "Clear", editor.Clear);
        }
        else
        {
            Btn("ButtonSave", p, "Save", editor.SaveCategory);
        }
        return editor;
    }

    /// <summary>
    /// The new and the edit card panels: the card, tabs for picture, colours, sound and categories.
    /// </summary>
    static UIPanelSymbolNew SymbolEditor(GameObject panel, GameObject categoryPick, bool isNew)
    {
        Transform p = panel.transform;
        UIPanelSymbolNew editor = panel.AddComponent<UIPanelSymbolNew>();
        GameObject card = Make("Card", p);
        UISymbolEdit edit = card.AddComponent<UISymbolEdit>();
        edit.ImageContainer = Layers(card.transform);
        edit.Text = Label("Text", card.transform, "");
        edit.Input = Field(card.transform).gameObject;
        edit.Input.GetComponent<InputField>().onEndEdit.AddListener(text => edit.UpdateName());
        card.AddComponent<UIPanelSymbol>().SymbolCardObject = card;
        editor.SymbolEdit = card;

        Transform tabs = Make("Tabs", p).transform;
        // Only the image tab is stored on the editor. The other three tabs just call their show
        // methods.
        editor.ImagePickerButton = Tab("ButtonImage", tabs, editor.ShowImagePickerContent);
        Tab("ButtonColors", tabs, editor.ShowColorPickerContent);
        Tab("ButtonSound", tabs, editor.ShowAudioPickerContent);
        Tab("ButtonCategories", tabs, editor.ShowCategoriesPickerContent);
        editor.PanelImagePicker = ImagePicker<UIPanelImagePickerSymbol>(p, card).gameObject;
        UIPanelColorsSymbol colors = Colors<UIPanelColorsSymbol>(p, card, false);
        colors.PanelSymbolNew = panel;
        editor.PanelColorPicker = colors.gameObject;
        editor.PanelAudioPicker = Recorder<UIAudioRecorderSymbol>(p, card, false).gameObject;
        // Each call builds a new picker, which is also added to CategoryPanels.
        editor.PanelCategoriesPicker = CategoryPicker(p, categoryPick).gameObject;
        if (isNew)
        {
            Btn("ButtonAdd", p, "Add", editor.AddSymbol);
            Btn("ButtonClear", p, "Clear", editor.Clear);
        }
        else
        {
            Btn("ButtonSave", p, "Save", editor.SaveSymbol);
        }
        return editor;
    }

    static GameObject Tab(string name, Transform tabs, UnityAction show)
    {
        // name.Substring(6) removes the six letters "Button": "ButtonColors" becomes "Colors". A
        // name shorter than six characters would throw ArgumentOutOfRangeException.
        Button button = Btn(name, tabs, name.Substring(6), show);
        UIHighlightButton highlight = button.gameObject.AddComponent<UIHighlightButton>();
        // The highlight script gets the tabs container, which holds all the sibling tabs.
        highlight.ParentObject = tabs.gameObject;
        button.onClick.AddListener(highlight.OnClick);
        return button.gameObject;
    }

    static T ImagePicker<T>(Transform parent, GameObject card) where T : UIPanelImagePicker
    {
        T picker = Make("ImagePicker", parent).AddComponent<T>();
        picker.PanelCard = card;
        picker.ActiveColor = Color.black;
        Btn("ButtonCamera", picker.transform, "Take photo", picker.CameraClick);
        // Only the delete button is kept on the picker.
        picker.DeleteButton = Btn("ButtonDelete", picker.transform, "Delete", picker.DeleteClick).gameObject;
        return picker;
    }

    /// <summary>
    /// Colour tiles and the front/back buttons.
    /// </summary>
    static T Colors<T>(Transform parent, GameObject card, bool active) where T : UIPanelColors
    {
        // active is passed to Make, as in Recorder.
        T colors = Make("Colors", parent, active).AddComponent<T>();
        colors.PanelCard = card;
        colors.CardColorTile = ColorTile;
        // Two passes. For true the button is "ButtonFrontColor", labelled "Front", with
        // FrontColorButton true; for false it is "ButtonBackColor", labelled "Back", with
        // FrontColorButton false.
        foreach (bool front in new[] { true, false })
        {
            Button button = Btn(front ? "ButtonFrontColor" : "ButtonBackColor", colors.transform, front ? "Front" : "Back", null);
            UIColorTypeButton type = button.gameObject.AddComponent<UIColorTypeButton>();
            type.PanelColors = colors.gameObject;
            type.ThisButton = button;
            // The label is taken from child 0 of the button.
            type.ThisText = button.transform.GetChild(0).GetComponent<Text>();
            type.FrontColorButton = front;
            type.TextSelect = Grey;
            button.onClick.AddListener(type.OnClick);
        }
        // Content is created after both buttons, so it follows them in sibling order.
        colors.Content = Make("Content", colors.transform).transform;
        return colors;
    }

    static T Recorder<T>(Transform parent, GameObject card, bool active) where T : UIAudioRecorder
    {
        // The panel is always named "Sound". Record toggles recording, and red is its recording
        // colour.
        T recorder = Make("Sound", parent, active).AddComponent<T>();
        recorder.PanelCard = card;
        recorder.RecordingColor = Color.red;
        recorder.ActiveColor = Color.black;
        Btn("Record", recorder.transform, "Record", recorder.ToggleRecording);
        // Play and Delete carry UIPanelAudioPickerButton; Record does not.
        Btn("Play", recorder.transform, "Play", recorder.PlayRecorded).gameObject.AddComponent<UIPanelAudioPickerButton>();
        Btn("Delete", recorder.transform, "Delete", recorder.DeleteRecording).gameObject.AddComponent<UIPanelAudioPickerButton>();
        return recorder;
    }

    static UICategoriesPickerNewCardPanel CategoryPicker(Transform parent, GameObject categoryPick)
    {
        UICategoriesPickerNewCardPanel picker = Make("CategoriesPicker", parent).AddComponent<UICategoriesPickerNewCardPanel>();
        picker.CategorySelectButton = categoryPick;
        // The shared categoryPick prefab is the entry used for each category in this container.
        picker.CategoriesContainer = Make("Content", picker.transform).transform;
        CategoryPanels.Add(picker.gameObject);
        return picker;
    }

    /// <summary>
    /// A category in a list: its label, picture and selection mark; a click goes to T.OnClick.
    /// </summary>
    static GameObject CategoryItemPrefab<T>(string name) where T : UICategoryItem
    {
        Button button = Btn(name, Prefabs, "", null);
        T item = button.gameObject.AddComponent<T>();
        // The item's ImageContainer is whatever Layers returns for the button.
        item.ImageContainer = Layers(button.transform);
        // Each item gets a selection mark with UICategorySelectButton. The click goes to T.OnClick
        // through the UICategoryItem base type, with no reflection.
        Tick(button.transform).AddComponent<UICategorySelectButton>();
        button.onClick.AddListener(item.OnClick);
        return button.gameObject;
    }

    static T SymbolBasePrefab<T>(string name) where T : UISymbolBase
    {
        Button button = Btn(name, Prefabs, null, null);
        T symbol = button.gameObject.AddComponent<T>();
        symbol.TextObject = Label("Text", button.transform, "");
        // ImageObject is the Image on the object that Layers returns.
        symbol.ImageObject = Layers(button.transform).GetComponent<Image>();
        return symbol;
    }

    /// <summary>
    /// The selection mark: an image and its tick, which the select buttons show and hide.
    /// </summary>
    static GameObject Tick(Transform parent)
    {
        // The mark object is always named "Selected", with an Image and a "✓" label child.
        GameObject tick = Make("Selected", parent);
        tick.AddComponent<Image>();
        Label("Text", tick.transform, "✓");
        return tick;
    }

    static InputField Field(Transform parent)
    {
        // Always named "Input", with a Text child as its textComponent.
        InputField input = Make("Input", parent).AddComponent<InputField>();
        input.textComponent = Label("Text", input.transform, "");
        return input;
    }
}
