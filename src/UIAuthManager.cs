/*
 * Switches the authentication screen between five panels and records the one shown in _state. Each
 * Open method first deactivates all panels and then activates its own, so afterwards only that
 * panel is active. Back returns any sub-panel to the default panel and, from the default panel,
 * asks UIManager to close authentication. The manager binds itself in Awake, then resolves its
 * dependencies in Start and shows the default panel.
 */
using UnityEngine;

public class UIAuthManager : MonoBehaviour
{
    public GameObject DefaultPanel;
    public GameObject LanguagesPanel;
    public GameObject RegisterPanel;
    public GameObject LoginPanel;
    public GameObject SyncPanel;
    /// <summary>
    /// Tells Back which panel is shown; only the Open methods set it.
    /// </summary>
    AUTH_STATE _state;

    // dependencies
    UIManager _uiManager;
    UIPanelAdminLanguages _uiPanelAdminLanguages;
    UIPanelAdminRegister _uiPanelAdminRegister;
    UIPanelAdminLogin _uiPanelAdminLogin;
    UIPanelAdminSync _uiPanelAdminSync;

    void Awake()
    {
        // Binding in Awake runs before any Start, so buttons that resolve UIAuthManager in their
        // Start find it.
        Injector.Bind(this);
    }

    void Start()
    {
        _uiManager = Injector.Resolve<UIManager>();
        _uiPanelAdminLanguages = Injector.Resolve<UIPanelAdminLanguages>();
        _uiPanelAdminRegister = Injector.Resolve<UIPanelAdminRegister>();
        _uiPanelAdminLogin = Injector.Resolve<UIPanelAdminLogin>();
        _uiPanelAdminSync = Injector.Resolve<UIPanelAdminSync>();

        OpenAuthPanel();
    }

    public void Back()
    {
        switch (_state)
        {
            case AUTH_STATE.DEFAULT:
                _uiManager.CloseAuth();
                break;

            case AUTH_STATE.LANGUAGES:
                OpenAuthPanel();
                break;

            case AUTH_STATE.REGISTER:
                OpenAuthPanel();
                break;

            case AUTH_STATE.LOGIN:
                OpenAuthPanel();
                break;

            case AUTH_STATE.SYNC:
                OpenAuthPanel();
                break;
        }
    }

    public void OpenAuthPanel()
    {
        CloseAllPanels();
        DefaultPanel.SetActive(true);
        _state = AUTH_STATE.DEFAULT;
    }

    public void OpenAuthLanguagesPanel()
    {
        CloseAllPanels();
        LanguagesPanel.SetActive(true);
        _state = AUTH_STATE.LANGUAGES;
        // The languages panel is the only one refreshed on opening; this happens each time it is
        // shown.
        _uiPanelAdminLanguages.Refresh();
    }

    public void OpenAuthRegisterPanel()
    {
        CloseAllPanels();
        RegisterPanel.SetActive(true);
        _state = AUTH_STATE.REGISTER;
    }

    public void OpenAuthLoginPanel()
    {
        CloseAllPanels();
        LoginPanel.SetActive(true);
        _state = AUTH_STATE.LOGIN;
    }

    public void OpenAuthSyncPanel()
    {
        CloseAllPanels();
        SyncPanel.SetActive(true);
        _state = AUTH_STATE.SYNC;
    }

    void CloseAllPanels()
    {
        DefaultPanel.SetActive(false);
        LanguagesPanel.SetActive(false);
        RegisterPanel.SetActive(false);
        LoginPanel.SetActive(false);
        SyncPanel.SetActive(false);
    }
}
