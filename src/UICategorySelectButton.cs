/*
 * Shows a selected state. When selected, the check label appears and the image turns green; when
 * not, the label is hidden and the image takes NotSelectedColor.
 */
#pragma warning disable 0649
using UnityEngine;
using UnityEngine.UI;

public class UICategorySelectButton : MonoBehaviour
{
	public Color NotSelectedColor;

	void Start()
	{
       
	}

	void Update()
	{
		
	}

	public void Initialize(bool selected)
	{
		Text text = gameObject.GetComponentInChildren<Text>(true);
		Image image = gameObject.GetComponent<Image>();
		text.gameObject.SetActive(selected);
		if (selected) {
			image.color = Color.green;
		} else {
			image.color = NotSelectedColor;
		}
			
	}
}
