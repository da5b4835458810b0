/*
 * Serializable symbol with two image layers, two hex colours and sound names, drawn through
 * IDrawable and edited through IConfigurable. GetLayers and GetColors each reuse one list and
 * refill it on every call, so a list a caller keeps changes on the next call. Texture, layers and
 * colors are protected, so JsonUtility leaves them out of saved JSON.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[System.Serializable]
public class Symbol : IConfigurable, IDrawable
{
    public string Id = "";
    public string Locale = "";
    public string Border = "";
    public string Image1 = "";
    public string Image2 = "";
    public string CategoryId = "";
    public string Name = "";
    public string Color1 = "";
    public string Color2 = "";
    public string Sound = "";
    public string Sound_SK = "";
    public string Sound_EN = "";
    public bool IsCustom;
    public bool IsSelected = true;

    protected Texture2D Texture;
    protected List<string> layers;
    protected List<string> colors;


    /**
     * Nastavenie symbolu a zaroven vratenie kategorie symbolu
     * 
     * Return:
     *     kategoria zo symbolu
     */
    public string Init()
    {

        string[] splits = Id.Split('_');
        Id = splits[0];

        Sound = Sound_SK;
        if (Name == null || Name.Length == 0)
        {
            Name = Injector.Resolve<LocalizationService>().Translate(Locale);
        }
        CategoryId = "";
        if (splits.Length > 1)
        {
            return splits[1];
        }
        return "";
    }

    /// <summary>
    /// Copies only the public fields; Texture is not copied.
    /// </summary>
    public void CopyFrom(Symbol fromSymbol)
    {
        Id = fromSymbol.Id;
        Locale = fromSymbol.Locale;
        Border = fromSymbol.Border;
        Image1 = fromSymbol.Image1;
        Image2 = fromSymbol.Image2;
        CategoryId = fromSymbol.CategoryId;
        Name = fromSymbol.Name;
        Color1 = fromSymbol.Color1;
        Color2 = fromSymbol.Color2;
        Sound = fromSymbol.Sound;
        Sound_SK = fromSymbol.Sound_SK;
        Sound_EN = fromSymbol.Sound_EN;
        IsCustom = fromSymbol.IsCustom;
        IsSelected = fromSymbol.IsSelected;
    }

    public string GetId()
    {
        return Id;
    }

    public bool GetIsCustom()
    {
        return IsCustom;
    }


    public Texture2D GetTexture()
    {
        return Texture;
    }

    public void SetTexture(Texture2D texture)
    {
        Texture = texture;
    }

    /// <summary>
    /// Holds only the editable subset of fields, stored under the same keys that
    /// OverwriteConfiguration reads.
    /// </summary>
    public Dictionary<string, object> GetConfiguration()
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();

        dictionary.Add("CategoryId", CategoryId);
        dictionary.Add("Name", Name);
        dictionary.Add("Color1", Color1);
        dictionary.Add("Color2", Color2);
        // Written under the key "Sound" from Sound_SK; OverwriteConfiguration reads it into Sound.
        dictionary.Add("Sound", Sound_SK);
        dictionary.Add("IsCustom", IsCustom);

        return dictionary;
    }

    /// <summary>
    /// Every key must be present: the indexer throws on a missing key, and the cast throws unless
    /// IsCustom holds a boxed bool. Sound_SK is left unchanged.
    /// </summary>
    public void OverwriteConfiguration(Dictionary<string, object> collection)
    {
        CategoryId = collection["CategoryId"].ToString();
        Name = collection["Name"].ToString();
        Color1 = collection["Color1"].ToString();
        Color2 = collection["Color2"].ToString();
        Sound = collection["Sound"].ToString();
        IsCustom = (bool)collection["IsCustom"];
    }

    public List<string> GetLayers()
    {
        if (layers == null)
        {
            layers = new List<string>();
        } else
        {
            layers.Clear();
        }
        layers.Add(Image1);
        layers.Add(Image2);
        return layers;
    }

    public string GetBorder()
    {
        return Border;
    }

    public List<string> GetColors()
    {
        if (colors == null)
        {
            colors = new List<string> ();
        } else
        {
            colors.Clear();
        }
        colors.Add(Color1);
        colors.Add(Color2);
        return colors;
    }

    /// <summary>
    /// Layer ids start at 1; any other value changes nothing.
    /// </summary>
    public void SetLayerColor(int layerId, string hexColor)
    {
        switch (layerId)
        {
            case 1:
            {
                Color1 = hexColor;
                break;
            }
            case 2:
            {
                Color2 = hexColor;
                break;
            }
        }
    }

    /** 
     * Return: true if symbol is new record, false if symbol is loaded and validated from configuration file
     */
    public bool IsNew()
    {
        if (Id == null || Id == "-1" || Id.Length == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resets a new symbol to a blank custom one and keeps Id and CategoryId. Name is set to null,
    /// so a later Init or getUpdatedSymbol fills it from Locale. Returns whether the reset
    /// happened.
    /// </summary>
    public bool ClearIfNew()
    {
        if (IsNew())
        {
            Locale = "";
            Border = "";
            Image1 = "";
            Image2 = "";
            Name = null;
            Color1 =  "";
            Color2 = "";
            IsCustom = true;
            Sound = "";
            Sound_SK = "";
            Sound_EN = "";
            IsSelected = true;
            Texture = null;
            return true;
        }
        return false;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("Id:" + Id + "\n");
        sb.Append("Locale:" + Locale + "\n");
        sb.Append("Name:" + Name + "\n");
        sb.Append("Img1:" + Image1 + "\n");
        sb.Append("Img2:" + Image2 + "\n");
        sb.Append("Color1:" + Color1 + "\n");
        sb.Append("Color2:" + Color2 + "\n");
        sb.Append("Sound:" + Sound + "\n");
        sb.Append("Sound_SK:" + Sound_SK + "\n");
        sb.Append("Selected:" + IsSelected.ToString() + "\n");
        return sb.ToString();
    }

    /// <summary>
    /// Changes the given symbol in place, filling an empty Name from its Locale translation, and
    /// returns that same object.
    /// </summary>
    public static Symbol getUpdatedSymbol(string symbolId, Symbol symbol)
    {
        if (symbol.Name == null || symbol.Name.Length == 0)
        {
            symbol.Name = Injector.Resolve<LocalizationService>().Translate(symbol.Locale);
        }
        return symbol;
    }
}
