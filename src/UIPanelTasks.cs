/*
 * Task version of the symbol picker. It does the same clearing, add-slot setup and filtering as
 * UIPanelSymbols, with the same popup fallback, but its buttons are UICardButtonTaskItem linked to
 * the UIPanelTask found on SequencePanel.
 */
using UnityEngine;

public class UIPanelTasks : UIPanelSymbols
{
    public override void OpenCategory(Category category)
    {
        _category = category;
        while (_symbols.Count > 0)
        {
            Destroy(_symbols.Dequeue());
        }
        
        UIPanelTask uiPanelTask = null;
        if (SequencePanel != null)
        {
            uiPanelTask = SequencePanel.GetComponent<UIPanelTask>();
        }
        UISymbolAdd addSlot = ContentGO.GetComponentInChildren<UISymbolAdd>();
        if (addSlot != null)
        {
            addSlot.Initialize(category);
        }

        UIPanelSymbolNew uiPanelSymbolNew = null;
        if (PanelSymbolEdit != null)
        {
            uiPanelSymbolNew = PanelSymbolEdit.GetComponent<UIPanelSymbolNew>();
        }

        foreach (var symbol in _category.GetSymbols())
        {
            // With FilterSymbols on, only symbols with IsSelected get a button.
            if (!FilterSymbols || symbol.IsSelected)
            {
                var newSymbol = Instantiate(
                    ButtonSymbolPrefab,
                    Vector3.zero,
                    Quaternion.identity,
                    ContentGO);
                // A prefab without UICardButtonTaskItem must carry UISymbolSelectPopup.
                var cardButton = newSymbol.GetComponent<UICardButtonTaskItem>();
                if (cardButton != null)
                {
                    cardButton.SetPanelCard(uiPanelTask);
                    cardButton.Initialize(symbol);
                }
                else
                {
                    var popup = newSymbol.GetComponent<UISymbolSelectPopup>();
                    popup.Initialize(symbol);
                    popup.SetPanelSymbolEdit(uiPanelSymbolNew);
                    popup.SetCurrentRefreshSymbolList(this);
                }

                _symbols.Enqueue(newSymbol);
            }
        }
    }
}
