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
		setSelected(m.IsSelected);
	}

	protected void setSelected(bool selected)
	{
		m.IsSelected = selected;
		gameObject.GetComponentInChildren<UICategorySelectButton>().Initialize(selected);
	}

	/// <summary>
	/// Flips the card's selection, redraws, saves the configuration and marks the card panels for
	/// refresh.
	/// </summary>
	public void OnClick()
	{
		m.IsSelected = !m.IsSelected;
		Initialize(m);
		persistCard();
		Injector.Resolve<UIGlobal>().RefreshCards();
	}

	/// <summary>
	/// Saves the whole user configuration, not just this card.
	/// </summary>
	private void persistCard()
	{
		Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFileOffline();
	}
}
