/*
 * Button that asks UIAdminManager, resolved in Start, to open the panel for creating a category.
 */
using UnityEngine;

public class UIButtonAdminCreateCategory : MonoBehaviour 
{
    UIAdminManager _uiAdminManager;

    public void Start()
    {
        _uiAdminManager = Injector.Resolve<UIAdminManager>();
    }

    public void OnClick()
    {
        _uiAdminManager.OpenAdminCreateCategoryPanel();
    }
}
