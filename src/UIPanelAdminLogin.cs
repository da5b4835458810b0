/*
 * Checks the email and password on the device, then sends a login to the server with the device id
 * and platform; the button spins until OnLogin or OnError runs. Success turns admin mode on and
 * leaves the auth screen. Failure shows the server's message and turns admin mode off.
 */
using System;
using System.Net.Mail;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAdminLogin : MonoBehaviour
{
    public Text EmailText;
    public InputField PasswordText;
    public Text ErrorText;
    public UIButtonAdminLogin UIButtonAdminLogin;
    public GameObject AuthManager;

    private void Awake()
    {
        Injector.Bind<UIPanelAdminLogin>(this);
    }

    public void Login()
    {
        LocalizationService localizationService = Injector.Resolve<LocalizationService>();
        ErrorText.text = "";

        try
        {
            // MailAddress throws on a malformed address; here it serves only as the format check.
            new MailAddress(EmailText.text);
        }
        catch (Exception)
        {
            ErrorText.text = localizationService.Translate("chyba_nespravny_email");
            return;
        }

        // Passwords under 8 characters are rejected before any request is sent.
        if (PasswordText.text.Length < 8)
        {
            ErrorText.text = localizationService.Translate("chyba_kratke_heslo");
            return;
        }

        Injector.Resolve<ServerApiService>().Login(
            EmailText.text,
            PasswordText.text,
            SystemInfo.deviceUniqueIdentifier,
            Application.platform.ToString(),
            OnLogin,
            OnError
        );

        UIButtonAdminLogin.StartSpinning();
    }

    private void OnLogin()
    {
        UIButtonAdminLogin.StopSpinning();

        Injector.Resolve<UIAuthManager>().OpenAuthPanel();
        UIState.SetAdmin(true);
        AuthManager.GetComponent<UIAuthManager>().Back();
    }

    private void OnError(string error)
    {
        UIButtonAdminLogin.StopSpinning();

        ErrorText.text = error;

        UIState.SetAdmin(false);
    }
}
