/*
 * Button that forwards a click to SaveSymbol on the create-symbol panel, which it resolves in
 * Start.
 */
using UnityEngine;

public class UIButtonAdminSaveSymbol : MonoBehaviour 
{
    UIPanelAdminCreateSymbol _uiPanelAdminCreateSymbol;

    void Start()
    {
        _uiPanelAdminCreateSymbol = Injector.Resolve<UIPanelAdminCreateSymbol>();
    }

    public void OnClick()
    {
        _uiPanelAdminCreateSymbol.SaveSymbol();
    }
}
