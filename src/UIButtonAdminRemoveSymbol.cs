/*
 * Forwards a click to RemoveSymbol on the edit-symbol panel. That panel is resolved only in
 * Initialize, which must run first.
 */
using UnityEngine;

public class UIButtonAdminRemoveSymbol : MonoBehaviour 
{
    UIPanelAdminEditSymbol _uiPanelAdminEditSymbol;

    public void Initialize()
    {
        _uiPanelAdminEditSymbol = Injector.Resolve<UIPanelAdminEditSymbol>();
    }

    public void OnClick()
    {
        _uiPanelAdminEditSymbol.RemoveSymbol();
    }
}
