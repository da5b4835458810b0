/*
 * A print-list item whose selection lives in UIPanelPrintManage rather than on the symbol.
 * Initialize records the symbol and re-applies its stored selection before drawing, and
 * ToggleSelect flips that selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISymbolSelectPrint : UISymbolBase
{
    protected Symbol _symbol;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void Initialize(Symbol symbol)
    {
        this._symbol = symbol;
        this.SetSelected(UIPanelPrintManage.IsSelected(this._symbol));
        base.Initialize(symbol);
    }

    public void ToggleSelect()
    {
        bool isSelected = !UIPanelPrintManage.IsSelected(this._symbol);
        this.SetSelected(isSelected);
    }

    public void SetSelected(bool selected)
    {
        // Writes the selection to the shared store before recolouring the child button.
        UIPanelPrintManage.SetSelected(this._symbol, selected);
        this.GetComponentInChildren<UISymbolSelectButton>().Initialize(selected);
    }
}
