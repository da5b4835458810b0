/*
 * Category tab button that shows the upper-cased name and the image. A click clears the other
 * tabs' highlight, opens the category in the symbols panel, highlights this tab and plays the
 * category sound.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class UICategoryButton : MonoBehaviour
{
	public Transform ImageContainer;
    public Text Text;
	public Color ButtonNormal;
	public Color ButtonSelect;
	public Color TextNormal;
	public Color TextSelect;

	private Button _button;
	private DrawingService _drawingService;

	private UIPanelCategories _uiPanelCategories;
	private UIPanelSymbols _uiPanelSymbols;
	private Category _category;

	public void Initialize(Category category, UIPanelCategories uiPanelCategories, UIPanelSymbols uiPanelSymbols)
	{
		_drawingService = Injector.Resolve<DrawingService>();
		_uiPanelCategories = uiPanelCategories;
		_uiPanelSymbols = uiPanelSymbols;
		this._category = category;
		
		// A fixed en-US culture keeps upper-casing the same whatever the device language is.
		Text.text = category.Name.ToUpper(new CultureInfo("en-US", false));
			
		_button = GetComponent<Button>();

        _drawingService.DrawPrepared(_category, ImageContainer, ImageContainer.gameObject);
	}

	public void Update()
	{
		
	}

	public void OnClick()
	{
		// The reset runs before Select so this button is the only one left highlighted.
		_uiPanelCategories.ResetSelection();
		_uiPanelSymbols.OpenCategory(_category);
		Select();
		AudioUtil.PlayCategoryAudioClip(_category.Sound_SK, this);
	}

	public void Select()
	{
		// ColorBlock is a struct, so the change takes effect only once it is assigned back to the
		// button.
		ColorBlock colors = _button.colors;
		colors.normalColor = ButtonSelect;
		_button.colors = colors;
		Text.color = TextSelect;
	}

	public void ResetSelection()
	{
		ColorBlock colors = _button.colors;
		colors.normalColor = ButtonNormal;
		_button.colors = colors;
		Text.color = TextNormal;
	}
}
