/*
 * Button that calls Back on UIAdminManager, which it resolves in Start.
 */
using UnityEngine;

public class UIButtonBackAdmin : MonoBehaviour 
{
    UIAdminManager _uiAdminManager;

    private void Start()
    {
        _uiAdminManager = Injector.Resolve<UIAdminManager>();
    }

    public void OnClick()
    {
        _uiAdminManager.Back();
    }
}
