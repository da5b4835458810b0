/*
 * Variant of the color panel for categories: it reads and writes the colors of the category held
 * by a UIPanelCategory and redraws through UIPanelCategoryNew.RefreshCategory instead of the card
 * panel's Refresh.
 */
using UnityEngine;

public class UIPanelColorsCategory : UIPanelColors
{
    public GameObject PanelCategoryNew;

    // Start is called before the first frame update
    void Start()
    {
        // PanelCard must carry a UIPanelCategory, as the casts below assume.
        _uiPanelCard = PanelCard.GetComponent<UIPanelCategory>();
        Refresh();
    }


    // Update is called once per frame
    void Update()
    {
    }

    public override void SetFrontColorActive()
    {
        _isFrontColorActive = true;
    }

    public override void SetBackColorActive()
    {
        _isFrontColorActive = false;
    }

    protected override void _presetCardColors()
    {
        // Base Refresh calls this override, so the palette starts from the category's colors.
        var category = ((UIPanelCategory)_uiPanelCard).GetCard();
        if (category == null)
        {
            return;
        }

        _frontColorHex = category.Color1;
        _backColorHex = category.Color2;
    }

    public override void SetColor(string hexColor)
    {
        _presetCardColors();
        if (_isFrontColorActive)
        {
            _frontColorHex = hexColor;
        }
        else
        {
            _backColorHex = hexColor;
        }

        var category = ((UIPanelCategory)_uiPanelCard).GetCard();
        category.Color1 = _frontColorHex;
        category.Color2 = _backColorHex;
        PanelCategoryNew.GetComponent<UIPanelCategoryNew>().RefreshCategory(category);
    }
}
