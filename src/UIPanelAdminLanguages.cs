/*
 * Sets up the preset language buttons, one for each Language enum value in declaration order;
 * LanguageButtons needs at least as many entries as the enum has values.
 */
using UnityEngine;

public class UIPanelAdminLanguages : MonoBehaviour
{
    public GameObject ButtonChangeLanguagePrefab;

    public Transform ContentGO;

    public GameObject[] LanguageButtons;

    private void Awake()
    {
        Injector.Bind<UIPanelAdminLanguages>(this);
    }

    public void Refresh()
    {
        Language[] languages = (Language[])System.Enum.GetValues(typeof(Language));

        int i = 0;
        foreach (Language language in languages)
        {
            LanguageButtons[i].GetComponent<UIButtonAdminLanguage>().Initialize(language);
            ++i;
        }
    }
}
