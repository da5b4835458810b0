/*
 * Toggle item for one category. Initialize draws the latest stored version of the category and
 * shows its selected state. A click flips the selection, persists the category and marks category
 * panels for refresh. Subclasses override the selection methods to keep that state elsewhere.
 */
#pragma warning disable 0649
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class UICategoryItem : MonoBehaviour
{
    public Transform ImageContainer;
    protected DrawingService _drawingService;
    protected Category _category;

    void Start()
    {
    }

    void Update()
    {

    }

    public virtual void Initialize()
    {

    }

    public virtual void Initialize(Category category)
    {
        _category = Category.GetUpdatedCategory(category.Id, category);

        gameObject.GetComponentInChildren<Text>().text = _category.Name.ToUpper(new CultureInfo("en-US", false));

        _drawingService = Injector.Resolve<DrawingService>();
		_drawingService.DrawPrepared(_category, ImageContainer, ImageContainer.gameObject);
        SetSelected(_category.IsSelected());
        // When the updated category's selection differs from that of the category passed in, the
        // category is saved.
        if (_category.IsSelected() != category.IsSelected())
        {
            _persistCategory();
        }
    }

    public virtual void SetSelected(bool selected)
    {
        _category.SetSelected(selected, false);
        gameObject.GetComponentInChildren<UICategorySelectButton>().Initialize(selected);
    }

    public virtual bool IsSelected()
    {
        return _category.IsSelected();
    }

    public virtual void OnClick()
    {
        _category.SetSelected(!_category.IsSelected(), false);
        gameObject.GetComponentInChildren<UICategorySelectButton>().Initialize(_category.IsSelected());
        _persistCategory();
        Injector.Resolve<UIGlobal>().RefreshCategories();
    }

    protected void _persistCategory()
    {
        // A category that Get cannot find by id is added, otherwise it is updated, and only then
        // does Persist run.
        if (Category.Get(_category.Id) == null)
        {
            Category.Add(_category);
        } else
        {
            Category.Update(_category);
        }
        _category.Persist();

    }

}
