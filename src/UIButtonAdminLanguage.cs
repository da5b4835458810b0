/*
 * Button for one language. Initialize labels it with the translation of the language's lower-case
 * name, and a click switches the app language and returns to the default auth panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonAdminLanguage : MonoBehaviour 
{
    public Text Text;

    LocalizationService _localizationService;
    UIAuthManager _uiAuthManager;
    Language _language;

    public void Initialize(Language language)
    {
        _localizationService = Injector.Resolve<LocalizationService>();
        _uiAuthManager = Injector.Resolve<UIAuthManager>();

        _language = language;
        Text.text = _localizationService.Translate(language.ToString().ToLower());
    }

    public void OnClick()
    {
        _localizationService.ChangeLanguage(_language);
        _uiAuthManager.OpenAuthPanel();
    }
}
