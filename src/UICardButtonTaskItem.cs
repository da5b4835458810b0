/*
 * A click puts a task symbol built from this card onto the panel, which must be a UIPanelTask for
 * the cast to succeed, and then plays the card.
 */
using UnityEngine;

public class UICardButtonTaskItem : UISymbol
{
    public void OnClick()
	{
		((UIPanelTask) _uiPanelCard).SetSymbol(new TaskSymbol(_cardSymbol));
		PlaySymbol();
	}
}
