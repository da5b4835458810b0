/*
 * Card in a sequence or task editor whose click toggles a popup of actions. The actions remove the
 * symbol from the owning panel or move the card one place left or right among its siblings. The
 * Initialize overload that was used decides which panel is stored, and RemoveSymbol calls
 * whichever one is set.
 */
using UnityEngine;

public class UICardSequenceItemPopup : UICardSequenceItem
{
	public GameObject Popup;
	private UIPanelSequence _uiPanelSequence;
	private UIPanelTask _uiPanelTask;
	
	void Start()
	{
		
	}

	void Update()
	{
		
	}

	public void Initialize(SequenceSymbol symbol, UIPanelSequence uiPanelSequence)
	{
		this._uiPanelSequence = uiPanelSequence;
		base.Initialize(symbol);
	}

	public void Initialize(TaskSymbol symbol, UIPanelTask uiPanelTask)
	{
		this._uiPanelTask = uiPanelTask;
		base.Initialize(symbol);
	}

	public override void OnClick()
	{
		TogglePopup();
	}

	public void TogglePopup()
	{
		if (Popup.activeSelf)
		{
			Popup.SetActive(false);
		} else
		{
			Popup.SetActive(true);
		}
	}

	public void RemoveSymbol()
	{
		if (_uiPanelTask != null)
		{
			_uiPanelTask.RemoveSymbol((TaskSymbol) this._cardSymbol);
		}
		if (_uiPanelSequence != null)
		{
			_uiPanelSequence.RemoveSymbol((SequenceSymbol) this._cardSymbol);
		}
	}

	public void MoveLeft()
	{
		int index = gameObject.transform.GetSiblingIndex();
		if (index <= 0) return;
		index = index - 1;
		gameObject.transform.SetSiblingIndex(index);
	}

	public void MoveRight()
	{
		int index = gameObject.transform.GetSiblingIndex();
		// GetComponentInParent starts at this object, so this is the child count of the card's own
		// parent. With four cards, index 3 is the last one and nothing moves.
		int maxIndex = gameObject.GetComponentInParent<Transform>().parent.childCount;
		if (index >= maxIndex - 1) return;
		index = index + 1;
		gameObject.transform.SetSiblingIndex(index);
	}
}
