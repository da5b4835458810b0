/*
 * Keeps a static list, shared by every caller, of the cards chosen for printing and matched by Id,
 * plus a list of refreshable views. SetSelected adds a card at most once or removes it.
 * GetSelected returns the live list itself, so callers see later changes. RefreshRefreshables
 * calls RefreshContent on each registered view that is not null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelPrintManage : MonoBehaviour
{
    protected static List<IRefreshable> _refreshables = new List<IRefreshable>();
    protected static List<Symbol> _printSelectedSymbols = new List<Symbol>();

    void Start() {}

    void Update() {}

    public static void SetSelected( Symbol symbol, bool selected )
    {
        if (selected)
        {
            _addSymbol(symbol);
        }
        else
        {
            _removeSymbol(symbol);
        }
    }

    public static bool IsSelected( Symbol symbol ) 
    {
        foreach( Symbol _singleSymbol in _printSelectedSymbols )
        {
            if( _singleSymbol.Id == symbol.Id ) 
                return true;
        }

        return false;
    }

    public static void ClearSelectedAll() 
    {
        _printSelectedSymbols.Clear();
    }

    public static List<Symbol> GetSelected() 
    {
        return _printSelectedSymbols;
    }

    protected static void _addSymbol( Symbol symbol ) 
    {
        bool alreadyExists = false;

        // The scan compares ids, so a different Symbol object with the same Id counts as already
        // selected.
        for (int i = 0; i < _printSelectedSymbols.Count; i++) 
        {
            if (_printSelectedSymbols[i].Id == symbol.Id) 
            {
                alreadyExists = true;
            }
        }

        if (alreadyExists) 
        {
            return;
        }

        _printSelectedSymbols.Add(symbol);
    }

    protected static void _removeSymbol( Symbol symbol ) 
    {
        for (int i = 0; i < _printSelectedSymbols.Count; i++) 
        {
            if( _printSelectedSymbols[i].Id == symbol.Id ) 
            {
                _printSelectedSymbols.RemoveAt(i);
            }
        }
    }

    public static void RegisterRefreshable( IRefreshable refreshable )
    {
        // Nothing in this class removes a registration, and the same view can be added twice.
        _refreshables.Add(refreshable);
    }

    public static void RefreshRefreshables()
    {
        foreach (var refreshable in _refreshables)
        {
            if (refreshable != null)
            {
                refreshable.RefreshContent();
            }
        }
    }
}
