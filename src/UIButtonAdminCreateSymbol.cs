/*
 * Button that asks UIAdminManager, resolved in Start, to open the panel for creating a symbol.
 */
using UnityEngine;

public class UIButtonAdminCreateSymbol : MonoBehaviour
{
    UIAdminManager _uiAdminManager;

    public void Start()
    {
        _uiAdminManager = Injector.Resolve<UIAdminManager>();
    }

    public void OnClick()
    {
        _uiAdminManager.OpenAdminCreateSymbolPanel();
    }
}
