/*
 * Opens the symbol edit screen for a card id: the edit panel and the category picker are set up
 * for that id before the canvas switches to the edit panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelManageSymbol : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject EditPanelSymbol;
    public GameObject PanelCategoriesPicker;

    public void Awake()
    {
        Injector.Bind<UIPanelManageSymbol>(this);
    }

    void Start() {}

    void Update() {}

    public void EditSymbol( string symbolId )
    {
        EditPanelSymbol.GetComponent<UIPanelSymbol>().Initialize(symbolId);
        PanelCategoriesPicker.GetComponent<UICategoriesPickerNewCardPanel>().SetSelectedSymbolCategories(symbolId);
        Canvas.GetComponent<UIState>().ShowPanelSymbolEdit();
    }
}
