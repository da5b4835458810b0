/*
 * Print variant of the symbol list. It lists every symbol of the category whatever FilterSymbols
 * says, uses UISymbolSelectPrint buttons, and has no add slot or panel links.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelSymbolsPrint : UIPanelSymbols
{
    void Start()
    {
    }

    void Update()
    {
    }



    public override void OpenCategory(Category category)
    {
        _category = category;
        while (_symbols.Count > 0)
        {
            Destroy(_symbols.Dequeue());
        }

        foreach (var symbol in _category.GetSymbols())
        {
            var newSymbol = Instantiate(
                ButtonSymbolPrefab,
                ContentGO);
            // The button prefab must carry UISymbolSelectPrint.
            newSymbol.GetComponent<UISymbolSelectPrint>().Initialize(symbol);
            _symbols.Enqueue(newSymbol);
        }
    }
}
