/*
 * Button that forwards a click to StopRecording on the create-symbol panel, which it resolves in
 * Start.
 */
using UnityEngine;

public class UIButtonAdminStopRecording : MonoBehaviour
{
    UIPanelAdminCreateSymbol _uiPanelAdminCreateSymbol;

    void Start()
    {
        _uiPanelAdminCreateSymbol = Injector.Resolve<UIPanelAdminCreateSymbol>();
    }

    public void OnClick()
    {
        _uiPanelAdminCreateSymbol.StopRecording();
    }
}
