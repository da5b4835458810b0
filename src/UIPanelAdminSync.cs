/*
 * Loads the configuration from the server or saves it there, and shows a translated success
 * message or the server's error. Both requests share OnError, which cannot tell which call failed,
 * so it stops both spinners and then returns to the main admin panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAdminSync : MonoBehaviour
{
    public UIButtonAdminLoadConfig UIButtonAdminLoadConfig;
    public UIButtonAdminSaveConfig UIButtonAdminSaveConfig;
    public Text SuccessText;
    public Text ErrorText;

    private void Awake()
    {
        Injector.Bind<UIPanelAdminSync>(this);
    }

    public void Load()
    {
        // Both messages are cleared so that only the result of this request shows.
        SuccessText.text = "";
        ErrorText.text = "";
        Injector.Resolve<ServerApiService>().LoadConfig(OnLoad, OnError);
        UIButtonAdminLoadConfig.StartSpinning();
    }

    public void Save()
    {
        SuccessText.text = "";
        ErrorText.text = "";
        Injector.Resolve<ServerApiService>().SaveConfig(OnSave, OnError);
        UIButtonAdminSaveConfig.StartSpinning();
    }

    private void OnLoad()
    {
        UIButtonAdminLoadConfig.StopSpinning();
        SuccessText.text = Injector.Resolve<LocalizationService>().Translate("konfiguracia_nahrata");
    }

    private void OnSave()
    {
        UIButtonAdminSaveConfig.StopSpinning();
        SuccessText.text = Injector.Resolve<LocalizationService>().Translate("konfiguracia_ulozena");
    }

    private void OnError(string error)
    {
        UIButtonAdminLoadConfig.StopSpinning();
        UIButtonAdminSaveConfig.StopSpinning();
        ErrorText.text = error;
        Injector.Resolve<UIAdminManager>().OpenAdminPanel();
    }
}
