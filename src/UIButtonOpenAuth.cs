using UnityEngine;

/// <summary>
/// Button that opens the auth screen.
/// </summary>
public class UIButtonOpenAuth : MonoBehaviour 
{
    UIManager _uiManager;

    private void Start()
    {
        _uiManager = Injector.Resolve<UIManager>();
    }

    public void OnClick()
    {
        _uiManager.OpenAuth();
    }
}
