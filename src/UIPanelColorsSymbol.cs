/*
 * Variant of the color panel for symbols: colors are read from and written to the card of a
 * UIPanelSymbol, and the edited symbol is handed to UIPanelSymbolNew.RefreshSymbol for redrawing.
 */
using UnityEngine;

/**
 * Handles coloring the cards
 */
public class UIPanelColorsSymbol : UIPanelColors
{
    public GameObject PanelSymbolNew;

    // Start is called before the first frame update
    void Start()
    {
        // PanelCard must carry a UIPanelSymbol, as the casts below assume.
        _uiPanelCard = PanelCard.GetComponent<UIPanelSymbol>();
        Refresh();
    }


    // Update is called once per frame
    void Update()
    {
    }

    public override void SetFrontColorActive()
    {
        _isFrontColorActive = true;
    }

    public override void SetBackColorActive()
    {
        _isFrontColorActive = false;
    }

    protected override void _presetCardColors()
    {
        var symbol = ((UIPanelSymbol)_uiPanelCard).GetCard();
        if (symbol == null)
        {
            return;
        }

        _frontColorHex = symbol.Color1;
        _backColorHex = symbol.Color2;
    }

    public override void SetColor(string hexColor)
    {
        _presetCardColors();
        if (_isFrontColorActive)
        {
            _frontColorHex = hexColor;
        }
        else
        {
            _backColorHex = hexColor;
        }

        var symbol = ((UIPanelSymbol)_uiPanelCard).GetCard();
        // When no card is available the chosen color stays only in the hex fields and nothing is
        // redrawn.
        if (symbol == null)
        {
            return;
        }
        symbol.Color1 = _frontColorHex;
        symbol.Color2 = _backColorHex;
        PanelSymbolNew.GetComponent<UIPanelSymbolNew>().RefreshSymbol(symbol);
    }
}
