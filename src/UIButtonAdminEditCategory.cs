/*
 * Holds the category passed to Initialize and, on click, opens its edit panel through
 * UIAdminManager. Initialize must run before any click.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonAdminEditCategory : MonoBehaviour 
{
    UIAdminManager _uiAdminManager;
    Category _category;

    public void Initialize(Category category)
    {
        _category = category;
        _uiAdminManager = Injector.Resolve<UIAdminManager>();
    }

    public void OnClick()
    {
        _uiAdminManager.OpenAdminEditCategoryPanel(_category);
    }
}
