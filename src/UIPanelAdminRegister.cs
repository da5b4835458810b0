/*
 * Checks the email, the password length and the confirmation, then registers with the server,
 * sending the device id, the platform and the current user configuration. The button spins until a
 * callback runs. Success turns admin mode on and leaves the auth screen; an error only shows its
 * message.
 */
using System;
using System.Net.Mail;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAdminRegister : MonoBehaviour
{
    public Text EmailText;
    public InputField PasswordText;
    public InputField ConfirmedPasswordText;
    public Text ErrorText;
    public UIButtonAdminRegister UIButtonAdminRegister;

    private void Awake()
    {
        Injector.Bind<UIPanelAdminRegister>(this);
    }

    public void Register()
    {
        LocalizationService localizationService = Injector.Resolve<LocalizationService>();
        ConfigurationService configurationService = Injector.Resolve<ConfigurationService>();
        ErrorText.text = "";

        try
        {
            // The constructor throws for a malformed address, so any exception means the email is
            // rejected.
            new MailAddress(EmailText.text);
        }
        catch (Exception)
        {
            ErrorText.text = localizationService.Translate("chyba_nespravny_email");
            return;
        }

        if (PasswordText.text.Length < 8)
        {
            ErrorText.text = localizationService.Translate("chyba_kratke_heslo");
            return;
        }

        // The comparison is exact, e.g. a trailing space in one field makes the two differ.
        if (PasswordText.text != ConfirmedPasswordText.text)
        {
            ErrorText.text = localizationService.Translate("chyba_nepotvrdene_heslo");
            return;
        }

        Injector.Resolve<ServerApiService>().Register(
            EmailText.text,
            PasswordText.text,
            SystemInfo.deviceUniqueIdentifier,
            Application.platform.ToString(),
            configurationService.GetUserConfiguration(),
            OnRegister,
            OnError
        );

        UIButtonAdminRegister.StartSpinning();
    }

    /// <summary>
    /// A successful registration ends where a successful login does, without a separate login.
    /// </summary>
    private void OnRegister()
    {
        UIButtonAdminRegister.StopSpinning();

        Injector.Resolve<UIAuthManager>().OpenAuthPanel();
        UIState.SetAdmin(true);
        Injector.Resolve<UIAuthManager>().Back();
    }

    private void OnError(string error)
    {
        UIButtonAdminRegister.StopSpinning();

        // Unlike the login panel, this leaves admin mode as it is after an error.
        ErrorText.text = error;
    }
}
