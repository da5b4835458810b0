using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start of the app: binds the services, loads the locale and then the configuration. Its
/// public fields are the user configuration, saved as they are and read back as UserConfig.
/// </summary>
public class App : MonoBehaviour
{
    public Language Language = Language.SK;
    public List<Category> Categories = new List<Category>();
    public List<Symbol> Symbols = new List<Symbol>();
    public List<SequenceModel> Sequences = new List<SequenceModel>();
    public List<TaskModel> Tasks = new List<TaskModel>();
    public bool IsAudioMute;
    public string Version = "1";

    void Awake()
    {
        Injector.Bind(this);
        Injector.Bind(new LocalizationService());
        Injector.Bind(new ConfigurationService());
        Injector.Bind(new DrawingService());
        Injector.Bind(new UserService());
        Injector.Bind(new ServerApiService());
        Injector.Bind(new CameraService());
        Injector.Bind(new GalleryService());

        // Names are translated while the configuration loads, so the locale comes first.
        Injector.Resolve<LocalizationService>().LoadLocale();
        if (System.IO.File.Exists(Application.persistentDataPath + "/assets/Configs/Locale.json"))
        {
            Injector.Resolve<LocalizationService>().LoadDownloadedAssetsLocale();
        }
        Injector.Resolve<ConfigurationService>().LoadConfiguration();
    }

    public void ChangeLanguage(Language language)
    {
        Language = language;
    }

    /// <summary>
    /// Drops categories, cards, sequences and tasks; language and mute stay.
    /// </summary>
    public void ClearAll()
    {
        Categories.Clear();
        Symbols.Clear();
        Sequences.Clear();
        Tasks.Clear();
    }

    public void SaveConfig()
    {
        Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFileOffline();
    }

    /// <summary>
    /// One above the largest numeric id in the list, so "-1" never comes back.
    /// </summary>
    private string _nextId(IEnumerable<string> ids)
    {
        int max = 0;
        foreach (string id in ids)
        {
            int number;
            if (int.TryParse(id, out number) && number > max)
            {
                max = number;
            }
        }
        return (max + 1).ToString();
    }

    /// <summary>
    /// A new "-1" category gets a fresh id; an id already listed is not added again.
    /// </summary>
    public void AddCategory(Category category)
    {
        if (category.Id == "-1")
        {
            category.Id = _nextId(Categories.ConvertAll(c => c.Id));
        }
        if (GetCategoryById(category.Id) == null)
        {
            Categories.Add(category);
        }
    }

    public void UpdateCategory(Category category)
    {
        int index = Categories.FindIndex(c => c.Id == category.Id);
        if (index >= 0)
        {
            Categories[index] = category;
        }
    }

    public void RemoveCategory(Category category)
    {
        RemoveCategoryById(category.Id);
    }

    public void RemoveCategoryById(string categoryId)
    {
        Categories.RemoveAll(c => c.Id == categoryId);
    }

    public Category GetCategoryById(string categoryId)
    {
        return Categories.Find(c => c.Id == categoryId);
    }

    public int GetCategoriesCount()
    {
        return Categories.Count;
    }

    /// <summary>
    /// A new "-1" card gets a fresh numeric id. An id "12_3" from the data files goes through
    /// Symbol.Init and the card joins category "3", its CategoryId; a card listed already is not
    /// added again.
    /// </summary>
    public void AddSymbol(Symbol symbol)
    {
        if (symbol.IsNew())
        {
            symbol.Id = _nextId(Symbols.ConvertAll(s => s.Id));
        }
        else if (symbol.Id.Contains("_"))
        {
            string categoryId = symbol.Init();
            symbol.CategoryId = categoryId;
            Symbol stored = GetSymbolById(symbol.Id);
            if (stored != null)
            {
                symbol = stored;
            }
            Category category = GetCategoryById(categoryId);
            if (category != null)
            {
                category.AddSymbol(symbol);
            }
        }
        if (GetSymbolById(symbol.Id) == null)
        {
            Symbols.Add(symbol);
        }
    }

