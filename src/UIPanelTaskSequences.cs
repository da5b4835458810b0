/*
 * Lists saved tasks with the same row handling as the sequence list, but builds the rows from
 * TaskModel with UIPanelTaskSequenceRow. Start goes through RefreshContent, so it builds only when
 * flagged; the flag starts set. EditSequence opens the task editor.
 */
using UnityEngine;

/// <summary>
/// Task list; it registers under its own type, not as the sequence list, and its rows work with
/// the list they sit in.
/// </summary>
public class UIPanelTaskSequences : UIPanelSequences
{
    private void Awake()
    {
        Injector.Bind<UIPanelTaskSequences>(this);
    }
    
    public void Start()
    {
        RefreshContent();
    }

    /// <summary>
    /// Builds the rows here instead of through Refresh, which loads sequences. The flag is cleared
    /// only after a rebuild.
    /// </summary>
    public override bool RefreshContent()
    {
        if (!_needRefresh)
        {
            return false;
        }
        Clear();
        var sequences = TaskModel.GetSequences(true);
        foreach (var taskModel in sequences)
        {
            var row = Instantiate(
                PanelSequenceRowPrefab,
                Vector3.zero,
                Quaternion.identity,
                Content);
            var sequenceRow = row.GetComponent<UIPanelTaskSequenceRow>();
            _sequenceRows.Add(row);
            sequenceRow.Initialize(taskModel);
        }

        _needRefresh = false;
        return true;
    }

    public void EditSequence(int sequenceId)
    {
        // Switches panels before loading, as the sequence list does; PanelSequenceInit must carry
        // UIPanelTask.
        Injector.Resolve<UIState>().ShowPanelEditTask();
        var uiPanelTask = PanelSequenceInit.GetComponent<UIPanelTask>();
        uiPanelTask.Initialize(sequenceId);
    }
    
    public override void DeleteSequence(int sequenceId)
    {
        var index = 0;
        foreach (var row in _sequenceRows)
        {
            // Rows are matched through their UIPanelTaskSequenceRow id. An unknown id removes
            // nothing and keeps the record.
            if (row.GetComponent<UIPanelTaskSequenceRow>().GetId() == sequenceId)
            {
                Destroy(_sequenceRows[index]);
                _sequenceRows.RemoveAt(index);
                TaskModel.Delete(sequenceId);
                return;
            }
            index++;
        }
    }
}
