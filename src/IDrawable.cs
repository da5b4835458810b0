using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A card or category that DrawingService can draw from two coloured layers or a texture.
/// </summary>
public interface IDrawable
{
    bool GetIsCustom();
    Texture2D GetTexture();
    void SetTexture(Texture2D texture);
    List<string> GetLayers();
    List<string> GetColors();
    void SetLayerColor(int layerId, string hexColor);
}