    /// <summary>
    /// Puts the given card in place of the stored one with its id; persist saves the configuration.
    /// </summary>
    public void UpdateSymbol(Symbol symbol, bool persist)
    {
        int index = Symbols.FindIndex(s => s.Id == symbol.Id);
        if (index >= 0)
        {
            Symbols[index] = symbol;
        }
        if (persist)
        {
            SaveConfig();
        }
    }

    /// <summary>
    /// Every category holding a card with this id gets the given instance in its place.
    /// </summary>
    public void UpdateSymbolInCategories(Symbol symbol)
    {
        foreach (Category category in Categories)
        {
            List<Symbol> symbols = category.GetSymbols();
            int index = symbols.FindIndex(s => s.Id == symbol.Id);
            if (index >= 0)
            {
                symbols[index] = symbol;
            }
        }
    }

    public void RemoveSymbolById(string symbolId)
    {
        Symbol symbol = GetSymbolById(symbolId);
        if (symbol == null)
        {
            return;
        }
        Symbols.Remove(symbol);
        RemoveSymbolFromCategories(symbol);
    }

    public void RemoveSymbolFromCategories(Symbol symbol)
    {
        foreach (Category category in Categories)
        {
            category.RemoveSymbol(symbol);
        }
    }

    public Symbol GetSymbolById(string symbolId)
    {
        return Symbols.Find(s => s.Id == symbolId);
    }

    /// <summary>
    /// The ids of the categories that hold the card.
    /// </summary>
    public List<string> GetSymbolCategories(string symbolId)
    {
        List<string> categoryIds = new List<string>();
        foreach (Category category in Categories)
        {
            if (category.SymbolsMap.Contains(symbolId))
            {
                categoryIds.Add(category.Id);
            }
        }
        return categoryIds;
    }

    public int GetSymbolsCount()
    {
        return Symbols.Count;
    }

    /// <summary>
    /// Also runs while a configuration loads, so it does not save.
    /// </summary>
    public void AddSequence(SequenceModel sequenceModel)
    {
        Sequences.Add(sequenceModel);
    }

    public SequenceModel GetSequenceById(int sequenceId)
    {
        return Sequences.Find(s => s.id == sequenceId);
    }

    public int GetSequenceMaxId()
    {
        return _maxId(Sequences);
    }

    public void UpdateSequence(int sequenceId, string sequenceCSV, string sound)
    {
        _update(GetSequenceById(sequenceId), sequenceCSV, sound);
    }

    public void DeleteSequence(int sequenceId)
    {
        Sequences.RemoveAll(s => s.id == sequenceId);
        SaveConfig();
    }

    /// <summary>
    /// Also runs while a configuration loads, so it does not save.
    /// </summary>
    public void AddTask(TaskModel taskModel)
    {
        Tasks.Add(taskModel);
    }

    public TaskModel GetTaskById(int taskId)
    {
        return Tasks.Find(t => t.id == taskId);
    }

    public int GetTaskMaxId()
    {
        return _maxId(Tasks);
    }

    public void UpdateTask(int taskId, string sequenceCSV, string sound)
    {
        _update(GetTaskById(taskId), sequenceCSV, sound);
    }

    public void DeleteTask(int taskId)
    {
        Tasks.RemoveAll(t => t.id == taskId);
        SaveConfig();
    }

    private int _maxId(IEnumerable<SequenceModel> sequenceModels)
    {
        int max = 0;
        foreach (SequenceModel sequenceModel in sequenceModels)
        {
            if (sequenceModel.id > max)
            {
                max = sequenceModel.id;
            }
        }
        return max;
    }

    /// <summary>
    /// An unknown sequence or task changes nothing.
    /// </summary>
    private void _update(SequenceModel sequenceModel, string sequenceCSV, string sound)
    {
        if (sequenceModel != null)
        {
            sequenceModel.sequence = sequenceCSV;
            sequenceModel.Sound = sound;
            SaveConfig();
        }
    }
}
