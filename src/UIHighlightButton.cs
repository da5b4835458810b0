/*
 * Makes the buttons under ParentObject act like radio buttons: the selected one's text gets
 * SelectedColor and the rest are reset. A button marked IsSelected in the Inspector claims the
 * selection at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHighlightButton : MonoBehaviour
{
	public GameObject ParentObject;
	public bool IsSelected;

	public Color SelectedColor = new Color32(148, 157, 169, 255);
	public Color UnselectedColor = new Color32(0, 0, 0, 255);

	void Start()
	{
		if (IsSelected)
		{
			UnselectAll();
			Select();
		}
	}
	
	void Update()
	{
		
	}

	public void OnClick()
	{
		// Clicking the current selection changes nothing.
		if (!IsSelected)
		{
			UnselectAll();
			Select();
		}
	}

	protected void UnselectAll()
	{
		UIHighlightButton[] buttons = ParentObject.GetComponentsInChildren<UIHighlightButton>();
		foreach (UIHighlightButton button in buttons)
		{
            button.Unselect();
		}
	}

	protected void Select()
	{
		IsSelected = true;
        GetComponentInChildren<Text>().color = SelectedColor;
	}

	public void Unselect()
	{
		IsSelected = false;
        GetComponentInChildren<Text>().color = UnselectedColor;
	}
}
