/*
 * Editable card that copies its input field's text into the symbol's name, creating an empty
 * Symbol first when there is none.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICardSequenceItemEdit : UICardSequenceItem
{
	public void UpdateName()
	{
		InputField input = gameObject.GetComponentInChildren<InputField>();
		if (input == null) return;
		if (_cardSymbol == null) _cardSymbol = new Symbol();
		_cardSymbol.Name = input.text;
	}
}
