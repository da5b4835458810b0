/*
 * Switches the card editor between its color, sound, image and categories tabs: each menu handler
 * activates one panel, deactivates the others, and paints its own button label ActiveColor and the
 * rest InactiveColor. The color and sound panels and buttons are required, while the image and
 * categories ones are optional and skipped when unassigned, so the same component serves editors
 * that lack them.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * Starts panels for card editing
 */
public class UIPanelCardEditContent : MonoBehaviour
{
	public GameObject SelectColorPanel;
	public GameObject SelectColorButton;
	public GameObject SelectSoundPanel;
	public GameObject SelectSoundButton;
	public GameObject SelectImagePanel;
	public GameObject SelectImageButton;
	public GameObject SelectCategoriesPanel;
	public GameObject SelectCategoriesButton;
	public Color ActiveColor;
	public Color InactiveColor;

	/// <summary>
	/// An editor without an image button opens on the color tab; otherwise the image tab is shown
	/// first.
	/// </summary>
	void Start()
	{
		if (SelectImageButton == null)
        {
			SelectColorMenuClick();
		}
        else
        {
			SelectImageMenuClick();
		}
	}

	void Update()
	{
		
	}

	public void SelectColorMenuClick()
	{
		SelectColorPanel.SetActive(true);
		SelectSoundPanel.SetActive(false);

		// Optional panels are null-checked in every handler, so each handler leaves only the
		// chosen tab active.
		if (SelectImagePanel != null)
		{
			SelectImagePanel.SetActive(false);
		}

		if (SelectCategoriesPanel != null)
        {
			SelectCategoriesPanel.SetActive(false);
		}

		// Label colors follow the same one-active rule as the panels.
		SelectColorButton.GetComponentInChildren<Text>().color = ActiveColor;
		SelectSoundButton.GetComponentInChildren<Text>().color = InactiveColor;

		if (SelectImageButton != null)
		{
			SelectImageButton.GetComponentInChildren<Text>().color = InactiveColor;
		}

		if (SelectCategoriesButton != null)
        {
			SelectCategoriesButton.GetComponentInChildren<Text>().color = InactiveColor;
		}
	}

	/// <summary>
	/// Sound is one of the two tabs every editor has, so its panel and button are used without
	/// checks.
	/// </summary>
	public void SelectSoundMenuClick()
	{
		SelectColorPanel.SetActive(false);
		SelectSoundPanel.SetActive(true);

		if (SelectImagePanel != null)
		{
			SelectImagePanel.SetActive(false);
		}

		if (SelectCategoriesPanel != null)
        {
			SelectCategoriesPanel.SetActive(false);
		}

		SelectColorButton.GetComponentInChildren<Text>().color = InactiveColor;
		SelectSoundButton.GetComponentInChildren<Text>().color = ActiveColor;

		if (SelectImageButton != null)
		{
			SelectImageButton.GetComponentInChildren<Text>().color = InactiveColor;
		}

		if (SelectCategoriesButton != null)
        {
			SelectCategoriesButton.GetComponentInChildren<Text>().color = InactiveColor;
		}
	}

	public void SelectImageMenuClick()
	{
		SelectColorPanel.SetActive(false);
		SelectSoundPanel.SetActive(false);

		if (SelectImagePanel != null)
        {
			SelectImagePanel.SetActive(true);
		}

		if (SelectCategoriesPanel != null)
		{
			SelectCategoriesPanel.SetActive(false);
		}

		SelectColorButton.GetComponentInChildren<Text>().color = InactiveColor;
		SelectSoundButton.GetComponentInChildren<Text>().color = InactiveColor;

		if (SelectImageButton != null)
        {
			SelectImageButton.GetComponentInChildren<Text>().color = ActiveColor;
		}

		if (SelectCategoriesButton != null)
		{
			SelectCategoriesButton.GetComponentInChildren<Text>().color = InactiveColor;
		}
	}

	/// <summary>
	/// The categories tab is reached only through this handler; Start never opens it.
	/// </summary>
	public void SelectCategoriesMenuClick()
    {
		SelectColorPanel.SetActive(false);
		SelectSoundPanel.SetActive(false);

		if (SelectImagePanel != null)
		{
			SelectImagePanel.SetActive(false);
		}

		if (SelectCategoriesPanel != null)
		{
			SelectCategoriesPanel.SetActive(true);
		}

		SelectColorButton.GetComponentInChildren<Text>().color = InactiveColor;
		SelectSoundButton.GetComponentInChildren<Text>().color = InactiveColor;

		if (SelectImageButton != null)
		{
			SelectImageButton.GetComponentInChildren<Text>().color = InactiveColor;
		}

		if (SelectCategoriesButton != null)
		{
			SelectCategoriesButton.GetComponentInChildren<Text>().color = ActiveColor;
		}
	}
}
