/*
 * A variant of the image picker that edits a symbol through a UIPanelSymbol found on PanelCard
 * instead of the base UIPanelCard. It overrides delete and camera-result handling, while the
 * inherited camera click still starts the photo. Its Start hides the base Start, so the base
 * _uiPanelCard is left unset here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelImagePickerSymbol : UIPanelImagePicker
{
    protected UIPanelSymbol _uiPanelSymbol;

    // Start is called before the first frame update
    void Start()
    {
        this._uiPanelSymbol = PanelCard.GetComponent<UIPanelSymbol>();
        Symbol card = this._uiPanelSymbol.GetCard();
        this._activateButton(DeleteButton.GetComponent<Button>(), card.GetTexture() != null);
    }
    

    // Update is called once per frame
    void Update()
    {
     
    }

    override public void DeleteClick()
    {
        IDrawable card = this._uiPanelSymbol.GetCard();
        card.SetTexture(null);
        this._uiPanelSymbol.Refresh(card);
        this._activateButton(DeleteButton.GetComponent<Button>(), card.GetTexture() != null);
    }

    override public void processCameraResult(Texture2D texture2d)
    {
        IDrawable card = this._uiPanelSymbol.GetCard();
        card.SetTexture(texture2d);
        this._uiPanelSymbol.Refresh(card);
        this._activateButton(DeleteButton.GetComponent<Button>(), card.GetTexture() != null);
    }
}
