using UnityEngine;

/**
 * Single color tile in the color panel, applies its color when clicked
 */
public class UICardColorTile : MonoBehaviour
{
    private string _hexColor;
    private UIPanelColors _uiPanelColors;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Must be called before OnClick, which uses the stored panel.
    /// </summary>
    public void Initialize(string hexColor, UIPanelColors uiPanelColors)
    {
        _hexColor = hexColor;
        _uiPanelColors = uiPanelColors;
    }

    /// <summary>
    /// Which face gets the colour is decided by the panel's front/back flag.
    /// </summary>
    public void OnClick()
    {
        _uiPanelColors.SetColor(_hexColor);
    }
}
