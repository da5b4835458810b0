/*
 * Button that forwards a click to SaveCategory on the create-category panel, which it resolves in
 * Start.
 */
using UnityEngine;

public class UIButtonAdminSaveCategory : MonoBehaviour
{
    UIPanelAdminCreateCategory _uiPanelAdminCreateCategory;

    private void Start()
    {
        _uiPanelAdminCreateCategory = Injector.Resolve<UIPanelAdminCreateCategory>();
    }

    public void OnClick()
    {
        _uiPanelAdminCreateCategory.SaveCategory();
    }
}
