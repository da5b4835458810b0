/*
 * Applies one color to one layer of a drawing. On click it sets the layer color, runs the callback
 * given to Initialize, saves the user configuration and refreshes categories and cards. Initialize
 * must supply all of these first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIButtonColorVariant : MonoBehaviour
{
    IDrawable _drawing;
    Int32 _layerId;
    String _hexColor;
    Action _onDrawCallback;
    ConfigurationService _configurationService;

    public void Initialize(IDrawable drawing, Int32 layerId, String hexColor, Action onDrawCallback)
    {
        _drawing = drawing;
        _layerId = layerId;
        _hexColor = hexColor;
        _onDrawCallback = onDrawCallback;

        _configurationService = Injector.Resolve<ConfigurationService>();
    }

    public void OnClick()
    {
        _drawing.SetLayerColor(_layerId, _hexColor);
        _onDrawCallback();
        _configurationService.SaveUserConfigurationToFile();
        Injector.Resolve<UIGlobal>().RefreshCategories();
        Injector.Resolve<UIGlobal>().RefreshCards();
    }
}
