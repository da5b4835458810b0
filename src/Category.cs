using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A category of cards. The configuration keeps the ids of its cards in SymbolsMap;
/// InitSymbolsFromMap turns them into the App's symbols after loading.
/// </summary>
[System.Serializable]
public class Category : IDrawable
{
    public string Id = "";
    public string Locale = "";
    public string Border = "";
    public string Image1 = "";
    public string Image2 = "";
    public string Name = "";
    public string Color1 = "";
    public string Color2 = "";
    public string Sound_SK = "";
    public bool IsCustom;
    public bool Selected = true;
    public List<string> SymbolsMap = new List<string>();

    protected Texture2D Texture;
    protected List<Symbol> symbols = new List<Symbol>();
    protected List<string> layers;
    protected List<string> colors;

    public bool IsSelected()
    {
        return Selected;
    }

    /// <summary>
    /// With persist the configuration is saved right away.
    /// </summary>
    public void SetSelected(bool selected, bool persist)
    {
        Selected = selected;
        if (persist)
        {
            Persist();
        }
    }

    public void Persist()
    {
        Injector.Resolve<App>().SaveConfig();
    }

    /// <summary>
    /// Ids the App does not know are skipped.
    /// </summary>
    public void InitSymbolsFromMap()
    {
        App app = Injector.Resolve<App>();
        symbols.Clear();
        foreach (string symbolId in SymbolsMap)
        {
            Symbol symbol = app.GetSymbolById(symbolId);
            if (symbol != null && !symbols.Contains(symbol))
            {
                symbols.Add(symbol);
            }
        }
    }

    public List<Symbol> GetSymbols()
    {
        return symbols;
    }

    /// <summary>
    /// A card already in the category is not added again.
    /// </summary>
    public void AddSymbol(Symbol symbol)
    {
        if (SymbolsMap.Contains(symbol.Id))
        {
            return;
        }
        SymbolsMap.Add(symbol.Id);
        symbols.Add(symbol);
    }

    public void RemoveSymbol(Symbol symbol)
    {
        SymbolsMap.Remove(symbol.Id);
        symbols.RemoveAll(s => s.Id == symbol.Id);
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
    /// The same list instance is refilled on every call: Image1, then Image2.
    /// </summary>
    public List<string> GetLayers()
    {
        if (layers == null)
        {
            layers = new List<string>();
        }
        layers.Clear();
        layers.Add(Image1);
        layers.Add(Image2);
        return layers;
    }

    public List<string> GetColors()
    {
        if (colors == null)
        {
            colors = new List<string>();
        }
        colors.Clear();
        colors.Add(Color1);
        colors.Add(Color2);
        return colors;
    }

    /// <summary>
    /// layerId is 1-based; any other value is ignored.
    /// </summary>
    public void SetLayerColor(int layerId, string hexColor)
    {
        if (layerId == 1)
        {
            Color1 = hexColor;
        }
        else if (layerId == 2)
        {
            Color2 = hexColor;
        }
    }

    public static Category Get(string categoryId)
    {
        return Injector.Resolve<App>().GetCategoryById(categoryId);
    }

    public static void Add(Category category)
    {
        Injector.Resolve<App>().AddCategory(category);
    }

    public static void Update(Category category)
    {
        Injector.Resolve<App>().UpdateCategory(category);
    }

    /// <summary>
    /// The App's stored category with this id, its empty name filled from the Locale key; null when
    /// the App has none.
    /// </summary>
    public static Category GetUpdatedCategory(string categoryId, Category category)
    {
        Category stored = Get(categoryId);
        if (stored != null && (stored.Name == null || stored.Name.Length == 0))
        {
            stored.Name = Injector.Resolve<LocalizationService>().Translate(stored.Locale);
        }
        return stored;
    }
}
