/*
 * A list item for a symbol, with a popup of actions: toggle whether the symbol is selected, remove
 * it from App, or open it in the symbol edit panel. Its owner must call Initialize with the
 * symbol. The owner may also inject the edit panel and a list to refresh after removal; without
 * them, edit does nothing and removal refreshes only the global cards. Selection changes are
 * stored through App only while App still knows the symbol.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System;

public class UISymbolSelectPopup : MonoBehaviour
{
    public Transform ImageContainer;
    public GameObject Popup;

    protected Symbol _symbol;
    protected DrawingService _drawingService;
    protected App _app;
    protected UIPanelSymbolNew _uiPanelSymbolEdit;
    protected IRefreshable _refreshCardList;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {    
    }

    public virtual void Initialize()
    {
    }

    public void SetPanelSymbolEdit(UIPanelSymbolNew uiPanelSymbolEdit)
    {
        this._uiPanelSymbolEdit = uiPanelSymbolEdit;
    }

    public void SetCurrentRefreshSymbolList(IRefreshable refreshCardList)
    {
        this._refreshCardList = refreshCardList;
    }

    public virtual void Initialize(Symbol symbol)
    {   
        if (symbol.Name != null)
        {
            this.gameObject.GetComponentInChildren<Text>().text = symbol.Name.ToUpper(new System.Globalization.CultureInfo("en-US", false));
        }

        this._drawingService = Injector.Resolve<DrawingService>();
        this._drawingService.DrawPrepared(symbol, this.ImageContainer, this.ImageContainer.gameObject);
        
        // The select button is recoloured from the incoming symbol's flag before that symbol is
        // stored.
        this.SetSelected(symbol.IsSelected);

        if (this._symbol == null || this._symbol.IsSelected != symbol.IsSelected)
        {
            this._symbol = symbol;

            return;
        }

        this._symbol = symbol;
    }

    public void OnClick()
    {   
        this.TogglePopup();
    }

    public void TogglePopup()
    {   
        if (this.Popup.activeSelf)
        {   
            this.Popup.SetActive(false);
            return;
        }
        this.Popup.SetActive(true);
    }

    public void ToggleSymbolActive()
    {
        // The flag is flipped on the held object itself. The button is then recoloured and the
        // change saved before the global card views redraw.
        this._symbol.IsSelected = !this._symbol.IsSelected;
        this.SetSelected(this._symbol.IsSelected);
        this._persistSymbol();
        Injector.Resolve<UIGlobal>().RefreshCards();
    }

    public virtual void SetSelected(bool selected)
    {
        this.gameObject.GetComponentInChildren<UISymbolSelectButton>().Initialize(selected);
    }

    public void RemoveSymbol()
    {
        // The removal is saved only after the lists are refreshed and the popup is toggled, which
        // closes it when it is open.
        this._getApp().RemoveSymbolById(this._symbol.Id);
        Injector.Resolve<UIGlobal>().RefreshCards();

        if (this._refreshCardList != null)
        {
            this._refreshCardList.RefreshContent();
        }

        this.TogglePopup();
        this._getApp().SaveConfig();
    }

    public void EditSymbol()
    {
        if (this._uiPanelSymbolEdit != null)
        {
            this._uiPanelSymbolEdit.Initialize(this._symbol);
        }
    }

    protected void _persistSymbol()
    {
        // A symbol App no longer knows is not saved. The _getApp call here sets _app before
        // SaveConfig uses the field.
        if (this._getApp().GetSymbolById(this._symbol.Id) == null)
        {
            return;
        }

        this._getApp().UpdateSymbol(this._symbol, false);
        this._app.SaveConfig();
    }

    protected App _getApp()
    {
        if (this._app == null)
        {
            this._app = Injector.Resolve<App>();
        }

        return this._app;
    }
}
