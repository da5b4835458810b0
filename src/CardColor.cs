using UnityEngine;

/// <summary>
/// The colours offered by the colour tiles of the card and category editors.
/// </summary>
public class CardColor
{
    public static string[] colors = {
        "#FFFFFF", "#000000", "#3F8ECA", "#D23E27", "#EE8833", "#6BE344",
        "#00FFFF", "#FFE03A", "#8E44AD", "#F28DB2", "#8B5A2B", "#9E9E9E"
    };

    /// <summary>
    /// An unparsable string gives white.
    /// </summary>
    public static Color GetColorFromHexStr(string hexColor)
    {
        Color color;
        if (ColorUtility.TryParseHtmlString(hexColor, out color))
        {
            return color;
        }
        return Color.white;
    }
}
