/*
 * Drives the admin screen as a state machine over seven panel objects. Each Open method hides
 * every panel, shows one, records the matching ADMIN_STATE and then prepares that panel's
 * controller. The controllers are resolved through Injector in Start, so the Open methods rely on
 * Start having run, and Start ends by showing the default panel. Back maps the current state to
 * its parent screen; from the default state it asks UIManager to close the admin view. The manager
 * binds itself in Awake so that other components can resolve it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAdminManager : MonoBehaviour
{
    public GameObject DefaultPanel;
    public GameObject CreateSymbolPanel;
    public GameObject CreateCategoryPanel;
    public GameObject CategoriesPanel;
    public GameObject CategoryPanel;
    public GameObject EditCategoryPanel;
    public GameObject EditSymbolPanel;
    
    /// <summary>
    /// The current screen. Each Open method sets it, and Back reads it to choose where to return.
    /// </summary>
    private ADMIN_STATE _state;
    private UIManager _uiManager;
    private UIPanelAdminCreateSymbol _uiPanelAdminCreateSymbol;
    private UIPanelAdminCreateCategory _uiPanelAdminCreateCategory;
    private UIPanelAdminCategories _uiPanelAdminCategories;
    private UIPanelAdminCategory _uiPanelAdminCategory;
    private UIPanelAdminEditCategory _uiPanelAdminEditCategory;
    private UIPanelAdminEditSymbol _uiPanelAdminEditSymbol;
 
    private void Awake()
    {
        // Binding in Awake, before any Start runs, lets other components resolve this manager from
        // their own Start.
        Injector.Bind<UIAdminManager>(this);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Resolving in Start rather than Awake means the other components' Awake, where bindings
        // like this class's own are made, has already run.
        this._uiManager = Injector.Resolve<UIManager>();
        this._uiPanelAdminCreateSymbol = Injector.Resolve<UIPanelAdminCreateSymbol>();
        this._uiPanelAdminCreateCategory = Injector.Resolve<UIPanelAdminCreateCategory>();
        this._uiPanelAdminCategories = Injector.Resolve<UIPanelAdminCategories>();
        this._uiPanelAdminCategory = Injector.Resolve<UIPanelAdminCategory>();
        this._uiPanelAdminEditCategory = Injector.Resolve<UIPanelAdminEditCategory>();
        this._uiPanelAdminEditSymbol = Injector.Resolve<UIPanelAdminEditSymbol>();
        
        this.OpenAdminPanel();
    }

    public void Back()
    {
        // The create screens and the category list return to the default panel, and a single
        // category returns to the list. Both edit screens return to the category panel, which is
        // refreshed rather than reopened with a category.
        switch (this._state)
        {
            case ADMIN_STATE.DEFAULT:
                this._uiManager.CloseAdmin();
                break;

            case ADMIN_STATE.CREATE_SYMBOL:
                this.OpenAdminPanel();
                break;

            case ADMIN_STATE.CREATE_CATEGORY:
                this.OpenAdminPanel();
                break;

            case ADMIN_STATE.CATEGORIES:
                this.OpenAdminPanel();
                break;

            case ADMIN_STATE.CATEGORY:
                this.OpenAdminCategoriesPanel();
                break;

            case ADMIN_STATE.EDIT_CATEGORY:
                this.OpenAdminCategoryPanel();
                break;

            case ADMIN_STATE.EDIT_SYMBOL:
                this.OpenAdminCategoryPanel();
                break;
        }
    }

    public void OpenAdminPanel()
    {
        // Hiding everything first keeps exactly one panel visible at a time.
        this.CloseAllPanels();
        this.DefaultPanel.SetActive(true);
        this._state = ADMIN_STATE.DEFAULT;
    }

    public void OpenAdminCreateSymbolPanel()
    {
        this.CloseAllPanels();
        this.CreateSymbolPanel.SetActive(true);
        this._state = ADMIN_STATE.CREATE_SYMBOL;
        this._uiPanelAdminCreateSymbol.Reset();
    }

    public void OpenAdminCreateCategoryPanel()
    {
        this.CloseAllPanels();
        this.CreateCategoryPanel.SetActive(true);
        this._state = ADMIN_STATE.CREATE_CATEGORY;
        this._uiPanelAdminCreateCategory.Reset();
    }
    
    public void OpenAdminCategoriesPanel()
    {
        this.CloseAllPanels();
        this.CategoriesPanel.SetActive(true);
        this._state = ADMIN_STATE.CATEGORIES;
        this._uiPanelAdminCategories.Refresh();
    }
    
    public void OpenAdminCategoryPanel(Category category = null)
    {
        this.CloseAllPanels();
        this.CategoryPanel.SetActive(true);
        this._state = ADMIN_STATE.CATEGORY;

        // With no category, as when Back comes from an edit screen, the panel is refreshed; with a
        // category, that category is opened.
        if (category == null)
        {
            this._uiPanelAdminCategory.Refresh();
        }
        else 
        {
            this._uiPanelAdminCategory.OpenCategory(category);
        }
    }

    public void OpenAdminEditCategoryPanel(Category category)
    {
        this.CloseAllPanels();
        this.EditCategoryPanel.SetActive(true);
        this._state = ADMIN_STATE.EDIT_CATEGORY;
        this._uiPanelAdminEditCategory.OpenCategory(category);
    }

    public void OpenAdminEditSymbolPanel(Symbol symbol)
    {
        this.CloseAllPanels();
        this.EditSymbolPanel.SetActive(true);
        this._state = ADMIN_STATE.EDIT_SYMBOL;
        this._uiPanelAdminEditSymbol.OpenSymbol(symbol);
    }
    
    /// <summary>
    /// Every panel field is dereferenced here, so each must be assigned or this throws.
    /// </summary>
    private void CloseAllPanels()
    {
        this.DefaultPanel.SetActive(false);
        this.CreateSymbolPanel.SetActive(false);
        this.CreateCategoryPanel.SetActive(false);
        this.CategoriesPanel.SetActive(false);
        this.CategoryPanel.SetActive(false);
        this.EditCategoryPanel.SetActive(false);
        this.EditSymbolPanel.SetActive(false);
    }
}
