/// <summary>
/// Spinner button whose click calls Login on the login panel.
/// </summary>
public class UIButtonAdminLogin : UIButtonAdminSpin
{
    public void OnClick()
    {
        Injector.Resolve<UIPanelAdminLogin>().Login();
    }
}
