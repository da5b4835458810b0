/*
 * Task counterpart of the sequence editor, with the same card list, 100-card cap, scrolling and
 * save flow. It stores data through TaskModel with TaskSymbol entries and keeps audio under the
 * Task folder. Refresh replaces the contents with a single card, and GetCard returns the first
 * entry, creating a custom entry with id "-1" when there is none. SaveSequence writes the task,
 * resets the panel to a new empty task, and flags the panels in RefreshAfterSave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelTask: UIPanelCard
{
	public ScrollRect scrollRect;
	
    public GameObject ButtonLine;

    public Transform[] RefreshAfterSave = new Transform[2];

    protected List<GameObject> _symbolsGO = new List<GameObject>();
    
    /// <summary>
    /// Kept index-aligned with _symbolsGO by SetSymbol and RemoveSymbol.
    /// </summary>
    protected List<TaskSymbol> _taskSymbols = new List<TaskSymbol>();

    protected int _currentSequenceId = -1;

    protected AudioClip _audioClip;
    
    /// <summary>
    /// Stored task loaded by Initialize; null for a new task. Its Sound is what a save keeps when
    /// no clip was recorded.
    /// </summary>
    private TaskModel _tm;

    public void Start()
    {
        Initialize(_currentSequenceId);
    }
    
    public virtual void Initialize(int sequenceId)
    {
        _currentSequenceId = sequenceId;
        // -1 means a new task: the cards already shown and _tm are left as they are.
        if (sequenceId != -1)
        {
            LightClear();
            foreach (var symbol in TaskModel.getTaskSymbols(_currentSequenceId))
            {
                SetSymbol(symbol);
            }
            _tm = TaskModel.GetSequence(_currentSequenceId);
        }

        var buttons = ButtonLine.GetComponentsInChildren<UIButtonSequence>();
        foreach (var button in buttons)
        {
            button.Initialize(_tm, _audioClip);
        }
    }

    /// <summary>
    /// Clear resets the id only when no cards were shown. The drawable must be both a TaskSymbol
    /// and a Symbol, because it is cast to each.
    /// </summary>
    public override void Refresh(IDrawable symbol)
    {
        Clear();
        SetSymbol((TaskSymbol) symbol);
        currentCardId = ((Symbol) symbol).Id;
    }
    
    public TaskSymbol GetCard()
    {
        // An empty list gets a new custom entry with id "-1". A single entry with an empty id is
        // turned into such an entry in place. In every other case the first entry is returned
        // unchanged.
        if (_taskSymbols.Count <= 0)
        {
            var symbol = new TaskSymbol();
            symbol.IsCustom = true;
            symbol.Id = "-1";
            _taskSymbols.Add(symbol);
        }
        else if (_taskSymbols.Count == 1 && _taskSymbols[0].Id == "")
        {
            _taskSymbols[0].IsCustom = true;
            _taskSymbols[0].Id = "-1";
        }
        return _taskSymbols[0];
    }


    public void SetSymbol(TaskSymbol symbol)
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
        if (itemPopup != null)
        {
            itemPopup.Initialize(symbol, this);
            
        }
        else
        {
            draggableSymbol.GetComponent<UICardSequenceItem>().Initialize(symbol);
        }
        _symbolsGO.Add(draggableSymbol);
        _taskSymbols.Add(symbol);
        // The scroll to the right end is deferred by 0.05 s instead of being done at once.
        Invoke("ScrollToRight", 0.05f);
    }

    public void RemoveSymbol(TaskSymbol symbol)
    {
        // _taskSymbols and _symbolsGO are index-aligned; only the given entry is removed, not
        // other copies of the same card.
        for (int i = 0; i < _taskSymbols.Count; i++)
        {
            if (_taskSymbols[i] == symbol)
            {
                _taskSymbols.RemoveAt(i);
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
        // Keeps _audioClip, _tm and the current id, unlike Clear.
        _baseClear(false);
    }

    public override void Clear()
    {
        if (_symbolsGO.Count == 0)
        {
            _currentSequenceId = -1;
        }
        _audioClip = null;
        _tm = null;
        _baseClear(true);
    }

    protected void _baseClear(bool force = false)
    {
        // currentCardId is reset only when there were no card objects. The _symbolGOs queue is
        // drained only on the other path.
        _taskSymbols.Clear();
        if (_symbolsGO.Count == 0) {
            currentCardId = "";
            return;
        }
        for (var i = 0; i < _symbolsGO.Count; i++)
        {
            Destroy(_symbolsGO[i]);
        }
        _symbolsGO.Clear();
        while (_symbolGOs.Count > 0)
        {
            Destroy(_symbolGOs.Dequeue());
        }
    }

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
        // Ids follow hierarchy order under ContentGO. For example, cards 3 and 9, where the first
        // has "and" set, give "3|and,9".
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
        
        var audio = _tm != null ? _tm.Sound : "";
        // The first write keeps the loaded sound; a new task has an empty one because it has no id
        // yet, and the audio pass below fills it in.
        if (_currentSequenceId >= 0)
        {
            TaskModel.UpdateTask(ids.ToString(), audio, _currentSequenceId);     
        }
        else
        {
            _currentSequenceId =  TaskModel.AddSequence(ids.ToString(), audio);    
        }

        // For example, new task id 5 saves the clip to custom/Audio/Task/5 under
        // persistentDataPath, and a second update sets the sound to "5".
        if (_audioClip != null)
        {
            var path = Path.Combine(Application.persistentDataPath, "custom", "Audio", "Task",
                _currentSequenceId.ToString());
            SavWav.Save(path, _audioClip);
            audio = _currentSequenceId.ToString();
            TaskModel.UpdateTask(ids.ToString(), audio, _currentSequenceId);    
        }

        // Clear keeps the id while cards are present, so the explicit -1 is what starts a new
        // task.
        Clear();
        _currentSequenceId = -1;
        Initialize(_currentSequenceId);

        foreach (Transform t in RefreshAfterSave)
        {
            if (t != null)
            {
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
        // An unsaved recorded clip takes precedence over the stored sound file, Sound plus ".wav"
        // in the Task folder.
        if (_audioClip != null)
        {
            AudioUtil.PlayOneShot(_audioClip);
        }
        else if (_tm != null && _tm.Sound.Length > 0)
        {
            AudioUtil.PlayCustomAudioClip(
                Path.Combine(Application.persistentDataPath, "custom", "Audio", "Task", _tm.Sound + ".wav"));
        }
    }
    
    public AudioClip GetAudioClip()
    {
        return _audioClip;
    }

    public void SetAudioClip(AudioClip audioClip)
    {
        _audioClip = audioClip;
        // A null clip clears the field but does not reach the buttons.
        if (_audioClip != null)
        {
            foreach (var button in ButtonLine.GetComponentsInChildren<UIButtonSequence>())
            {
                button.Initialize(_tm, _audioClip);
            }
        }
    }
}
