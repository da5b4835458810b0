/// <summary>
/// Spinner button whose click asks the sync panel to Load.
/// </summary>
public class UIButtonAdminLoadConfig : UIButtonAdminSpin
{
    public void OnClick()
    {
        Injector.Resolve<UIPanelAdminSync>().Load();
    }
}   
