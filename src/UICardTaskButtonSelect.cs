/*
 * Checklist button for one step of a task. Buttons are chained through prev and next as they are
 * initialized in order. A step can be checked only after the one before it, and unchecked only
 * while the one after it is unchecked. Each change is stored in the task model and then played.
 */
using UnityEngine;

public class UICardTaskButtonSelect : UICardButtonItem
{
	protected TaskModel _taskModel;
	protected TaskSymbol _symbol;
	private UICardTaskButtonSelect _prev;
	private UICardTaskButtonSelect _next;
	private int _index;

	public void Initialize(TaskSymbol symbol, int index, TaskModel taskModel, UICardTaskButtonSelect prev, bool reInitialize = false)
	{
		if (!reInitialize)
		{
			_symbol = symbol;
			_index = index;
			_taskModel = taskModel;
			_prev = prev;
			if (prev != null)
				prev.SetNext(this);
		}
		base.Initialize(symbol);
		setUIChecked(symbol.isDone);
	}

	public void SetNext(UICardTaskButtonSelect next)
	{
		_next = next;
	}

	public bool HasCheck()
	{
		return _symbol.isDone;
	}

	protected void setUIChecked(bool check)
	{
		UICategorySelectButton btn = gameObject.GetComponentInChildren<UICategorySelectButton>();
		if (btn)
			btn.Initialize(check);
	}

	public void OnClick()
	{
		if (!canClick()) return;
		_symbol.isDone = !_symbol.isDone;
		// Passing true redraws the button without rewiring the chain.
		Initialize(_symbol, _index, _taskModel, _prev, true);
		_taskModel.StoreChecked(_symbol, _index);
		PlaySymbol();
	}

	/// <summary>
	/// Example: for steps A, B and C with only A done, B can be checked but C cannot, and A can be
	/// unchecked because B is not done.
	/// </summary>
	private bool canClick()
	{
		if (_symbol.isDone == false)
		{
			if (_prev == null)
			{
				return true;
			}
			if (_prev.HasCheck())
			{
				return true;
			}
			return false;
		}
		else
		{
			if (_next == null)
			{
				return true;
			}
			if (_next.HasCheck() == false)
			{
				return true;
			}
			return false;
		}
	}
}
