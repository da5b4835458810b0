/*
 * Edits a card as a sequence of SequenceSymbol items: each symbol in _symbols has a matching
 * spawned item GameObject in _symbolGOs, added together by SetSymbol and removed together by
 * Clear. Initialize and Refresh clear the panel and show one symbol, GetCard hands out the first
 * symbol and creates a custom placeholder when the panel is empty, and PlaySequence plays the
 * symbols in order, one at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
 * Generic panel handling editing a card
 */
public class UIPanelCard : MonoBehaviour
{
    public GameObject ItemSequenceSymbolPrefab;
    public Transform ContentGO;
    public bool AutoClearSequence = true;
    protected string currentCardId;
    protected Queue<GameObject> _symbolGOs = new Queue<GameObject>();
    protected List<SequenceSymbol> _symbols = new List<SequenceSymbol>();

    public virtual void Initialize(string cardId)
    {
        Clear();
        currentCardId = cardId;

        // The stored symbol must be a SequenceSymbol, or the cast throws.
        Symbol symbol = (SequenceSymbol) Injector.Resolve<App>().GetSymbolById(cardId);
        symbol = Symbol.getUpdatedSymbol(cardId, symbol);
        SetSymbol((SequenceSymbol) symbol);
    }

    public virtual void Refresh(IDrawable symbol)
    {
        Clear();
        SetSymbol((SequenceSymbol)symbol);
        // The id is set after Clear, which resets it to "" when the panel held no items.
        currentCardId = ((Symbol)symbol).Id;
    }

    public virtual SequenceSymbol GetCard()
    {
        if (_symbols.Count == 0)
        {
            SequenceSymbol symbol = new SequenceSymbol();
            symbol.IsCustom = true;
            symbol.Id = "-1";
            _symbols.Add(symbol);
        }
        else if (_symbols.Count == 1 && _symbols[0].Id == "")
        {
            // A single symbol with an empty id is turned into a new custom card, so
            // UIManageCard.SaveCard adds it instead of updating it.
            _symbols[0].IsCustom = true;
            _symbols[0].Id = "-1";
        }

        return _symbols[0];
    }

    public virtual void SetSymbol(SequenceSymbol symbol)
    {
        // With AutoClearSequence the panel holds at most one item; without it each call appends,
        // building a sequence.
        if (_symbolGOs.Count >= 1 && AutoClearSequence == true)
        {
            Clear();
        }

        var symbolGO = Instantiate(ItemSequenceSymbolPrefab, Vector3.zero, Quaternion.identity, ContentGO);
        var uiCardSequenceItemEdit = symbolGO.GetComponent<UICardSequenceItemEdit>();

        if (uiCardSequenceItemEdit != null)
        {
            uiCardSequenceItemEdit.SetPanelCard(this);
            uiCardSequenceItemEdit.Initialize(symbol);
        }
        else
        {
            // The prefab must carry either an edit item or a popup item component.
            var uiCardSequenceItemPopup = symbolGO.GetComponent<UICardSequenceItemPopup>();
            uiCardSequenceItemPopup.SetPanelCard(this);
            uiCardSequenceItemPopup.Initialize(symbol);
        }

        _symbolGOs.Enqueue(symbolGO);
        _symbols.Add(symbol);

        var input = symbolGO.GetComponentInChildren<InputField>();
        if (input != null)
        {
            input.text = symbol.Name;
        }

        UIStateManageCard uiStateManageCard = Injector.Resolve<UIStateManageCard>();
        // Kick the color picker field
        if (uiStateManageCard != null)
        {
            uiStateManageCard.ShowColorPicker();
        }
    }

    protected virtual void PlaySymbol(Symbol symbol)
    {
    }

    public virtual void PlaySequence()
    {
        StartCoroutine(PlaySequenceCoroutine());
    }

    protected IEnumerator PlaySequenceCoroutine()
    {
        // A request made while audio is already playing is dropped, not queued; between symbols
        // the loop waits frame by frame until the previous sound ends.
        if (AudioUtil.IsPlaying())
        {
            yield break;
        }

        foreach (Symbol symbol in _symbols)
        {
            PlaySymbol(symbol);

            while (AudioUtil.IsPlaying())
            {
                yield return null;
            }
        }
    }

    public virtual void Clear()
    {
        _symbols.Clear();

        if (_symbolGOs.Count == 0)
        {
            currentCardId = "";
            return;
        }

        while (_symbolGOs.Count > 0)
        {
            Destroy(_symbolGOs.Dequeue());
        }
    }
}
