/*
 * Shows one symbol: its upper-cased name in Text and its image, drawn by DrawingService into
 * ImageContainer. It also reports the "and" state from a child button and plays the symbol's
 * sound. The panel set by SetPanelCard is kept for subclasses.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// A UI symbol
public class UISymbol : MonoBehaviour
{
    public Transform ImageContainer;
    
    public Text Text;
    
    protected DrawingService _drawingService;

    protected Symbol _cardSymbol;

    protected UIPanelCard _uiPanelCard;

    protected AudioClip _audioClip;

    public void SetPanelCard(UIPanelCard uiPanelCard)
    {
        _uiPanelCard = uiPanelCard;
    }

    public virtual void Initialize(Symbol symbol)
    {
        _cardSymbol = symbol;
        if (symbol.Name != null)
        {
            // A fixed en-US culture without user overrides keeps upper-casing the same on every
            // device culture. A null name leaves the text unchanged.
            Text.text = symbol.Name.ToUpper(new CultureInfo("en-US", false));
        }
        _drawingService = Injector.Resolve<DrawingService>();
        _drawingService.DrawSimple(_cardSymbol, ImageContainer, this.gameObject);
    }
    
    public Symbol GetSymbol()
    {
        return _cardSymbol;
    }

    public bool HasAnd()
    {
        // Requires a UICardAndButton on this object or one of its children.
        return gameObject.GetComponentInChildren<UICardAndButton>().HasAnd();
    }
    
    public void PlaySymbol()
    {
        // A missing symbol or a null or empty sound plays nothing.
        if (_cardSymbol != null && _cardSymbol.Sound != null && _cardSymbol.Sound.Length > 0)
        {
            AudioUtil.PlaySymbolAudioClip(_cardSymbol.Sound, this);
        }
    }
}
