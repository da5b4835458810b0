// Builds the account screen of the scene.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The account screen: UIAuthManager and its five panels.
    /// </summary>
    static void BuildAuth(Transform canvas)
    {
        // Each of the five panels comes from AuthPanel, so each has a ButtonBack, for example at
        // "Auth/LoginPanel/ButtonBack".
        UIAuthManager manager = Make("Auth", canvas).AddComponent<UIAuthManager>();
        manager.DefaultPanel = AuthPanel("DefaultPanel", manager.transform);
        manager.LanguagesPanel = AuthPanel("LanguagesPanel", manager.transform);
        manager.RegisterPanel = AuthPanel("RegisterPanel", manager.transform);
        manager.LoginPanel = AuthPanel("LoginPanel", manager.transform);
        manager.SyncPanel = AuthPanel("SyncPanel", manager.transform);

        Transform main = manager.DefaultPanel.transform;
        UIPanelAdmin admin = main.gameObject.AddComponent<UIPanelAdmin>();
        admin.UIButtonAdminOpenRegistration = AuthButton<UIButtonAdminOpenRegistration>("ButtonRegister", main, "Register");
        admin.UIButtonAdminOpenLogin = AuthButton<UIButtonAdminOpenLogin>("ButtonLogin", main, "Log in");
        admin.UIButtonAdminOpenSync = AuthButton<UIButtonAdminOpenSync>("ButtonSync", main, "Sync");
        admin.UIButtonAdminLogout = AuthButton<UIButtonAdminLogout>("ButtonLogout", main, "Log out");
        // Languages is not stored in any field; its click reaches its own OnClick only.
        AuthButton<UIButtonAdminLanguages>("ButtonLanguages", main, "Languages");
        UIButtonAdminReset reset = AuthButton<UIButtonAdminReset>("ButtonReset", main, "Reset");
        // Progress and the "%" sign are children of the reset button, placed after whatever
        // children AuthButton already gave it.
        Label("Progress", reset.transform, "");
        Label("PercentSymbol", reset.transform, "%");
        // Update data calls the reset script's UpdateData directly, so it acts on the same script
        // instance as the Reset button.
        Btn("ButtonUpdateData", main, "Update data", reset.UpdateData);
        UIPanelAuthDefault authDefault = main.gameObject.AddComponent<UIPanelAuthDefault>();
        authDefault.ButtonRegister = admin.UIButtonAdminOpenRegistration.gameObject;
        authDefault.ButtonLogin = admin.UIButtonAdminOpenLogin.gameObject;
        authDefault.ButtonLogout = admin.UIButtonAdminLogout.gameObject;
        authDefault.ButtonReset = reset.gameObject;

        UIPanelAdminLanguages languages = manager.LanguagesPanel.AddComponent<UIPanelAdminLanguages>();
        languages.ContentGO = Make("Content", languages.transform).transform;
        // One button per name of the Language enum. LanguageButtons[i] follows the order returned
        // by Enum.GetNames, which is sorted by underlying value.
        string[] names = Enum.GetNames(typeof(Language));
        languages.LanguageButtons = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            UIButtonAdminLanguage language = AuthButton<UIButtonAdminLanguage>("Button" + names[i], languages.ContentGO, "");
            // Takes child 0 of the button as its label Text, the same child AuthButton treats as
            // the label.
            language.Text = language.transform.GetChild(0).GetComponent<Text>();
            languages.LanguageButtons[i] = language.gameObject;
        }

        UIPanelAdminRegister register = manager.RegisterPanel.AddComponent<UIPanelAdminRegister>();
        // EmailText receives the input's Text component, while PasswordText and
        // ConfirmedPasswordText receive the InputField itself.
        register.EmailText = AuthInput("Email", register.transform).textComponent;
        register.PasswordText = AuthInput("Password", register.transform);
        register.ConfirmedPasswordText = AuthInput("ConfirmPassword", register.transform);
        register.ErrorText = Label("Error", register.transform, "");
        register.UIButtonAdminRegister = AuthButton<UIButtonAdminRegister>("ButtonRegister", register.transform, "Register");

        UIPanelAdminLogin login = manager.LoginPanel.AddComponent<UIPanelAdminLogin>();
        login.EmailText = AuthInput("Email", login.transform).textComponent;
        login.PasswordText = AuthInput("Password", login.transform);
        login.ErrorText = Label("Error", login.transform, "");
        login.UIButtonAdminLogin = AuthButton<UIButtonAdminLogin>("ButtonLogin", login.transform, "Log in");
        // The login panel gets the manager's GameObject.
        login.AuthManager = manager.gameObject;

        UIPanelAdminSync sync = manager.SyncPanel.AddComponent<UIPanelAdminSync>();
        sync.UIButtonAdminLoadConfig = AuthButton<UIButtonAdminLoadConfig>("ButtonLoad", sync.transform, "Load");
        sync.UIButtonAdminSaveConfig = AuthButton<UIButtonAdminSaveConfig>("ButtonSave", sync.transform, "Save");
        sync.SuccessText = Label("Success", sync.transform, "");
        sync.ErrorText = Label("Error", sync.transform, "");
    }

    /// <summary>
    /// Every panel made here starts with a back button whose script is UIButtonBackAuth.
    /// </summary>
    static GameObject AuthPanel(string name, Transform parent)
    {
        GameObject panel = Make(name, parent);
        AuthButton<UIButtonBackAuth>("ButtonBack", panel.transform, "Back");
        return panel;
    }

    /// <summary>
    /// A button whose script's OnClick the button calls; a spinner button also gets its Spin image
    /// and hides its label while spinning.
    /// </summary>
    static T AuthButton<T>(string name, Transform parent, string label) where T : MonoBehaviour
    {
        Button button = Btn(name, parent, label, null);
        T script = button.gameObject.AddComponent<T>();
        // The runtime type test lets any script deriving from UIButtonAdminSpin get a spinner.
        // Child 0, the label, becomes HideTarget, and a "Spin" child with an Image is added. With
        // no sprite set, "show" prints image=none for it.
        if (script is UIButtonAdminSpin spin)
        {
            spin.HideTarget = button.transform.GetChild(0).gameObject;
            spin.Spin = Make("Spin", button.transform);
            spin.Spin.AddComponent<Image>();
        }
        // Same reflection wiring as AdminButton: T needs a single public, parameterless void
        // OnClick, otherwise CreateDelegate or GetMethod throws.
        button.onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), script, typeof(T).GetMethod("OnClick")));
        return script;
    }

    static InputField AuthInput(string name, Transform parent)
    {
        // Unlike AdminInput, the field keeps the name it is given, so "Email" and "Password" are
        // addressable as separate children.
        InputField input = Make(name, parent).AddComponent<InputField>();
        input.textComponent = Label("Text", input.transform, "");
        return input;
    }
}
