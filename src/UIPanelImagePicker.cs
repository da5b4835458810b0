/*
 * Lets the user set or clear the picture of the card shown by a UIPanelCard on PanelCard. The
 * delete button clears the texture, and the camera button asks CameraService for a photo whose
 * result becomes the texture. After every change the card panel is refreshed, and the delete
 * button's label is dimmed when no texture is left. Subclasses override the click handlers to work
 * on a different card panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

public class UIPanelImagePicker : MonoBehaviour
{
    public GameObject PanelCard;
    public GameObject DeleteButton;
    public Color ActiveColor;

    protected UIPanelCard _uiPanelCard;

    // Start is called before the first frame update
    void Start()
    {
        _uiPanelCard = PanelCard.GetComponent<UIPanelCard>();
        IDrawable card = _uiPanelCard.GetCard();
        this._activateButton(DeleteButton.GetComponent<Button>(), card.GetTexture() != null);
    }
    
    protected void _activateButton(Button button, bool active)
    {
        Text text = button.GetComponentInChildren<Text>();

        if (active)
        {
            // ActiveColor's alpha is overwritten on each call, to 1 when a texture exists and to
            // 0.33 when it doesn't.
            this.ActiveColor.a = 1f;
        }
        else
        {
            this.ActiveColor.a = 0.33f;
        }
        text.color = this.ActiveColor;
    }

    // Update is called once per frame
    void Update()
    {
     
    }

    public virtual void DeleteClick()
    {
        IDrawable card = this._uiPanelCard.GetCard();
        card.SetTexture(null);
        this._uiPanelCard.Refresh(card);
        this._activateButton(DeleteButton.GetComponent<Button>(), card.GetTexture() != null);
    }

    public virtual void CameraClick()
    {
        CameraService cameraService = Injector.Resolve<CameraService>();
        // processCameraResult is passed as the callback, so the texture is applied whenever
        // CameraService delivers it.
        cameraService.TakePhoto(processCameraResult);
    }

    public virtual void processCameraResult(Texture2D texture2d)
    {
        IDrawable card = this._uiPanelCard.GetCard();
        card.SetTexture(texture2d);
        this._uiPanelCard.Refresh(card);
        this._activateButton(DeleteButton.GetComponent<Button>(), card.GetTexture() != null);
    }
}
