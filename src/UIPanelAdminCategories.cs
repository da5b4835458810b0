/*
 * Admin list of categories that registers itself with the Injector. Each Refresh destroys the edit
 * buttons it built earlier and builds one per current App category, so the list matches the App.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPanelAdminCategories : MonoBehaviour
{
    private Queue<GameObject> _categories = new Queue<GameObject>();
	public GameObject ButtonEditCategoryPrefab;
	public Transform ContentGO;
	
	private App _app;

	void Awake()
	{
		Injector.Bind(this);
	}

	public void Refresh()
	{
        _app = Injector.Resolve<App>();
		while (_categories.Count > 0)
		{
			Destroy(_categories.Dequeue());
		}

		foreach (Category category in _app.Categories)
		{
			GameObject btn = Instantiate(ButtonEditCategoryPrefab, Vector3.zero, Quaternion.identity, ContentGO);
			btn.GetComponent<UIButtonAdminCategory>().Initialize(category);
			_categories.Enqueue(btn);
		}
	}
}
