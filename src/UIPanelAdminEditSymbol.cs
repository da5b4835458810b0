/*
 * Edits a card's name, colours and category, and can remove the card from its category. OpenSymbol
 * clears the preview, takes the category from the open UIPanelAdminCategory and wires the pickers
 * to redraw. Changes of category and removals are saved to the user configuration at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAdminEditSymbol : MonoBehaviour
{
    private Symbol _symbol;
    private Category _category;

    public UIInputSymbolName UIInputSymbolName;
    
    public Transform ImageContainer;

    public UILayerColorPicker UILayerColorPicker1;
    public UILayerColorPicker UILayerColorPicker2;

    public UIButtonAdminSelectCategory UIButtonAdminSelectCategory;
    public UIButtonAdminRemoveSymbol UIButtonAdminRemoveSymbol;

    private void Awake()
    {
        Injector.Bind<UIPanelAdminEditSymbol>(this);
    }

    public void OpenSymbol(Symbol symbol)
    {
        // Clears the previous card's preview objects before the new card is drawn.
        foreach (Transform child in ImageContainer.transform)
        {
            Destroy(child.gameObject);
        }

        _symbol = symbol;
        // The category comes from the category panel and not from the symbol's CategoryId, so that
        // panel must have been opened first.
        _category = Injector.Resolve<UIPanelAdminCategory>().GetCategory();

        UIButtonAdminSelectCategory.Initialize(_category, ChangeCategory);
        UIButtonAdminRemoveSymbol.Initialize();
        
        UIInputSymbolName.Initialize(symbol);
        UILayerColorPicker1.Initialize(symbol, Draw);
        UILayerColorPicker2.Initialize(symbol, Draw);
        Draw();
    }

    private void Draw()
    {
        Injector.Resolve<DrawingService>().Draw(_symbol, ImageContainer);
    }

    /// <summary>
    /// Takes the card out of the category it was opened from and adds it to the new one, which the
    /// screen then works on.
    /// </summary>
    private void ChangeCategory(Category newCategory)
    {
        _category.RemoveSymbol(_symbol);
        _symbol.CategoryId = newCategory.Id;
        newCategory.AddSymbol(_symbol);
        _category = newCategory;

        Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFile();
        Injector.Resolve<UIGlobal>().RefreshCards();
    }

    public void RemoveSymbol()
    {
        // Only the category's list changes here; the screen then goes back one step.
        _category.RemoveSymbol(_symbol);

        Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFile();
        Injector.Resolve<UIGlobal>().RefreshCards();
        
        Injector.Resolve<UIAdminManager>().Back();
    }
}
