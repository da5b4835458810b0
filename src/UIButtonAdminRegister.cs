/// <summary>
/// Spinner button whose click calls Register on the registration panel.
/// </summary>
public class UIButtonAdminRegister : UIButtonAdminSpin
{
    public void OnClick()
    {
        Injector.Resolve<UIPanelAdminRegister>().Register();
    }
}
