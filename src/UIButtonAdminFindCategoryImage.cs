/*
 * Button that forwards a click to PickImage on the create-category panel, which it resolves in
 * Start.
 */
using UnityEngine;

public class UIButtonAdminFindCategoryImage : MonoBehaviour 
{
    UIPanelAdminCreateCategory _uiPanelAdminCreateCategory;

    void Start()
    {
        _uiPanelAdminCreateCategory = Injector.Resolve<UIPanelAdminCreateCategory>();
    }

    public void OnClick()
    {
        _uiPanelAdminCreateCategory.PickImage();
    }
}
