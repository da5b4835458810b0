using UnityEngine;
using UnityEngine.UI;

/*
 * Panel for editing a single category
 */
public class UIPanelCategory : UIPanelCard
{
	public GameObject CategoryCardObject;
	protected UICategoryEdit _uiCategoryEdit;

	public void Awake()
	{
		_uiCategoryEdit = CategoryCardObject.GetComponent<UICategoryEdit>();
	}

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

	public override void Initialize(string categoryId)
	{
		var category = Injector.Resolve<App>().GetCategoryById(categoryId);
		// Component is fetched again because Initialize may run before this object's Awake.
		_uiCategoryEdit = CategoryCardObject.GetComponent<UICategoryEdit>();
		_uiCategoryEdit.Initialize(category);
	}

	public override void Refresh(IDrawable category)
	{
		_uiCategoryEdit = CategoryCardObject.GetComponent<UICategoryEdit>();
		_uiCategoryEdit.Initialize((Category) category);
	}

	/// <summary>
	/// Creates a new "-1" category when none has been initialized.
	/// </summary>
	public Category GetCard()
	{
		return _uiCategoryEdit.GetCard();
	}
}
