/*
 * Edits one sequence of symbol cards in a scroll view and saves it either as a sequence or as a
 * task. Initialize loads a stored sequence's symbols through SetSymbol, which creates one card per
 * symbol and keeps _symbolsGO and _symbols index-aligned; RemoveSymbol and _baseClear depend on
 * that alignment. SaveSequence reads the cards back from ContentGO in their on-screen order, adds
 * or updates the stored row, and writes any recorded clip as a file named after the row id. It
 * then resets the panel to a new, empty sequence and flags the panels in RefreshAfterSave. _sm and
 * _audioClip are passed to the button line through Initialize and SetAudioClip.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelSequence: UIPanelCard
{
    public ScrollRect scrollRect;
    
    public GameObject ButtonLine;
    
    protected AudioClip _audioClip;

    private SequenceModel _sm;
    /// <summary>
    /// Panels flagged for refresh after each save; empty slots are skipped.
    /// </summary>
    public Transform[] RefreshAfterSave = new Transform[2];

    private void Awake()
    {
    }

    public void Start()
    {
        // Uses whatever id was set before Start; with the default -1 nothing is loaded, and the
        // buttons only receive the current model and clip.
        Initialize(_currentSequenceId);
    }
    
    public virtual void Initialize(int sequenceId)
    {
        _currentSequenceId = sequenceId;
        // -1 means a new sequence: the cards already shown and _sm are left as they are.
        if (sequenceId != -1)
        {
            // Unlike Clear, LightClear keeps _audioClip, _sm and the current id.
            LightClear();
            
            foreach (var symbol in SequenceModel.getSequenceSymbols(_currentSequenceId))
            {
                SetSymbol(symbol);
            }
            _sm = SequenceModel.GetSequence(_currentSequenceId);
        }

        // The buttons are re-initialised on every call, including -1, so they get the current
        // model, which may be null, and the current clip.
        var buttons = ButtonLine.GetComponentsInChildren<UIButtonSequence>();
        foreach (var button in buttons)
        {
            button.Initialize(_sm, _audioClip);
        }
    }

    public override void SetSymbol(SequenceSymbol symbol)
    {
        // Caps the panel at 100 cards; a further symbol is dropped without being added to either
        // list.
        if (_symbolsGO.Count >= 100)
        {
            return;
        }
        var draggableSymbol = Instantiate(
            ItemSequenceSymbolPrefab,
            Vector3.zero,
            Quaternion.identity,
            ContentGO
        );
        var itemPopup = draggableSymbol.GetComponent<UICardSequenceItemPopup>();
        // The prefab carries one of two card components; only the popup variant is also given this
        // panel.
        if (itemPopup != null)
        {
            itemPopup.Initialize(symbol, this);
        }
        else
        {
            draggableSymbol.GetComponent<UICardSequenceItem>().Initialize(symbol);
        }
        _symbolsGO.Add(draggableSymbol);
        _symbols.Add(symbol);
        // The scroll to the right end is deferred by 0.05 s instead of being done at once, so it
        // runs after the new card has been added to the content.
        Invoke("ScrollToRight", 0.05f);
    }

    protected List<GameObject> _symbolsGO = new List<GameObject>();
    
    protected int _currentSequenceId = -1;

    public void RemoveSymbol(SequenceSymbol symbol)
    {
        for (var i = 0; i < _symbols.Count; i++)
        {
            // Only the given entry is removed, not other copies of the same card.
            if (_symbols[i] == symbol)
            {
                // Using the same index in both lists keeps them aligned, and break stops after the
                // first match.
                _symbols.RemoveAt(i);
                Destroy(_symbolsGO[i]);
                _symbolsGO.RemoveAt(i);
                break;
            }
        }
    }

    public void ScrollToRight()
    {
        if (scrollRect)
        {
            scrollRect.horizontalNormalizedPosition = 1.0f;
        }
    }

    protected void LightClear()
    {
        _baseClear();
    }
    
    public override void Clear()
    {
        // The id is forgotten only when the panel holds no cards. An empty panel goes back to -1,
        // while a loaded one keeps its id until the caller resets it.
        if (_symbolsGO.Count == 0)
        {
            _currentSequenceId = -1;
        }
        _audioClip = null;
        _sm = null;
        _baseClear();
    }

    /// <summary>
    /// _symbols is always emptied. currentCardId is reset only when there were no card objects;
    /// otherwise each card object is destroyed instead.
    /// </summary>
    protected void _baseClear()
    {
        _symbols.Clear();
        
        if (_symbolsGO.Count == 0) {
            currentCardId = "";
            return;
        }

        for (var i = 0; i < _symbolsGO.Count; i++)
        {
            Destroy(_symbolsGO[i]);
        }
        _symbolsGO.Clear();
    }

    /// <summary>
    /// Ids come from the card components under ContentGO in hierarchy order, not from _symbols. For
    /// example, cards with ids 12 and 7, where the second has "and" set, give "12,7|and".
    /// </summary>
    public void SaveSequence(string type="")
    {
        var sequenceSymbols =
            ContentGO.GetComponentsInChildren<UICardSequenceItem>();
        if (sequenceSymbols.Length == 0)
        {
            return;
        }
        StringBuilder ids = new StringBuilder();
        string sep = "";
        foreach (var sequenceSymbol in sequenceSymbols)
        {
            ids.Append(sep);
            ids.Append(sequenceSymbol.GetSymbol().Id);
            if (sequenceSymbol.HasAnd())
            {
                ids.Append("|and");
            }
            sep = ",";
        }
        
        var audio = _sm != null ? _sm.Sound : "";
        // The first write keeps the loaded sound; a new row has an empty sound name because it has
        // no id yet to name the audio file.
        if (_currentSequenceId >= 0)
        {
            // Any type other than "task" writes through SequenceModel; the same split applies when
            // adding a new row.
            if (type == "task")
            {
                TaskModel.UpdateTask(ids.ToString(), audio, _currentSequenceId);
            }
            else
            {
                SequenceModel.UpdateSequence(ids.ToString(), audio, _currentSequenceId);     
            }
        }
        else
        {
            if (type == "task")
            {
                _currentSequenceId =  TaskModel.AddSequence(ids.ToString(), audio);
            }
            else
            {
                _currentSequenceId = SequenceModel.AddSequence(ids.ToString(), audio);    
            }
        }

        // The clip is written only after the row exists, so its id can name the file. For example,
        // id 42 is saved to custom/Audio/Sequence/42 under persistentDataPath, and a second update
        // sets the sound to "42".
        if (_audioClip != null)
        {
            var path = Path.Combine(Application.persistentDataPath, "custom", "Audio", "Sequence",
                _currentSequenceId.ToString());
            SavWav.Save(path, _audioClip);
            audio = _currentSequenceId.ToString();
            if (type == "task")
            {
                TaskModel.UpdateTask(ids.ToString(), audio, _currentSequenceId);
            }
            else
            {
                SequenceModel.UpdateSequence(ids.ToString(), audio, _currentSequenceId);    
            }
        }

        // Clear runs while cards are still present, so it keeps the id; the explicit -1 then
        // starts a new sequence, and Initialize(-1) rebinds the buttons with a null model and
        // clip.
        Clear();
        _currentSequenceId = -1;
        Initialize(_currentSequenceId);

        foreach (Transform t in RefreshAfterSave)
        {
            if (t != null)
            {
                // Each non-null entry must carry an IRefreshable component. This only sets a flag;
                // the rebuild happens when that panel's RefreshContent runs.
                t.GetComponent<IRefreshable>().SetNeedRefresh();
            }
        }
    }

    public void SaveTaskSequence()
    {
        SaveSequence("task");
    }
    
    public void PlaySequence()
    {
        // An unsaved recorded clip takes precedence over the stored sound, which is loaded from
        // Sound plus ".wav".
        if (_audioClip != null)
        {
            AudioUtil.PlayOneShot(_audioClip);
        }
        else if (_sm != null && _sm.Sound.Length > 0)
        {
            AudioUtil.PlayCustomAudioClip(
                Path.Combine(Application.persistentDataPath, "custom", "Audio", "Sequence", _sm.Sound + ".wav"));
        }
    }
    
    public AudioClip GetAudioClip()
    {
        return _audioClip;
    }

    public void SetAudioClip(AudioClip audioClip)
    {
        _audioClip = audioClip;
        // A null clip clears the field but does not reach the buttons, which keep the clip they
        // were last given.
        if (_audioClip != null)
        {
            foreach (var button in ButtonLine.GetComponentsInChildren<UIButtonSequence>())
            {
                button.Initialize(_sm, _audioClip);
            }
        }
    }
}
