/*
 * Edits a symbol's name in an input field. Finishing the edit writes the name, saves the user
 * configuration and marks card panels for refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIInputSymbolName : MonoBehaviour
{
    public InputField Input;
    private Symbol _symbol;
    private ConfigurationService _configurationService;

    public void Initialize(Symbol symbol)
    {
        _symbol = symbol;
        this._configurationService = Injector.Resolve<ConfigurationService>();
        Input.text = _symbol.Name;
    }

    public void OnEndEdit(string text)
    {
        _symbol.Name = Input.text;
        _configurationService.SaveUserConfigurationToFile();
        Injector.Resolve<UIGlobal>().RefreshCards();
    }
}
