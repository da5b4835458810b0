/*
 * Toggles a card's "and" marker: when set it is red and shows its label, and when unset it uses
 * NotSetColor or, in read-only mode, hides the whole object. SetRO has to run before Initialize
 * for that hiding to apply.
 */
using UnityEngine.UI;
using UnityEngine;

public class UICardAndButton : MonoBehaviour
{
	public GameObject ThisButton;
	public Color NotSetColor;
	private bool _hasAnd;
	private bool _readOnly;

	void Start()
	{

	}

	void Update()
	{
		
	}

	public void Initialize(bool hasAnd = false)
	{
		_hasAnd = hasAnd;
		Text text = ThisButton.GetComponentInChildren<Text>(true);
		Image image = ThisButton.GetComponent<Image>();
		text.gameObject.SetActive(hasAnd);
		if (hasAnd) {
			image.color = Color.red;
		} else {
			if (_readOnly) {
				gameObject.SetActive(false);
			} else {
				image.color = NotSetColor;
			}
		}
		
	}

	public bool HasAnd()
	{
		return _hasAnd;
	}

	public void OnClick()
	{
		// Flipping goes through Initialize so the colour and label follow the new state.
		if (!_readOnly) Initialize(!_hasAnd);
	}

	public void SetRO(bool ro)
	{
		_readOnly = ro;
	}
}
