/*
 * Sets up one button of the audio picker for a card or a category. Only buttons whose GameObject
 * is named "Play" or "Delete" change state: with no sound they are disabled and their text drops
 * to one-third opacity, and with a sound they are enabled at full opacity. Any other button only
 * stores the item. For categories, only Sound_SK is checked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAudioPickerButton : MonoBehaviour
{
    private Symbol _symbol;
    private Category _category;
    private Button _thisButton;
    private string _thisName;
    private UIAudioRecorder _refreshPanel;
    /// <summary>
    /// The base text colour; only its alpha changes with the state.
    /// </summary>
    private Color _activeColor = new Color(148f / 256f, 157f / 256f, 169 / 256f);

    void Start() {}

    void Update() {}

    public void Initialize( Symbol symbol )
    {
        _thisName = gameObject.name;
        _thisButton = gameObject.GetComponent<Button>();

        Text _childText = _thisButton.GetComponentInChildren<Text>();
        Color _tempColor = _activeColor;

        // A null sound name and an empty one both count as no sound.
        if ( symbol.Sound == null || symbol.Sound.Length == 0 ) 
        {
            if ( _thisName == "Play" || _thisName == "Delete" ) 
            {
                _thisButton.interactable = false;
                _tempColor.a = 0.33f;
                _childText.color = _tempColor;
            }
        } 
        else 
        {
            if ( _thisName == "Play" || _thisName == "Delete" ) 
            {
                _thisButton.interactable = true;
                _tempColor.a = 1f;
                _childText.color = _tempColor;
            }
        }

        _symbol = symbol;
    }

    public void Initialize( Category category )
    {
        _thisName = gameObject.name;
        _thisButton = gameObject.GetComponent<Button>();

        Text _childText = _thisButton.GetComponentInChildren<Text>();
        Color _tempColor = _activeColor;

        if ( category.Sound_SK == null || category.Sound_SK.Length == 0 ) 
        {
            if ( _thisName == "Play" || _thisName == "Delete" ) 
            {
                _thisButton.interactable = false;
                _tempColor.a = 0.33f;
                _childText.color = _tempColor;
            }
        } 
        else 
        {
            if ( _thisName == "Play" || _thisName == "Delete" ) 
            {
                _thisButton.interactable = true;
                _tempColor.a = 1f;
                _childText.color = _tempColor;
            }
        }

        _category = category;
    }
}
