/*
 * Button that opens the authentication languages panel through UIAuthManager, which it resolves in
 * Start.
 */
using UnityEngine;

public class UIButtonAdminLanguages : MonoBehaviour 
{
    // dependencies
    UIAuthManager _uiAuthManager;

    public void Start()
    {
        _uiAuthManager = Injector.Resolve<UIAuthManager>();
    }

    public void OnClick()
    {
        _uiAuthManager.OpenAuthLanguagesPanel();
    }
}
