/*
 * A panel for creating or editing a symbol. The UISymbolEdit holds the working Symbol, the
 * categories picker holds the categories it belongs to, and the inherited picker panels switch
 * like tabs. AddSymbol registers a new symbol with App, links its categories, writes its photo to
 * a custom picture file, saves the config and refreshes the global UI. SaveSymbol does the same
 * for an existing symbol after detaching it from every category. Initialize loads a symbol into
 * every picker and asks UIState to show the edit panel, and Clear resets them to a blank card on
 * the image tab.
 */
using UnityEngine;
using UnityEngine.UI;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

public class UIPanelSymbolNew : UIPanelCardNew2
{
    public GameObject PanelCategoriesPicker;
    public GameObject SymbolEdit;
    public GameObject ImagePickerButton;
    
    // Start is called before the first frame update
    void Start()
    {
        this.SymbolEdit.GetComponent<UISymbolEdit>().Initialize();
    }
    
    // Update is called once per frame
    void Update()
    {   
    }
    
    public void Initialize(Symbol symbol)
    {
        this.RefreshSymbol(symbol);
        this.PanelCategoriesPicker.GetComponent<UICategoriesPickerNewCardPanel>().Initialize(symbol);
        this.PanelAudioPicker.GetComponent<UIAudioRecorderSymbol>().Initialize();
        UIState uiState = Injector.Resolve<UIState>();
        uiState.ShowPanelSymbolEdit();
    }

    public void RefreshSymbol(Symbol symbol)
    {
        this.SymbolEdit.GetComponent<UISymbolEdit>().Initialize(symbol);
    }

    public void AddSymbol()
    {
        Symbol symbol = this.SymbolEdit.GetComponent<UISymbolEdit>().GetCard();

        App app = Injector.Resolve<App>();
        app.AddSymbol(symbol);
        // This runs after app.AddSymbol and uses symbol.Id as it stands at that point. Both sound
        // fields receive the value that FollowId returns.
        symbol.Sound = symbol.Sound_SK = UIAudioRecorder.FollowId(symbol.Sound_SK, symbol.Id, UIAudioRecorder.GetCustomAudioPath);

        foreach (Category category in this.PanelCategoriesPicker.GetComponent<UICategoriesPickerNewCardPanel>().GetSelectedCategories())
        {
            category.AddSymbol(symbol);
        }

        Texture2D tImage = symbol.GetTexture();

        if (tImage != null)
        {
            // The picture name is "s" plus the id, used for both layers; for example, id 42 gives
            // s42.
            symbol.Image1 = "s" + symbol.Id;
            symbol.Image2 = symbol.Image1;

            string filePath = DrawingService.GetCustomPicturePath(symbol.Image1, true);
            SaveTextureToFile(tImage, filePath);
        }

        // The config is saved only after the category links and picture names are set, so both are
        // stored with it.
        app.SaveConfig();
        UIGlobal uiGlobal = Injector.Resolve<UIGlobal>();
        uiGlobal.RefreshCategories();
        uiGlobal.RefreshCards();
    }

    public void SaveSymbol()
    {
        Symbol symbol = this.SymbolEdit.GetComponent<UISymbolEdit>().GetCard();
        App app = Injector.Resolve<App>();
        app.UpdateSymbol(symbol, false);
        // Removing the symbol from every category before re-adding the selected ones makes any
        // deselected category drop it.
        app.RemoveSymbolFromCategories(symbol);

        foreach (Category category in this.PanelCategoriesPicker.GetComponent<UICategoriesPickerNewCardPanel>().GetSelectedCategories())
        {
            category.AddSymbol(symbol);
        }

        app.UpdateSymbolInCategories(symbol);
        // A custom card's new photo is stored where its picture is read, as AddSymbol does.
        if (symbol.IsCustom && symbol.GetTexture() != null)
        {
            symbol.Image1 = symbol.Image2 = "s" + symbol.Id;
            SaveTextureToFile(symbol.GetTexture(), DrawingService.GetCustomPicturePath(symbol.Image1, true));
        }
        app.SaveConfig();
        UIGlobal uiGlobal = Injector.Resolve<UIGlobal>();
        uiGlobal.RefreshCategories();
        uiGlobal.RefreshCards();
    }

    public void Clear()
    {
        UISymbolEdit uiSymbolEdit = this.SymbolEdit.GetComponent<UISymbolEdit>();
        uiSymbolEdit.Clear();
        uiSymbolEdit.Initialize();
        this.PanelCategoriesPicker.GetComponent<UICategoriesPickerNewCardPanel>().ClearSelected();
        this.PanelAudioPicker.GetComponent<UIAudioRecorderSymbol>().Initialize();
        this.ShowImagePickerContent();
        this.ImagePickerButton.GetComponent<UIHighlightButton>().OnClick();
    }

    /// <summary>
    /// Each tab override hides the categories panel before the base shows its own content.
    /// ShowCategoriesPickerContent does the reverse.
    /// </summary>
    override public void ShowImagePickerContent()
    {
        this.PanelCategoriesPicker.SetActive(false);
        base.ShowImagePickerContent();
    }

    override public void ShowColorPickerContent()
    {
        this.PanelCategoriesPicker.SetActive(false);
        base.ShowColorPickerContent();
    }

    override public void ShowAudioPickerContent()
    {
        this.PanelCategoriesPicker.SetActive(false);
        base.ShowAudioPickerContent();
    }

    virtual public void ShowCategoriesPickerContent()
    {
        this.PanelImagePicker.SetActive(false);
        this.PanelColorPicker.SetActive(false);
        this.PanelAudioPicker.SetActive(false);
        this.PanelCategoriesPicker.SetActive(true);
    }

    public void SetSelectedCategory(string categoryId)
    {
        // UISymbolAdd calls this so that the category a symbol is added from starts out selected.
        this.PanelCategoriesPicker.GetComponent<UICategoriesPickerNewCardPanel>().SetSelectedCategory(categoryId);
    }
}
