/*
 * Runs either a configuration reset or a web update as a coroutine on this button, showing
 * progress in a child Text named Progress beside a PercentSymbol text. Awake hides both texts.
 * Before each run, _getProgressText shows them again, sets the progress to 0 and passes the
 * Progress text to the ConfigurationService coroutine.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIButtonAdminReset : MonoBehaviour
{
    public void Awake()
    {
        Text[] texts = GetComponentsInChildren<Text>();
        foreach (Text text in texts)
        {
            if (text.name == "Progress" || text.name == "PercentSymbol")
            {
                text.gameObject.SetActive(false);
            }
        }
    }

    public void Update()
    {
    }

    public void OnClick()
    {
        StartCoroutine(Injector.Resolve<ConfigurationService>().ResetConfiguration(_getProgressText()));
    }

    public void UpdateData()
    {
        StartCoroutine(Injector.Resolve<ConfigurationService>().UpdateConfigurationFromWeb(_getProgressText()));
    }

    private Text _getProgressText()
    {
        // Passing true includes inactive children, which is needed because Awake deactivated both
        // texts.
        Text[] texts = this.GetComponentsInChildren<Text>(true);
        Text progressText = null;
        foreach (Text text in texts)
        {
            if (text.name == "Progress")
            {
                text.gameObject.SetActive(true);
                text.text = "0";
                progressText = text;
            }
            else if (text.name == "PercentSymbol")
            {
                text.gameObject.SetActive(true);
            }
        }
        return progressText;
    }
}
