/*
 * Button that switches the auth screen to its sync panel through UIAuthManager, which it resolves
 * in Start.
 */
using UnityEngine;

public class UIButtonAdminOpenSync : MonoBehaviour 
{
    UIAuthManager _uiAuthManager;

    public void Start()
    {
        _uiAuthManager = Injector.Resolve<UIAuthManager>();
    }

    public void OnClick()
    {
        _uiAuthManager.OpenAuthSyncPanel();
    }
}
