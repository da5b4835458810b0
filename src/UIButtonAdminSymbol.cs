/*
 * Shows a symbol's name and drawn image; a click opens the edit panel for that symbol. Initialize
 * must run before any click.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonAdminSymbol : MonoBehaviour
{
    public Transform ImageContainer;
    public Text Text;

    DrawingService _drawingService;
    UIAdminManager _uiAdminManager;
    Symbol _symbol;

    public void Initialize(Symbol symbol)
    {
        _drawingService = Injector.Resolve<DrawingService>();
        _uiAdminManager = Injector.Resolve<UIAdminManager>();

        _symbol = symbol;
        Text.text = symbol.Name;
        _drawingService.Draw(_symbol, ImageContainer);
    }

    public void OnClick()
    {
        _uiAdminManager.OpenAdminEditSymbolPanel(_symbol);
    }
}
