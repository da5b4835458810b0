/*
 * Edits an existing category's name and its two colour layers; the colour pickers call Draw back
 * on each change, so the preview in ImageContainer is redrawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAdminEditCategory : MonoBehaviour
{
    private Category _category;

    public UIInputCategoryName UIInputCategoryName;
    
    public Transform ImageContainer;

    public UILayerColorPicker UILayerColorPicker1;
    public UILayerColorPicker UILayerColorPicker2;

    private void Awake()
    {
        Injector.Bind<UIPanelAdminEditCategory>(this);
    }

    public void OpenCategory(Category category)
    {
        _category = category;
        UIInputCategoryName.Initialize(category);
        UILayerColorPicker1.Initialize(category, Draw);
        UILayerColorPicker2.Initialize(category, Draw);
        Draw();
    }

    private void Draw()
    {
        Injector.Resolve<DrawingService>().Draw(_category, ImageContainer);
    }
}
