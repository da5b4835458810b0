/*
 * Admin menu buttons. My Sequences goes back through UIAdminManager, while Categories and Cards
 * resolve UIState on each click to show their panels.
 */
using UnityEngine;

public class UIButtonAdminMenu : MonoBehaviour
{
    private UIAdminManager _uiAdminManager;

    void Start()
    {
        _uiAdminManager = Injector.Resolve<UIAdminManager>();
    }

    void Update()
    {

    }

    public void ClickMySequences()
    {
        _uiAdminManager.Back();
    }

    public void ClickCategories()
    {
        UIState uiState = Injector.Resolve<UIState>();
        uiState.ShowPanelCategories();
    }

    public void ClickCards()
    {
        UIState uiState = Injector.Resolve<UIState>();
        uiState.ShowPanelManageCardMenu();
    }
}
