/*
 * A card panel that edits one symbol through the UISymbolEdit on SymbolCardObject. Initialize by
 * id looks the symbol up in App, and Refresh and GetCard pass a symbol to or from that editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

public class UIPanelSymbol : UIPanelCard
{
    public GameObject SymbolCardObject;

    protected UISymbolEdit _uiSymbolEdit;

    public void Awake() {
        this._uiSymbolEdit = this.SymbolCardObject.GetComponent<UISymbolEdit>();
    }


    // Start is called before the first frame update
    void Start()
    {   
    }

    // Update is called once per frame
    void Update()
    {   
    }

    public void Initialize()
    {
        return;
    }

    public override void Initialize(string symbolId)
    {
        App app = Injector.Resolve<App>();
        Symbol symbol = app.GetSymbolById(symbolId);
        this._uiSymbolEdit = this.SymbolCardObject.GetComponent<UISymbolEdit>();
       this._uiSymbolEdit.Initialize(symbol);
    }

    public override void Refresh(IDrawable symbol)
    {
        // The editor component is fetched again on every call, so these methods work even before
        // Awake has run.
        this._uiSymbolEdit = this.SymbolCardObject.GetComponent<UISymbolEdit>();
        // The cast throws if it is given an IDrawable that is not a Symbol.
        this._uiSymbolEdit.Initialize((Symbol) symbol);
    }

    public Symbol GetCard()
    {
        this._uiSymbolEdit = this.SymbolCardObject.GetComponent<UISymbolEdit>();
      
        return this._uiSymbolEdit.GetCard();
    }
    
}
