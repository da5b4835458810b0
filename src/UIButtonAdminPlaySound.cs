/*
 * Button that forwards a click to PlaySound on the create-symbol panel, which it resolves in
 * Start.
 */
using UnityEngine;

public class UIButtonAdminPlaySound : MonoBehaviour
{
    UIPanelAdminCreateSymbol _uiPanelAdminCreateSymbol;

    void Start()
    {
        _uiPanelAdminCreateSymbol = Injector.Resolve<UIPanelAdminCreateSymbol>();
    }

    public void OnClick()
    {
        _uiPanelAdminCreateSymbol.PlaySound();
    }
}
