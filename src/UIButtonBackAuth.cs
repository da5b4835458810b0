/*
 * Button that calls UIAuthManager.Back, which either leaves a sub-panel or closes the auth screen.
 */
using UnityEngine;

public class UIButtonBackAuth : MonoBehaviour 
{
    UIAuthManager _uiAuthManager;

    private void Start()
    {
        _uiAuthManager = Injector.Resolve<UIAuthManager>();
    }

    public void OnClick()
    {
        _uiAuthManager.Back();
    }
}
