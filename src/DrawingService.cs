/*
 * Renders an IDrawable into Unity UI Images: either two image layers tinted with hex colours, or a
 * single texture. Draw and DrawSimple destroy parent's children and create new stretched Image
 * children through DrawLayer and DrawTexture. DrawPrepared instead fills the existing children 0
 * and 1 through _setLayer and _setTexturePrepared, so parent must already have them. Layer sprites
 * come from custom/Picture for custom drawings, otherwise from the downloaded assets/Symbols
 * folder, with the Resources Symbols folder as the fallback. A second colour, when present, paints
 * an optional background Image.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class DrawingService
{
    /// <summary>
    /// Requires parent to have Image children at index 0 and 1, at least one colour, and two layers
    /// when there is no texture. Both layers take colors[0]. When a texture is present, only child
    /// 1 is changed and child 0 keeps whatever it showed before.
    /// </summary>
    public void DrawPrepared(IDrawable drawing, Transform parent, GameObject backgroundImageObject)
    {
        List<string> colors = drawing.GetColors();
        bool isCustom = drawing.GetIsCustom();

        List<string> layers = drawing.GetLayers();

        if (backgroundImageObject != null && colors.Count > 1)
        {
            Color bgColor;
            ColorUtility.TryParseHtmlString(colors[1], out bgColor);
            backgroundImageObject.GetComponent<Image>().color = bgColor;
        }

        Texture2D texture2d = drawing.GetTexture();

        if (texture2d != null)
        {
            _setTexturePrepared(colors[0], texture2d, parent);
            return;
        }

        _setLayer(0, layers[0], colors[0], isCustom, parent);
        _setLayer(1, layers[1], colors[0], isCustom, parent);
    }

    /**
     * Vykreslovanie symbolu (symbol sa sklada z 2 vrstiev)
     * 
     * Parameters: 
     *      drawing: symbol s vrstvami a hex farbami
     *      parent: Transform objektu v canvase, v ktorom sa bude zakreslovat symbol
     * 
     * 
     */
    public void Draw(IDrawable drawing, Transform parent)
    {
        if (parent != null)
        {
            // GameObject.Destroy takes effect at the end of the frame, so the old children still
            // exist while the new ones are added.
            foreach (Transform child in parent)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        // For Symbol, GetLayers and GetColors refill their lists on every call, so the Reverse
        // calls below do not carry over to the next call.
        bool isCustom = drawing.GetIsCustom();

        List<string> layers = drawing.GetLayers();
        // Reversed so Image2 is created first and Image1 last. Later siblings draw on top in UI,
        // so Image1 ends up in front.
        layers.Reverse();

        // A custom drawing leaves parent empty: the old children are already queued for
        // destruction and nothing new is added.
        if (isCustom)
        {
            return;
        }

        List<string> colors = drawing.GetColors();
        colors.Reverse();

        for (int i = 0; i < layers.Count; i++)
        {
            string layerName = layers[i];
            // Colors are reversed with the layers, so each layer is drawn in its own colour.
            string hexColor = colors[i];

            if (layerName == null)
            {
                // Only null names are skipped; an empty string still produces a layer object.
                continue;
            }
            DrawLayer(layerName, hexColor, isCustom, parent);
        }
    }

    /**
     * Vykreslovanie symbolu v casovej ose
     * 
     * Parameters: 
     *      drawing: symbol s vrstvami, hex farbami a pripadnou texturou
     *      parent: Transform objektu v canvase, v ktorom sa bude zakreslovat symbol
     *      backgroundImageObject: Objekt pozadia obrazku
     * 
     * 
     */
    public void DrawSimple(IDrawable drawing, Transform parent, GameObject backgroundImageObject)
    {
        // Non-custom drawings get layer 0 tinted with the first colour and layer 1 untinted, added
        // in that order so layer 1 sits on top. Custom drawings get either the texture or the
        // first layer alone. Nothing is drawn when both lists are empty.
        if (parent != null)
        {
            foreach (Transform child in parent)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        List<string> colors = drawing.GetColors();
        bool isCustom = drawing.GetIsCustom();
        List<string> layers = drawing.GetLayers();

        if (backgroundImageObject != null && colors.Count > 1)
        {
            Color bgColor;
            ColorUtility.TryParseHtmlString(colors[1], out bgColor);
            backgroundImageObject.GetComponent<Image>().color = bgColor;
        }

        Texture2D texture2d = drawing.GetTexture();

        if (!isCustom)
        {
            DrawLayer(layers[0], colors[0], isCustom, parent);
            // A null colour leaves the Image's default colour in place, with alpha forced to 1.
            DrawLayer(layers[1], null, isCustom, parent);
        } else
        {
            if (texture2d != null)
            {
                string hexColor = colors.Count > 0 ? colors[0] : "";
                DrawTexture("image1", hexColor, texture2d, parent);
            } else
            {
                if (layers.Count > 0 || colors.Count > 0)
                {
                    string hexColor = colors.Count > 0 ? colors[0] : "";
                    string layerName = layers.Count > 0 ? layers[0] : "";
                    DrawLayer(layerName, hexColor, isCustom, parent);
                }
            }
        }
    }

    /// <summary>
    /// Creates a child named name that stretches over parent (anchors 0 to 1, zero offsets). It
    /// shows the whole texture as a sprite with a centred pivot at 100 pixels per unit.
    /// </summary>
    public void DrawTexture(string name, string hexColor, Texture2D texture2d, Transform parent)
    {
        GameObject layerImg = new GameObject(name);
        // Setting transform.parent keeps the world transform, so the scale is reset to 1 below.
        layerImg.transform.parent = parent;
        RectTransform rect = layerImg.AddComponent<RectTransform>();
        rect.anchorMin = new Vector2(0, 0);
        rect.anchorMax = new Vector2(1, 1);
        rect.offsetMin = new Vector2(0, 0);
        rect.offsetMax = new Vector2(0, 0);
        rect.localScale = new Vector3(1, 1, 1);

        Image image = layerImg.AddComponent<Image>();
        image.sprite = Sprite.Create(
            texture2d,
            new Rect(0.0f, 0.0f, texture2d.width, texture2d.height),
            new Vector2(0.5f, 0.5f),
            100.0f
        );
        image.preserveAspect = true;
        // The out argument replaces color whatever the parse result, so the value read from
        // image.color only survives on the null branch.
        Color color = image.color;
        if (hexColor != null)
        {
            ColorUtility.TryParseHtmlString(hexColor, out color);
        }
        else
        {
            color.a = 1;
        }
        image.color = color;
    }

    /// <summary>
    /// For example, "cat" becomes persistentDataPath/custom/Picture/cat.png. With the flag set,
    /// custom/Picture is created if it is missing.
    /// </summary>
    public static string GetCustomPicturePath(string pictureName, bool createDirIfNotExists = false)
    {
        string path = Path.Combine(Application.persistentDataPath, "custom", "Picture", pictureName + ".png");
        if (createDirIfNotExists)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }
        return path;
    }
    /// <summary>
    /// Same stretched child as DrawTexture, but the sprite comes from a file or from Resources. A
    /// custom layer with an empty name, or with no file on disk, gets no sprite. Resources.Load
    /// returns null when the symbol is missing there as well.
    /// </summary>
    public void DrawLayer(string layer, string hexColor, bool isCustom, Transform parent)
    {
        GameObject layerImg = new GameObject(layer);
        layerImg.transform.parent = parent;
        RectTransform rect = layerImg.AddComponent<RectTransform>();
        rect.anchorMin = new Vector2(0, 0);
        rect.anchorMax = new Vector2(1, 1);
        rect.offsetMin = new Vector2(0, 0);
        rect.offsetMax = new Vector2(0, 0);
        rect.localScale = new Vector3(1, 1, 1);

        Image image = layerImg.AddComponent<Image>();
        if (isCustom)
        {
            if (layer.Length > 0)
            {
                // Passing true means that drawing a custom layer creates the custom/Picture folder
                // as a side effect.
                string path = GetCustomPicturePath(layer, true);
                if (File.Exists(path))
                {
                    image.sprite = TextureSprite.LoadSpriteFromPath(path);
                }
            }
            
        } else if (File.Exists(Application.persistentDataPath + "/assets/Symbols/" + layer + ".png"))
        {
            image.sprite = TextureSprite.LoadSpriteFromPath(Application.persistentDataPath + "/assets/Symbols/" + layer + ".png");
        } else
        {
            image.sprite = Resources.Load<Sprite>("Symbols/" + layer);
        }
        image.preserveAspect = true;
        Color color = image.color;
        if (hexColor != null)
        {
            ColorUtility.TryParseHtmlString(hexColor, out color);
        }
        else
        {
            color.a = 1;
        }
        image.color = color;
    }

    // setter for DrawPrepared
    private void _setLayer(int layerIndex, string layer, string hexColor, bool isCustom, Transform parent)
    {
        // GetChild throws if parent has fewer than layerIndex + 1 children.
        Image image = parent.GetChild(layerIndex).gameObject.GetComponent<Image>();

        if (isCustom)
        {
            if (layer != null && layer.Length > 0)
            {
                image.sprite = TextureSprite.LoadSpriteFromPath(GetCustomPicturePath(layer));
            } else
            {
                // Cleared explicitly because the Image is reused and would otherwise keep the
                // previous drawing's picture.
                image.sprite = null;
            }
        } else if (File.Exists(Application.persistentDataPath + "/assets/Symbols/" + layer + ".png"))
        {
            image.sprite = TextureSprite.LoadSpriteFromPath(Application.persistentDataPath + "/assets/Symbols/" + layer + ".png");
        } else
        {
            image.sprite = Resources.Load<Sprite>("Symbols/" + layer);
        }

        image.preserveAspect = true;

        Color color = image.color;
        if (hexColor != null)
        {
            ColorUtility.TryParseHtmlString(hexColor, out color);
        } else
        {
            color.a = 1;
        }
        image.color = color;
    }

    public void _setTexturePrepared(string hexColor, Texture2D texture2d, Transform parent)
    {
        // Only child 1 receives the texture.
        Image image = parent.GetChild(1).gameObject.GetComponent<Image>();
        image.sprite = Sprite.Create(
            texture2d,
            new Rect(0.0f, 0.0f, texture2d.width, texture2d.height),
            new Vector2(0.5f, 0.5f),
            100.0f
        );
        image.preserveAspect = true;

        Color color = image.color;
        if (hexColor != null)
        {
            ColorUtility.TryParseHtmlString(hexColor, out color);
        }
        else
        {
            color.a = 1;
        }
        image.color = color;
    }
}
