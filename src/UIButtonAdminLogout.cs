/*
 * Button that logs the user out through UserService when clicked.
 */
using UnityEngine;

public class UIButtonAdminLogout : MonoBehaviour 
{
    public void OnClick()
    {
        Injector.Resolve<UserService>().LogoutUser();
    }
}
