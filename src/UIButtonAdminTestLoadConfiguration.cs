/*
 * On click, reloads the configuration, resets the audio settings and then refreshes all UI
 * offline, in that order.
 */
using UnityEngine;

public class UIButtonAdminTestLoadConfiguration : MonoBehaviour
{
    public void Start()
    {
    }

    public void OnClick()
    {
        Injector.Resolve<ConfigurationService>().LoadConfiguration();
        AudioUtil.ResetAudioSettings();
        Injector.Resolve<UIGlobal>().RefreshAllOffline();
    }
}
