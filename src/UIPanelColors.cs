/*
 * Builds a palette of color tiles and applies a clicked tile's color to the front or back face of
 * the card held by PanelCard's UIPanelCard. UIColorTypeButton picks the face through
 * SetFrontColorActive and SetBackColorActive, and each tile's click reaches SetColor, which writes
 * both faces back to the card and redraws the panel.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * Handles coloring the cards
 */
public class UIPanelColors : MonoBehaviour
{
    public GameObject CardColorTile;
    public Transform Content;
    public GameObject PanelCard;
    protected Symbol _symbol;
    protected UIPanelCard _uiPanelCard;

    // currently updating front face of card
    protected string _frontColorHex = "";

    // currently updating back face of card
    protected string _backColorHex = "";

    // True when user activates front color option. Otherwise user is updating back face of card.
    protected bool _isFrontColorActive = true;

    private void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        // The card panel is looked up here, so SetColor needs Start to have run first.
        _uiPanelCard = PanelCard.GetComponent<UIPanelCard>();
        Refresh();
    }

    void Update()
    {

    }

    public void SetSymbol(Symbol symbol)
    {
        _frontColorHex = symbol.Color1;
        _backColorHex = symbol.Color2;
    }

    public virtual void SetFrontColorActive()
    {
        _isFrontColorActive = true;
    }

    public virtual void SetBackColorActive()
    {
        _isFrontColorActive = false;
    }

    protected bool IsFrontColorActive()
    {
        return _isFrontColorActive;
    }

    protected virtual void _presetCardColors()
    {
        var symbol = _uiPanelCard.GetCard();
        if (symbol == null)
        {
            return;
        }

        _frontColorHex = symbol.Color1;
        _backColorHex = symbol.Color2;
    }

    public void Refresh()
    {
        _presetCardColors();

        // Each call appends one tile per palette entry to Content.
        foreach (var colorStr in CardColor.colors)
        {
            var colorTile = Instantiate(CardColorTile, Content);
            colorTile.GetComponent<UICardColorTile>().Initialize(colorStr, this);
            colorTile.GetComponent<Image>().color = CardColor.GetColorFromHexStr(colorStr);
        }
    }
    
    public virtual void SetColor(string hexColor)
    {
        // Reading the card first makes the face not being edited keep the card's current color:
        // with Color1 A, Color2 B and the back face active, clicking C gives Color1 A, Color2 C.
        _presetCardColors();
        if (_isFrontColorActive)
        {
            _frontColorHex = hexColor;
        }
        else
        {
            _backColorHex = hexColor;
        }

        var symbol = _uiPanelCard.GetCard();
        symbol.Color1 = _frontColorHex;
        symbol.Color2 = _backColorHex;
        _uiPanelCard.Refresh(symbol);
    }
}
