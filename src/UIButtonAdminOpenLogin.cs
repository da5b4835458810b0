/*
 * Button that switches the auth screen to its login panel through UIAuthManager, which it resolves
 * in Start.
 */
using UnityEngine;

public class UIButtonAdminOpenLogin : MonoBehaviour 
{
    UIAuthManager _uiAuthManager;

    public void Start()
    {
        _uiAuthManager = Injector.Resolve<UIAuthManager>();
    }

    public void OnClick()
    {
        _uiAuthManager.OpenAuthLoginPanel();
    }
}
