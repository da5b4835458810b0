/*
 * Edits a category's name in an input field. Finishing the edit writes the new name, saves the
 * user configuration and marks category panels for refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIInputCategoryName : MonoBehaviour
{
    public InputField Input;
    private Category _category;
    private ConfigurationService _configurationService;

    public void Initialize(Category category)
    {
        _category = category;
        this._configurationService = Injector.Resolve<ConfigurationService>();
        Input.text = _category.Name;
    }

    public void OnEndEdit(string text)
    {
        _category.Name = Input.text;
        _configurationService.SaveUserConfigurationToFile();
        Injector.Resolve<UIGlobal>().RefreshCategories();
    }
}
