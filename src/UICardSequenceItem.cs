/*
 * Sequence card that plays on click. When it has an and-button child, it makes that button
 * read-only as needed and sets it to the symbol's hasAnd state.
 */
using UnityEngine.UI;
using UnityEngine;

public class UICardSequenceItem : UISymbol
{
	public bool ReadOnly;

	public virtual void Initialize(SequenceSymbol symbol)
	{
		UICardAndButton cardAndButton = gameObject.GetComponentInChildren<UICardAndButton>();
		if (cardAndButton != null) {
			// Read-only is set before Initialize because Initialize hides an unset and-button only
			// in read-only mode.
			cardAndButton.SetRO(ReadOnly);
			cardAndButton.Initialize(symbol.hasAnd);
		}
		base.Initialize(symbol);
	}

	public virtual void OnClick()
	{
		PlaySymbol();
	}
}
