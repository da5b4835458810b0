/*
 * Modal that lets an admin pick a category. Open stores a callback, rebuilds one button per App
 * category and shows the modal. A button's click comes back through SelectCategory, which hides
 * the modal and passes the category to the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIModalAdminSelectCategory : MonoBehaviour
{
    private Queue<GameObject> _categories = new Queue<GameObject>();
	public GameObject ButtonSelectCategoryPrefab;
    public Transform ContentGO;
	private App _app;
	private Action<Category> _callback;

	void Awake()
    {
        Injector.Bind(this);
        // Hidden right after registering, so the modal can be resolved but appears only through
        // Open.
        gameObject.SetActive(false);
	}

	public void Open(Action<Category> callback)
	{	
		_callback = callback;

        _app = Injector.Resolve<App>();
        while (_categories.Count > 0)
        {
            Destroy(_categories.Dequeue());
        }

        foreach (Category category in _app.Categories)
        {
            GameObject btn = Instantiate(ButtonSelectCategoryPrefab, Vector3.zero, Quaternion.identity, ContentGO);
            btn.GetComponent<UIModalButtonAdminSelectCategory>().Initialize(category);
            _categories.Enqueue(btn);
        }
        
        gameObject.SetActive(true);
	}

	public void SelectCategory(Category category)
    {
        gameObject.SetActive(false);
		_callback.Invoke(category);
	}
}
