/*
 * Shows one category in an edit row: its drawn picture, an upper-cased name label and a matching
 * input field. It holds the Category that edits write into, and creates a blank custom one when
 * none is set.
 */
using System.Globalization;

using UnityEngine;
using UnityEngine.UI;


public class UICategoryEdit : MonoBehaviour
{
	public Transform ImageContainer;
	public Text Text;
	public GameObject Input;
	protected Category _category;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
	}

	public void Initialize()
	{
		
	}


	public void Initialize(Category category)
	{
		_category = category;

		Injector.Resolve<DrawingService>().DrawPrepared(category, ImageContainer, ImageContainer.gameObject);

		if (category.Name != null)
		{
			// A fixed en-US culture keeps the upper-casing the same on every device locale.
			Text.text = category.Name.ToUpper(new CultureInfo("en-US", false));
			Input.GetComponent<InputField>().text = Text.text;
		}
		else
		{
			Text.text = "";
			Input.GetComponent<InputField>().text = "";
		}
	}


	public void UpdateName()
	{
		var input = gameObject.GetComponentInChildren<InputField>();
		if (input == null)
		{
			return;
		}

		var category = GetCard();
		category.Name = input.text;
	}

	public Category GetCard(bool forceNew = false)
	{
		if (_category == null || forceNew)
		{
			// Id "-1" is the same placeholder that UIPanelCard.GetCard gives new cards.
			_category = new Category();

			_category.Id = "-1";
			_category.IsCustom = true;
		}

		return _category;
	}


	public void Clear()
	{
		if (_category == null)
		{
			return;
		}

		_category = GetCard(true);
		Initialize(_category);
	}
}
