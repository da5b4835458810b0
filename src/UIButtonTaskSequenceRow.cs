/*
 * Task-list variant of the row button that sends edit and delete to UIPanelTaskSequenceRow and the
 * enclosing UIPanelTaskSequences.
 */
using UnityEngine.UI;

public class UIButtonTaskSequenceRow : UIButtonSequenceRow
{
	void Start()
	{

	}

	void Update()
	{
		
	}

	/// <summary>
	/// Declared without override, so a call made through a UIButtonSequenceRow reference runs the
	/// base EditSequence instead.
	/// </summary>
	public void EditSequence()
	{
		UIPanelTaskSequenceRow uiPanelTaskSequenceRow = SequenceRow.GetComponent<UIPanelTaskSequenceRow>();
		UIPanelTaskSequences uiPanelTaskSequences = GetComponentInParent<UIPanelTaskSequences>();
		uiPanelTaskSequences.EditSequence(uiPanelTaskSequenceRow.GetId());
	}

    public override void DeleteSequence()
    {
		SequenceRow.GetComponent<UIPanelTaskSequenceRow>().DeleteSequence();
    }
}
