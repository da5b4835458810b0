/*
 * Lists every saved sequence as a row under Content and binds itself in the Injector so that rows
 * can reach it. Refresh rebuilds all rows from SequenceModel. RefreshContent rebuilds only after
 * SetNeedRefresh, which the editor calls after a save. DeleteSequence removes one row together
 * with its stored record, and EditSequence opens the editor on a stored sequence.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPanelSequences : MonoBehaviour, IRefreshable
{
    public GameObject PanelSequenceRowPrefab;

    public Transform Content;
    
    public Transform PanelSequenceInit;
    
    /// <summary>
    /// Row objects in creation order; Clear and DeleteSequence keep this list matched to the rows
    /// under Content.
    /// </summary>
    protected List<GameObject> _sequenceRows = new List<GameObject>();

    private void Awake()
    {
        Injector.Bind<UIPanelSequences>(this);
    }
    

    public void Start()
    {
        Refresh();
    }

    
    private void Update()
    {
    }

    public void Refresh()
    {
        Clear();
        var sequences = SequenceModel.GetSequences(true);
        foreach (var sequence in sequences)
        {
            var row = Instantiate(
                PanelSequenceRowPrefab,
                Vector3.zero,
                Quaternion.identity,
                Content);
            var sequenceRow = row.GetComponent<UIPanelSequenceRow>();
            _sequenceRows.Add(row);
            sequenceRow.Initialize(sequence);
        }
    }

    /// <summary>
    /// Starts true, so the first RefreshContent rebuilds even though Start has already called
    /// Refresh.
    /// </summary>
    protected bool _needRefresh = true;

    /// <summary>
    /// Returns whether a rebuild happened; the flag ends up false on both paths.
    /// </summary>
    public virtual bool RefreshContent()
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
    
    public void Clear()
    {
        while (_sequenceRows.Count > 0)
        {
            Destroy(_sequenceRows[0]);
            _sequenceRows.RemoveAt(0);
        }
    }

    public virtual void DeleteSequence(int sequenceId)
    {
        var index = 0;
        // index tracks the current row's position. Returning right after RemoveAt avoids
        // continuing the foreach over a changed list. An id with no row deletes nothing, not even
        // the stored record.
        foreach (var row in _sequenceRows)
        {
            if (row.GetComponent<UIPanelSequenceRow>().GetId() == sequenceId)
            {
                Destroy(_sequenceRows[index]);
                _sequenceRows.RemoveAt(index);
                SequenceModel.Delete(sequenceId);
                return;
            }
            index++;
        }
    }

    /// <summary>
    /// Switches to the edit screen before loading the sequence into the editor panel, whose
    /// lookups find nothing while it is hidden.
    /// </summary>
    public void EditSequence(int sequenceId)
    {
        Injector.Resolve<UIState>().ShowPanelEditMain();
        var uiPanelSequence = PanelSequenceInit.GetComponent<UIPanelSequence>();
        uiPanelSequence.Initialize(sequenceId);
    }

    public virtual void SetNeedRefresh()
    {
        _needRefresh = true;
    }
}
