/*
 * Category item for a new card that keeps its tick in a local flag instead of on the category.
 * Picking categories for a card therefore changes no stored category selection.
 */
using UnityEngine;

public class UICategoryItemNewCard : UICategoryItem
{
    protected bool _selected;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override void Initialize(Category category)
    {
        _category = Category.GetUpdatedCategory(category.Id, category);
        // Unlike the base item, the name is shown as stored rather than upper-cased, and inactive
        // text children are also searched.
        gameObject.GetComponentInChildren<UnityEngine.UI.Text>(true).text = _category.Name;

        _drawingService = Injector.Resolve<DrawingService>();
		_drawingService.DrawPrepared(_category, ImageContainer, ImageContainer.gameObject);
        // The earlier local tick is kept, and it is false on first use.
        SetSelected(_selected);
    }

    public override void SetSelected(bool selected)
    {
        _selected = selected;
        gameObject.GetComponentInChildren<UICategorySelectButton>(true).Initialize(this._selected);
    }

    public override bool IsSelected()
    {
        return _selected;
    }

    public override void OnClick()
	{
        SetSelected(!_selected);
	}

    public Category GetCategory()
    {
        return _category;
    }
}
