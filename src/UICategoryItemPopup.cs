/*
 * Category item whose click opens an action popup instead of toggling. The popup's actions toggle
 * the category, edit it, or remove it from the App and save the configuration.
 */
using UnityEngine;

public class UICategoryItemPopup : UICategoryItem
{

	public GameObject Popup;
	protected IRefreshable _refreshCategoryList;
	
	void Start()
	{
		
	}

	void Update()
	{
		
	}

	public override void OnClick()
	{
		TogglePopup();
	}

    public void SetCurrentRefreshCategoryList(IRefreshable refreshCategoryList)
    {
        _refreshCategoryList = refreshCategoryList;
    }

	public void TogglePopup()
	{
		if (Popup.activeSelf)
		{
			Popup.SetActive(false);
		} else
		{
			Popup.SetActive(true);
		}
	}

	public void ToggleCategoryActive()
	{
		_category.SetSelected(!_category.IsSelected(), false);
		gameObject.GetComponentInChildren<UICategorySelectButton>().Initialize(_category.IsSelected());
		_persistCategory();
		Injector.Resolve<UIGlobal>().RefreshCategories();
	}

    public void RemoveCategory()
    {
		App app = Injector.Resolve<App>();
		app.RemoveCategoryById(_category.Id);
		Injector.Resolve<UIGlobal>().RefreshCategories();
        // The owning list rebuilds here only if the refresh above marked it as needing one. Items
        // whose list was never set skip this step.
        if (_refreshCategoryList != null) {
            _refreshCategoryList.RefreshContent();
        }
		app.SaveConfig();
    }

	public void EditCategory()
	{
		Injector.Resolve<UIPanelManageCategory>().EditCategory(_category.Id);
	}
}
