/*
 * Button that forwards a click to TakePhoto on the create-category panel, which it resolves in
 * Start.
 */
using UnityEngine;

public class UIButtonAdminTakeCategoryPhoto : MonoBehaviour
{
    UIPanelAdminCreateCategory _uiPanelAdminCreateCategory;

    void Start()
    {
        _uiPanelAdminCreateCategory = Injector.Resolve<UIPanelAdminCreateCategory>();
    }

    public void OnClick()
    {
        _uiPanelAdminCreateCategory.TakePhoto();
    }
}
