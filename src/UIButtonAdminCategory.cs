/*
 * Shows a category's name in upper case and draws its image into ImageContainer; a click opens
 * that category's admin panel.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class UIButtonAdminCategory : MonoBehaviour
{
    public Transform ImageContainer;
    public Text Text;

    DrawingService _drawingService;
    UIAdminManager _uiAdminManager;
    Category _category;

    public void Initialize(Category category)
    {
        _drawingService = Injector.Resolve<DrawingService>();
        _uiAdminManager = Injector.Resolve<UIAdminManager>();

        _category = category;
        // A fixed en-US culture keeps the upper-casing the same whatever the device locale is.
        Text.text = category.Name.ToUpper(new CultureInfo("en-US", false));
        _drawingService.Draw(_category, ImageContainer);
    }

    public void OnClick()
    {
        _uiAdminManager.OpenAdminCategoryPanel(_category);
    }
}
