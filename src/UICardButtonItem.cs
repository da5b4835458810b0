/*
 * A click puts a sequence symbol built from this card onto the card panel and then plays the card.
 */
using UnityEngine;

public class UICardButtonItem : UISymbol
{
    public void OnClick()
	{
		_uiPanelCard.SetSymbol(new SequenceSymbol(_cardSymbol));
		PlaySymbol();
	}
}
