using UnityEngine;

/// <summary>
/// Button that opens the admin screen.
/// </summary>
public class UIButtonOpenAdmin : MonoBehaviour 
{
    UIManager _uiManager;

    private void Start()
    {
        _uiManager = Injector.Resolve<UIManager>();
    }

    public void OnClick()
    {
        _uiManager.OpenAdmin();
    }
}
