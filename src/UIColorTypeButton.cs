using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
 * Each button can change between changing front or back color of the card, this class handles this change when pressed.
 */
public class UIColorTypeButton : MonoBehaviour
{
    public GameObject PanelColors;
    public Button ThisButton;
    public Text ThisText;
    public bool FrontColorButton;
    public Color TextSelect;

    private readonly Color _textNormal = Color.black;
    private UIPanelColors _uiPanelColors;
    /// <summary>
    /// Static list shared by every instance; a button leaves it when destroyed.
    /// </summary>
    private static List<UIColorTypeButton> _allButtons;
    // button is selected for changing front/back color
    private bool _selected;

    private void Awake()
    {
        if (_allButtons == null)
        {
            _allButtons = new List<UIColorTypeButton>();
        }

        _allButtons.Add(this);
    }

    private void OnDestroy()
    {
        _allButtons.Remove(this);
    }

    // Start is called before the first frame update
    void Start()
    {
        _uiPanelColors = PanelColors.GetComponent<UIPanelColors>();

        // The front-colour button starts selected so the panel begins editing the front face.
        if (FrontColorButton)
        {
            Select();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Clicking the already-selected button does nothing.
    /// </summary>
    public void OnClick()
    {
        if (_selected == false)
        {
            UnselectAll();
            Select();
        }
    }

    public void Select()
    {
        // Before Start has found the panel, selection is ignored.
        if (_uiPanelColors == null)
        {
            return;
        }

        _selected = true;
        ThisText.color = TextSelect;

        if (FrontColorButton)
        {
            _uiPanelColors.SetFrontColorActive();
        }
        else
        {
            _uiPanelColors.SetBackColorActive();
        }
    }

    public void UnselectAll()
    {
        if (_allButtons != null)
        {
            foreach (var button in _allButtons)
            {
                if (button != null)
                {
                    button.Unselect();
                }
            }
        }
    }

    /// <summary>
    /// Unselecting a button switches the panel to the opposite face, so UnselectAll must run before
    /// Select or Select's choice would be overridden.
    /// </summary>
    public void Unselect()
    {
        _selected = false;
        ThisText.color = _textNormal;

        if (FrontColorButton)
        {
            _uiPanelColors.SetBackColorActive();
        }
        else
        {
            _uiPanelColors.SetFrontColorActive();
        }
    }
}
