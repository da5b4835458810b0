/*
 * Keeps a static admin flag with a list of IRefreshable objects, and switches which one of twenty
 * UI panels is visible. Awake builds the panel list from the inspector-assigned fields and binds
 * this instance with Injector, so the Show methods work only after Awake has run. Each Show method
 * passes a name to _showGameObject, which matches it against the GameObject names rather than the
 * field names. SetAdmin stores the flag and then refreshes every registered refreshable.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIState : MonoBehaviour {
    //管理者か否か
    private static bool isAdmin = false;

    //リフレッシャブル
    private static List<IRefreshable> _refreshableAdmins = new List<IRefreshable>();
    /// <summary>
    /// Nothing is ever removed and duplicates are kept, so an object registered twice is refreshed
    /// twice per RefreshAdmin call; the static list also outlives any single UIState instance.
    /// </summary>
    public static void RegisterAdminRefresh(IRefreshable refreshable) {
        _refreshableAdmins.Add(refreshable);
    }
    public static void RefreshAdmin() {
        // Refreshables are handled in registration order, each getting SetNeedRefresh before
        // RefreshContent.
        foreach(var refreshable in _refreshableAdmins) {
            refreshable.SetNeedRefresh();
            refreshable.RefreshContent();
        }
    }

    //状態管理
    public GameObject PanelMain;
    public GameObject PanelEditMain;
    public GameObject PanelSequenceList;
    public GameObject PanelNewTask;
    public GameObject PanelEditTask;
    public GameObject PanelTaskList;
    public GameObject PanelMyTaskList;
    public GameObject PanelManageCardMenu;
    public GameObject PanelCategories;
    public GameObject PanelCategoryNew;
    public GameObject PanelCategoryEdit;
    public GameObject PanelNewCard;
    public GameObject PanelEditCard;
    public GameObject PanelSelectCards;
    public GameObject PanelSymbols;
    public GameObject PanelSymbolNew;
    public GameObject PanelSymbolEdit;
    public GameObject PanelSettings;
    public GameObject PanelPrintManage;
    public GameObject PanelPrintShowSelected;
    /// <summary>
    /// Its order only decides the order in which _showGameObject visits the panels.
    /// </summary>
    private List<GameObject> stateList;
    
    private void Awake() {
        // Every panel field must be assigned, because _showGameObject calls GetComponent on each
        // entry.
        stateList = new List<GameObject> {
            PanelMain,
            PanelEditMain,
            PanelSequenceList,
            PanelNewTask,
            PanelEditTask,
            PanelTaskList,
            PanelMyTaskList,
            PanelManageCardMenu,
            PanelCategories,
            PanelCategoryNew,
            PanelCategoryEdit,
            PanelNewCard,
            PanelEditCard,
            PanelSelectCards,
            PanelSymbols,
            PanelSymbolNew,
            PanelSymbolEdit,
            PanelSettings,
            PanelPrintManage,
            PanelPrintShowSelected
        };

        Injector.Bind<UIState>(this);
    }

    private void Start() {
    }

    private void Update() {
    }

    public static bool IsAdmin() {
        return isAdmin;
    }

    /// <summary>
    /// The refresh runs on every call, even when the value does not change.
    /// </summary>
    public static void SetAdmin(bool isAdmin) {
        UIState.isAdmin = isAdmin;

        RefreshAdmin();
    }

    public void ShowMainPanel() {
        _showGameObject("PanelMain");
    }

    public void ShowPanelEditMain() {
        _showGameObject("PanelEditMain");
    }

    public void ShowPanelSequenceList() {
        _showGameObject("PanelSequenceList");
    }

    public void ShowPanelNewTask() {
        _showGameObject("PanelNewTask");
    }
    public void ShowPanelEditTask() {
        _showGameObject("PanelEditTask");
    }

	public void ShowPanelTaskList() {
        _showGameObject("PanelTaskList");
    }

    public void ShowPanelMyTaskList() {
        _showGameObject("PanelMyTaskList");
    }

	public void ShowPanelManageCardMenu() {
        _showGameObject("PanelManageCardMenu");
    }

    public void ShowPanelCategories() {
        _showGameObject("PanelCategories");
    }

    public void ShowPanelCategoryNew() {
        _showGameObject("PanelCategoryNew");
    }

    public void ShowPanelCategoryEdit() {
        _showGameObject("PanelCategoryEdit");
    }

	public void ShowPanelNewCard() {
        _showGameObject("PanelNewCard");
    }

    public void ShowPanelEditCard() {
        _showGameObject("PanelEditCard");
    }

    public void ShowPanelSelectCards() {
        _showGameObject("PanelSelectCards");
    }

    public void ShowPanelSymbols() {
        _showGameObject("PanelSymbols");
    }

    public void ShowPanelSymbolNew() {
        _showGameObject("PanelSymbolNew");
    }

    public void ShowPanelSymbolEdit() {
        _showGameObject("PanelSymbolEdit");
    }

    public void ShowPanelSettings() {
        _showGameObject("PanelSettings");
    }

    public void ShowPanelPrintManage() {
        _showGameObject("PanelPrintManage");
    }

    public void ShowPanelPrintShowSelected() {
        _showGameObject("PanelPrintShowSelected");
    }

    /// <summary>
    /// For example, "PanelSettings" activates the panel with that name and deactivates the other
    /// nineteen. A name that matches nothing deactivates all twenty and logs a warning, leaving no
    /// panel shown.
    /// </summary>
    private void _showGameObject(string objectName) {
        var isFound = false;

        foreach(var item in stateList) {
            // Each panel must carry a UITopPanel, since visibility is set through it rather than
            // on the GameObject directly.
            var top = item.GetComponent<UITopPanel>();

            // The match is exact and case-sensitive, and if two panels share a name, both are
            // activated.
            if(item.name == objectName) {
                top.SetActive(true);
                isFound = true;
            } else {
                top.SetActive(false);
            }
        }

        if(!isFound) {
            Debug.LogWarning("UIState cannot find:" + objectName);
        }
    }
}
