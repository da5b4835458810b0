/*
 * Refreshable panel that lists every category as a button. It uses the popup variant when the
 * prefab has one and the plain item otherwise. Other code marks it stale through SetNeedRefresh,
 * and the next RefreshContent then destroys the queued buttons and builds them again. A call on a
 * panel that is up to date does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICategoriesSelectPanel : MonoBehaviour, IRefreshable
{
    public GameObject CategorySelectButton;
    public Transform CategoriesContainer;
    public GameObject Canvas;
    protected Queue<GameObject> _categories = new Queue<GameObject>();
    /// <summary>
    /// Starts true so the first RefreshContent builds the list.
    /// </summary>
    private bool _needRefresh = true;

    void Start()
    {
        // A panel already filled by RefreshContent when it opened is not filled again.
        RefreshContent();
    }

    void Update()
    {
        
    }

    public virtual void Initialize()
    {
        foreach (Category category in Injector.Resolve<App>().Categories)
        {
            GameObject btn = Instantiate(CategorySelectButton, CategoriesContainer);
            UICategoryItemPopup categoryItem = btn.GetComponent<UICategoryItemPopup>();
            if (categoryItem != null)
            {
                categoryItem.Initialize(category);
                // The popup item gets this panel so that removing a category can rebuild the list.
                categoryItem.SetCurrentRefreshCategoryList(this);
            } else
            {
                btn.GetComponent<UICategoryItem>().Initialize(category);
            }
            this._categories.Enqueue(btn);
        }
    }

    public bool RefreshContent()
    {
        if (_needRefresh)
        {
            Clear();
            Initialize();
            _needRefresh = false;
            // Returning true tells the caller that the list was rebuilt.
            return true;
        } else
        {
            _needRefresh = false;
            return false;
        }
    }

    /// <summary>
    /// Only buttons tracked in the queue are destroyed; the picker subclass queues its buttons too.
    /// </summary>
    protected void Clear()
    {
        while (this._categories.Count > 0)
        {
            Destroy(this._categories.Dequeue());
		}
    }

    public void EditCategory(Category category)
    {
        Injector.Resolve<UIPanelManageCategory>().EditCategory(category.Id);
    }

    public void SetNeedRefresh()
    {
        _needRefresh = true;
    }
}
