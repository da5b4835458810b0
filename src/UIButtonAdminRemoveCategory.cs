/*
 * Forwards a click to RemoveCategory on the category admin panel. That panel is resolved only in
 * Initialize, which must run first.
 */
using UnityEngine;

public class UIButtonAdminRemoveCategory : MonoBehaviour 
{
    UIPanelAdminCategory _uiPanelAdminCategory;

    public void Initialize()
    {
        _uiPanelAdminCategory = Injector.Resolve<UIPanelAdminCategory>();
    }

    public void OnClick()
    {
        _uiPanelAdminCategory.RemoveCategory();
    }
}
