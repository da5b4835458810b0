/*
 * Labels a chosen category and, on click, opens the category picker modal. The picked category
 * replaces the stored one, updates the label and is passed to the callback given to Initialize.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIButtonAdminSelectCategory : MonoBehaviour
{
    public Text Text;

    Category _category;
    Action<Category> _callback;

    public void Initialize(Category category, Action<Category> callback)
    {
        _category = category;
        _callback = callback;
        UpdateText();
    }

    public void OnClick()
    {
        Injector.Resolve<UIModalAdminSelectCategory>().Open(OnCategorySelected);
    }

    private void OnCategorySelected(Category newCategory)
    {
        _category = newCategory;
        UpdateText();
        _callback(newCategory);
    }

    private void UpdateText()
    {
        // Custom categories show their own name; all others show the translation of their Locale
        // key.
        Text.text = _category.IsCustom ? _category.Name : Injector.Resolve<LocalizationService>().Translate(_category.Locale);
    }
}
