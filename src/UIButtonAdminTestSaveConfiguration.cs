/*
 * Button that writes the user configuration to file through ConfigurationService.
 */
using UnityEngine;

public class UIButtonAdminTestSaveConfiguration : MonoBehaviour
{
    public void Start()
    {
    }

    public void OnClick()
    {
        Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFile();
    }
}
