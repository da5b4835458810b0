/*
 * Category picker for a card. It lists every category as a toggle button whose selection stays
 * local to that button, and it reads back or presets which categories are ticked. The base
 * RefreshContent empties the queue and calls this class's Initialize, which clears the container
 * and builds one button per category. The Set methods refresh first so they work on the current
 * category list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICategoriesPickerNewCardPanel : UICategoriesSelectPanel
{
    private bool _isInitialized;

    /// <summary>
    /// Initialize is guarded, so the Start call and later explicit calls build the buttons only
    /// once until a refresh clears them.
    /// </summary>
    void Start()
    {
        Initialize();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Builds the buttons if needed, then ticks exactly the categories the App lists for the
    /// symbol's id.
    /// </summary>
    public void Initialize(Symbol symbol)
    {
        Initialize();
        SetSelectedSymbolCategories(symbol.Id);
    }

    public override void Initialize()
    {
        // A non-empty queue means the buttons already exist; a refresh empties it through Clear
        // before calling here.
        if (_categories.Count > 0) return;
        // On the first build _isInitialized is still false, so the container is left as it is.
        // Later builds empty it entirely, whether a child was queued or not.
        ClearContent();
        _isInitialized = true;
        foreach (Category category in Injector.Resolve<App>().Categories)
        {
            GameObject btn = Instantiate(CategorySelectButton, CategoriesContainer);
            btn.GetComponent<UICategoryItemNewCard>().Initialize(category);
            // Queued, so the Clear before a refresh's rebuild removes it.
            _categories.Enqueue(btn);
        }
    }

    public List<Category> GetSelectedCategories()
    {
        List<Category> list = new List<Category>();
        // The true argument includes inactive buttons, so hidden categories still count.
        UICategoryItemNewCard[] categoryButtons =  CategoriesContainer.GetComponentsInChildren<UICategoryItemNewCard>(true);
        foreach (UICategoryItemNewCard buttonScript in categoryButtons) {
            if (buttonScript.IsSelected())
            {
                list.Add(buttonScript.GetCategory());
            }
        }
        return list;
    }

    public void ClearSelected()
    {
        UICategoryItemNewCard[] categoryButtons =  CategoriesContainer.GetComponentsInChildren<UICategoryItemNewCard>(true);
        foreach (UICategoryItemNewCard buttonScript in categoryButtons) {
            if (buttonScript.IsSelected()) buttonScript.SetSelected(false);
        }
    }

    /// <summary>
    /// Example: with categories a, b and c and categoryId b, only b ends up ticked and a and c are
    /// unticked.
    /// </summary>
    public void SetSelectedCategory(string categoryId)
    {
        RefreshContent();
        UICategoryItemNewCard[] categoryButtons =  CategoriesContainer.GetComponentsInChildren<UICategoryItemNewCard>(true);
        foreach (UICategoryItemNewCard buttonScript in categoryButtons) {
            if (buttonScript.GetCategory().Id == categoryId) {
                buttonScript.SetSelected(true);
            } else {
                buttonScript.SetSelected(false);
            }
        }
    }

    public void SetSelectedSymbolCategories(string symbolId)
    {
        RefreshContent();
        UICategoryItemNewCard[] categoryButtons =  CategoriesContainer.GetComponentsInChildren<UICategoryItemNewCard>(true);
        List<string> categories = Injector.Resolve<App>().GetSymbolCategories(symbolId);
        foreach (UICategoryItemNewCard buttonScript in categoryButtons) {
            // A category is ticked when its id appears anywhere in the symbol's list; every other
            // button is unticked.
            if (categories.IndexOf(buttonScript.GetCategory().Id) >= 0) {
                buttonScript.SetSelected(true);
            } else {
                buttonScript.SetSelected(false);
            }
        }
    }

    public void ClearContent()
    {
        if (!_isInitialized) return;
        int childs = CategoriesContainer.transform.childCount;
        for (int i = childs - 1; i >= 0; i--)
        {
            GameObject.Destroy(CategoriesContainer.transform.GetChild(i).gameObject);
        }
    }
}
