using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Variant that binds to a UIPanelCardNew component on PanelCard instead of UIPanelCard.
/// </summary>
public class UIPanelImagePickerNew : UIPanelImagePicker
{

    // Start is called before the first frame update
    void Start()
    {
        this._uiPanelCard = PanelCard.GetComponent<UIPanelCardNew>();
        IDrawable card = this._uiPanelCard.GetCard();
        this._activateButton(DeleteButton.GetComponent<Button>(), card.GetTexture() != null);
    }

    // Update is called once per frame
    void Update()
    {
     
    }

    /// <summary>
    /// Looks the panel up again before the cast, so the cast fails if PanelCard has no
    /// UIPanelCardNew.
    /// </summary>
    public void ResetPanel()
    {
        this._uiPanelCard = PanelCard.GetComponent<UIPanelCardNew>();
        UIPanelCardNew panelCard = (UIPanelCardNew) this._uiPanelCard;
        panelCard.Initialize();
    }
}
