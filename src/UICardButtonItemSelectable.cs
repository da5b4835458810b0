/*
 * Card button that flips the symbol's IsSelected flag, shows it on the select button, saves the
 * user configuration and marks card panels for refresh.
 */
using UnityEngine;

public class UICardButtonItemSelectable : UICardButtonItem
{
	void Start()
	{

	}

	void Update()
	{

	}


	public override void Initialize(Symbol symbol)
	{
		base.Initialize(symbol);
		setSelected(_cardSymbol.IsSelected);
	}

	protected void setSelected(bool selected)
	{
		_cardSymbol.IsSelected = selected;
		gameObject.GetComponentInChildren<UICategorySelectButton>().Initialize(selected);
	}

	public void OnClick()
	{
		_cardSymbol.IsSelected = !_cardSymbol.IsSelected;
		// Initialize re-reads IsSelected, so flipping the flag first is what updates the check
		// mark.
		Initialize(_cardSymbol);
		persistCard();
		Injector.Resolve<UIGlobal>().RefreshCards();
	}

	private void persistCard()
	{
		Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFileOffline();
	}
}
