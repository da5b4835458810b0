/*
 * Builds a button for each of App's categories, or only for the selected ones unless
 * ShowAllCategories is set. It then opens the first listed category in the symbols panel and
 * selects its button. Refresh destroys the previous buttons first. RefreshContent runs Refresh
 * only when SetNeedRefresh has flagged it, and the flag starts as true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelCategories : MonoBehaviour, IRefreshable
{
    public GameObject ButtonCategoryPrefab;

    public Transform ContentGO;

    public Transform SymbolsPanel;

    private Queue<GameObject> _categories = new Queue<GameObject>();

    private App _app;

    public bool ShowAllCategories;

    private bool _needRefresh = true;

    private void Awake()
    {
    }

    private void Start()
    {
        Refresh();
    }

    public void Refresh()
    {
        _app = Injector.Resolve<App>();

        while (_categories.Count > 0)
        {
            Destroy(_categories.Dequeue());
        }

        Category firstCategory = null;
        UICategoryButton firstUICategoryButton = null;
        UIPanelSymbols uiPanelSymbols = SymbolsPanel.GetComponent<UIPanelSymbols>();

        foreach (Category category in _app.Categories)
        {
            var categoryToCheck = category;

            // When filtering, an updated version from Category.GetUpdatedCategory, if one exists,
            // decides the selection and replaces the category shown; otherwise the category's own
            // selection is used.
            if (!ShowAllCategories)
            {
                var updatedCategory = Category.GetUpdatedCategory(categoryToCheck.Id, categoryToCheck);
                if (updatedCategory == null)
                {
                    if (!categoryToCheck.IsSelected()) continue;
                }
                else
                {
                    if (!updatedCategory.IsSelected()) continue;
                    categoryToCheck = updatedCategory;
                }
            }

            var btnCategory = Instantiate(
                ButtonCategoryPrefab,
                Vector3.zero,
                Quaternion.identity,
                ContentGO
            );

            var uiCategory = btnCategory.GetComponent<UICategoryButton>();
            uiCategory.Initialize(categoryToCheck, this, uiPanelSymbols);

            _categories.Enqueue(btnCategory);

            // The first category that passes the filter is opened, which need not be the first in
            // App.
            if (firstCategory == null)
            {
                firstCategory = categoryToCheck;
                firstUICategoryButton = uiCategory;
            }
        }

        // If no category passes the filter, the symbols panel is left as it was.
        if (firstCategory != null)
        {
            SymbolsPanel.GetComponent<UIPanelSymbols>().OpenCategory(firstCategory);
            firstUICategoryButton.Select();
        }
    }

    public void ResetSelection()
    {
        foreach (GameObject category in _categories)
        {
            category.GetComponent<UICategoryButton>().ResetSelection();
        }
    }

    public bool RefreshContent()
    {
        if (_needRefresh)
        {
            Refresh();
            _needRefresh = false;
            return true;
        }

        _needRefresh = false;
        return false;
    }

    public void SetNeedRefresh()
    {
        _needRefresh = true;
    }
}
