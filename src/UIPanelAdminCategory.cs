/*
 * Shows one category in the admin screens: its picture, its name and an admin button for each of
 * its symbols, and lets the category be removed. OpenCategory resolves the services and fills the
 * panel on every call, so Refresh and RemoveCategory depend on it having run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAdminCategory : MonoBehaviour
{
    private DrawingService _drawingService;

    private Category _category;

    private UIAdminManager _uiAdminManager;

    private App _app;

    public GameObject ButtonAdminSymbolPrefab;

    public Transform ContentGO;

    public Transform ImageContainer;

    public Text Text;

    public UIButtonAdminEditCategory UiButtonAdminEditCategory;

    public UIButtonAdminRemoveCategory UiButtonAdminRemoveCategory;

    private Queue<GameObject> _symbols = new Queue<GameObject>();

    private void Awake()
    {
        Injector.Bind<UIPanelAdminCategory>(this);
    }

    public void OpenCategory(Category category)
    {
        _category = category;
        _uiAdminManager = Injector.Resolve<UIAdminManager>();
        _app = Injector.Resolve<App>();

        UiButtonAdminEditCategory.Initialize(_category);
        UiButtonAdminRemoveCategory.Initialize();

        _drawingService = Injector.Resolve<DrawingService>();
        _drawingService.Draw(_category, ImageContainer);

        Text.text = _category.Name;

        // Buttons from the previous opening are destroyed before new ones are built, so reopening
        // or refreshing does not stack duplicates.
        while (_symbols.Count > 0)
        {
            Destroy(_symbols.Dequeue());
        }

        foreach (Symbol symbol in _category.GetSymbols())
        {
            GameObject symbolGo = Instantiate(
                ButtonAdminSymbolPrefab, 
                Vector3.zero, 
                Quaternion.identity, 
                ContentGO
            );

            var uiAdminSymbol = symbolGo.GetComponent<UIButtonAdminSymbol>();
            uiAdminSymbol.Initialize(symbol);

            _symbols.Enqueue(symbolGo);
        }
    }

    public void RemoveCategory()
    {
        // The removal is written to the user configuration file and the category list is redrawn
        // before the main admin panel opens.
        _app.RemoveCategory(_category);
        Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFile();
        Injector.Resolve<UIGlobal>().RefreshCategories();
        _uiAdminManager.OpenAdminPanel();
    }

    public void Refresh()
    {
        OpenCategory(_category);
    }

    public Category GetCategory()
    {
        return _category;
    }
}
