/// <summary>
/// Spinner button whose click asks the sync panel to Save.
/// </summary>
public class UIButtonAdminSaveConfig : UIButtonAdminSpin
{
    public void OnClick()
    {
        Injector.Resolve<UIPanelAdminSync>().Save();
    }
}
