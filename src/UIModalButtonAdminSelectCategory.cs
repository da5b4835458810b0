/*
 * One category button in the admin select modal. It shows the category's name and image and, when
 * clicked, reports its category to the modal resolved from the Injector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIModalButtonAdminSelectCategory : MonoBehaviour
{
	public Transform ImageContainer;
    public Text Text;
	private DrawingService _drawingService;
	private UIModalAdminSelectCategory _uiModalAdminSelectCategory;
	private Category _category;
	
	public void Initialize(Category category)
	{
		_drawingService = Injector.Resolve<DrawingService>();
		_uiModalAdminSelectCategory = Injector.Resolve<UIModalAdminSelectCategory>();
		this._category = category;
		
		Text.text = category.Name;
		
		_drawingService.Draw(_category, ImageContainer);
	}

	public void OnClick()
	{
		_uiModalAdminSelectCategory.SelectCategory(_category);
	}
}
