/*
 * Image picker for categories: a camera result or a delete click sets or clears the texture of the
 * category edited in a UIPanelCategory, redraws it, and keeps the delete button enabled only while
 * a texture exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelImagePickerCategory : UIPanelImagePicker
{
    // Start is called before the first frame update
    void Start()
    {
        _uiPanelCard = PanelCard.GetComponent<UIPanelCategory>();
        var category = ((UIPanelCategory)_uiPanelCard).GetCard();
        _activateButton(DeleteButton.GetComponent<Button>(), category.GetTexture() != null);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void DeleteClick()
    {
        var category = ((UIPanelCategory)_uiPanelCard).GetCard();
        category.SetTexture(null);
        ((UIPanelCategory)_uiPanelCard).Refresh(category);
        _activateButton(DeleteButton.GetComponent<Button>(), category.GetTexture() != null);
    }

    public override void processCameraResult(Texture2D texture2d)
    {
        var category = ((UIPanelCategory)_uiPanelCard).GetCard();
        category.SetTexture(texture2d);
        ((UIPanelCategory)_uiPanelCard).Refresh(category);
        _activateButton(DeleteButton.GetComponent<Button>(), category.GetTexture() != null);
    }

    /// <summary>
    /// Reruns the Start lookup and button check, so a cleared panel shows the delete button
    /// disabled.
    /// </summary>
    public void Reset()
    {
        Start();
    }
}
