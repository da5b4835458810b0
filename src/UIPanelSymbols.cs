/*
 * Shows one category's symbols as buttons under ContentGO, optionally limited to selected symbols.
 * OpenCategory destroys the previous buttons, re-initialises the add slot if there is one, and
 * creates a button per symbol. Each button either adds cards to the panel found on SequencePanel
 * or, when it lacks that component, acts as a selection popup tied to the symbol editor and to
 * this list. Refresh and RefreshContent reopen the last category, the latter only after
 * SetNeedRefresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPanelSymbols : MonoBehaviour, IRefreshable
{
    public GameObject ButtonSymbolPrefab;

    public Transform ContentGO;

    public Transform SequencePanel;
    
    public Transform PanelSymbolEdit;

    public bool FilterSymbols = false;

    protected Category _category;
    
    /// <summary>
    /// Buttons created by the last OpenCategory; the next call destroys them.
    /// </summary>
    protected Queue<GameObject> _symbols = new Queue<GameObject>();

    private void Awake()
    {
    }

    public virtual void OpenCategory(Category category)
    {
        _category = category;
        while (_symbols.Count > 0)
        {
            Destroy(_symbols.Dequeue());
        }
        
        // Both panels stay null when their transforms are unset, and the buttons then receive
        // null.
        UIPanelCard uiPanelCard = null;
        if (SequencePanel != null)
        {
            uiPanelCard = SequencePanel.GetComponent<UIPanelCard>();
        }
        // The add slot lives under ContentGO but is not in _symbols, so the clearing above leaves
        // it in place.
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
                // With FilterSymbols off every symbol is shown; with it on, only those with
                // IsSelected. For example, three symbols with one selected give one button.
                if (!FilterSymbols || symbol.IsSelected) {
                    var newSymbol = Instantiate(
                        ButtonSymbolPrefab,
                        Vector3.zero,
                        Quaternion.identity,
                        ContentGO);
                    var cardButton = newSymbol.GetComponent<UICardButtonItem>();
                    if (cardButton != null)
                    {
                        cardButton.SetPanelCard(uiPanelCard);
                        cardButton.Initialize(symbol);
                    }
                    else
                    {
                        // A prefab without UICardButtonItem must carry UISymbolSelectPopup.
                        var popup = newSymbol.GetComponent<UISymbolSelectPopup>();
                        popup.Initialize(symbol);
                        popup.SetPanelSymbolEdit(uiPanelSymbolNew);
                        popup.SetCurrentRefreshSymbolList(this);
                    }
                    _symbols.Enqueue(newSymbol);
                }
            }
        }

    public void Refresh()
    {
        // Does nothing until a category has been opened.
        if (_category != null)
        {
            OpenCategory(_category);    
        }
    }

    private bool _needRefresh = true;

    public bool RefreshContent()
    {
        if (_needRefresh)
        {
            Refresh();
            _needRefresh = false;
            return true;
        }

        _needRefresh = false;
        return false;
    }
    
    public void SetNeedRefresh() {
        _needRefresh = true;
    }
}
