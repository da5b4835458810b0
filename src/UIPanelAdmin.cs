/*
 * Admin panel that shows the registration and login buttons while no user is logged in, and the
 * sync and logout buttons once one is.
 */
using UnityEngine;

public class UIPanelAdmin : MonoBehaviour
{
    public UIButtonAdminOpenRegistration UIButtonAdminOpenRegistration;
    public UIButtonAdminOpenLogin UIButtonAdminOpenLogin;
    public UIButtonAdminOpenSync UIButtonAdminOpenSync;
    public UIButtonAdminLogout UIButtonAdminLogout;
    private UserService _userService;

    void Awake()
    {
        Injector.Bind(this);
    }

    void Start()
    {
        // The service is resolved before the first Refresh, which needs it; Unity runs Start
        // before the first Update.
        _userService = Injector.Resolve<UserService>();
        Refresh();
    }

    void Update()
    {
        // Refreshing every frame keeps the buttons in step with the login state without any event.
        Refresh();
    }

    private void Refresh()
    {
        bool loggedIn = _userService.IsUserLoggedIn();
        UIButtonAdminOpenRegistration.gameObject.SetActive(!loggedIn);
        UIButtonAdminOpenLogin.gameObject.SetActive(!loggedIn);
        UIButtonAdminOpenSync.gameObject.SetActive(loggedIn);
        UIButtonAdminLogout.gameObject.SetActive(loggedIn);
    }
}
