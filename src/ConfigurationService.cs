/*
 * Loads, resets and saves the app's user configuration, either from config.json in persistent
 * data, from the bundled Configs tables, or from a downloaded asset zip. LoadConfiguration
 * resolves App and LocalizationService into the shared fields, and LoadDefaultConfiguration and
 * LoadDownloadedAssetsConfiguration then rely on them. The web path is a chain of coroutines:
 * ResetConfiguration or UpdateConfigurationFromWeb calls LoadWebConfiguration, then
 * DownloadAssets, then LoadDownloadedAssetsConfiguration. After that it saves config.json, resets
 * audio and refreshes the UI. Along the way it writes progress numbers into an optional Text, from
 * the start value up to 100.
 */
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ConfigurationService
{
    /// <summary>
    /// Static initializer, so the environment variable is read once for all instances; when it is
    /// unset, the fixed URL is used.
    /// </summary>
    private static string _assetsUri = System.Environment.GetEnvironmentVariable("ASSETS_URL") ?? "https://assets.example/assets.zip";
    /// <summary>
    /// Static, so the count covers every instance; the constructor is the only shown code that
    /// changes it.
    /// </summary>
    private static int _instanceCounter = 0;

    private App _app;
    private LocalizationService _localizationService;

    /**
     * For test purpose
     */
    public ConfigurationService()
    {
        _instanceCounter++;
    }

    /// <summary>
    /// Both services must be resolved here before anything else, because the default and reset
    /// paths read _app and _localizationService. A missing config.json leads to
    /// ResetConfigurationOffline, which writes a fresh file, so the next start takes the first
    /// branch.
    /// </summary>
    public void LoadConfiguration()
    {  
        _app = Injector.Resolve<App>();
        _localizationService = Injector.Resolve<LocalizationService>();

        string path = Path.Combine(Application.persistentDataPath, "config.json");
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path, Encoding.UTF8);
            LoadUserConfigurationOffline(json);
        } else
        {
            ResetConfigurationOffline();
        }
    }

    /// <summary>
    /// Replaces App's categories, symbols, sequences and tasks with the saved ones. If the saved
    /// Version differs from App.Version (for example "1.2" against "1.3"), the whole saved file is
    /// dropped: defaults are loaded and immediately written over config.json.
    /// </summary>
    public void LoadUserConfigurationOffline(string json)
    {
        // Resolved again here because this method is also called directly, for example with JSON
        // from the server, without LoadConfiguration running first.
        _app = Injector.Resolve<App>();
        UserConfig userConfig = JsonUtility.FromJson<UserConfig>(json);
        if (userConfig.Version != _app.Version)
        {
            LoadDefaultConfiguration();
            SaveUserConfigurationToFileOffline();
            return;
        }

        _app.ChangeLanguage(userConfig.Language);

        _app.Categories.Clear();
        foreach (Category category in userConfig.Categories)
        {
            _app.AddCategory(category);
        }

        _app.Symbols.Clear();
        foreach (Symbol item in userConfig.Symbols)
        {
            _app.AddSymbol(item);
        }

        // Placed after both add loops, so each category works against the complete symbol set now
        // held by App.
        foreach (Category category in _app.Categories)
        {
            category.InitSymbolsFromMap();
        }

        _app.Sequences.Clear();
        // Sequences and Tasks may be absent from older or hand-made JSON; in that case the lists
        // stay cleared.
        if (userConfig.Sequences != null)
        {
            foreach (SequenceModel sequenceModel in userConfig.Sequences)
            {
                _app.AddSequence(sequenceModel);
            }
        }

        _app.Tasks.Clear();
        if (userConfig.Tasks != null)
        {
            foreach (TaskModel taskModel in userConfig.Tasks)
            {
                _app.AddTask(taskModel);
            }
        }

        _app.IsAudioMute = userConfig.IsAudioMute;
    }

    /// <summary>
    /// Offline reset: defaults from the bundled tables, then save, audio reset and UI refresh, with
    /// no network access.
    /// </summary>
    public void ResetConfigurationOffline()
    {
        LoadDefaultConfiguration();
        SaveUserConfigurationToFileOffline();
        AudioUtil.ResetAudioSettings();
        Injector.Resolve<UIGlobal>().RefreshAllOffline();
    }

    /// <summary>
    /// Category and symbol names are always replaced by the translation of their Locale key, so
    /// whatever name the table holds is overwritten.
    /// </summary>
    private void LoadDefaultConfiguration()
    {
        _app.ClearAll();
        var categories = CSVReader.Read<Category>("Configs/Categories");
        foreach (Category category in categories)
        {
            category.Name = _localizationService.Translate(category.Locale);
            _app.AddCategory(category);
        }

        var symbols = CSVReader.Read<Symbol>("Configs/Symbols");
        foreach (Symbol symbol in symbols)
        {
            symbol.Name = _localizationService.Translate(symbol.Locale);
            _app.AddSymbol(symbol);
        }
    }

    /// <summary>
    /// Coroutine that rebuilds App from the unpacked pack under persistentDataPath/assets. The
    /// pack's locale is loaded first, so the Translate calls below use the downloaded strings. It
    /// yields one frame after categories and one after symbols, so the progress text (30, 40, 90)
    /// can be redrawn.
    /// </summary>
    IEnumerator LoadDownloadedAssetsConfiguration(Text progressText)
    {
        _app.ClearAll();
        if (progressText != null)
        {
            progressText.text = "30";
        }

        _localizationService = Injector.Resolve<LocalizationService>();
        _localizationService.LoadDownloadedAssetsLocale();

        var categories = CSVReader.ReadStr<Category>(
            File.ReadAllText(Application.persistentDataPath + "/assets/Configs/Categories.json")
        );
        foreach (Category category in categories)
        {
            category.Name = _localizationService.Translate(category.Locale);
            _app.AddCategory(category);
        }
        if (progressText != null)
        {
            progressText.text = "40";
        }
        yield return null;

        var symbols = CSVReader.ReadStr<Symbol>(
            File.ReadAllText(Application.persistentDataPath + "/assets/Configs/Symbols.json")
        );
        foreach (Symbol symbol in symbols)
        {
            symbol.Name = _localizationService.Translate(symbol.Locale);
            _app.AddSymbol(symbol);
        }
        if (progressText != null)
        {
            progressText.text = "90";
        }
        yield return null;
    }

    /// <summary>
    /// Returns the raw saved JSON; File.ReadAllText throws when config.json does not exist yet.
    /// </summary>
    public string GetUserConfiguration()
    {
        string path = Path.Combine(Application.persistentDataPath, "config.json");
        return File.ReadAllText(path);
    }

    /// <summary>
    /// Same as UpdateConfigurationFromWeb, except that it first removes the custom folder, where
    /// GetCustomPicturePath stores user pictures.
    /// </summary>
    public IEnumerator ResetConfiguration(Text progressText = null)
    {
        string pathCustom = Path.Combine(Application.persistentDataPath, "custom");
        if (Directory.Exists(pathCustom))
        {
            Directory.Delete(pathCustom, true);
        }
        // Yielding an IEnumerator runs the nested coroutine to the end before the next step.
        yield return LoadWebConfiguration(progressText);
        yield return SaveUserConfigurationToFile();
        AudioUtil.ResetAudioSettings();
        if (progressText != null)
        {
            progressText.text = "95";
        }
        yield return Injector.Resolve<UIGlobal>().RefreshAll();
        if (progressText != null)
        {
            progressText.text = "100";
        }
    }

    public IEnumerator LoadWebConfiguration(Text progressText = null)
    {
        yield return DownloadAssets(progressText);
    }

    /// <summary>
    /// Keeps the custom folder, unlike ResetConfiguration. After the download it sets the progress
    /// text to 95 once the config is saved, then to 100 after the UI refresh.
    /// </summary>
    public IEnumerator UpdateConfigurationFromWeb(Text progressText = null)
    {
        yield return LoadWebConfiguration(progressText);
        yield return SaveUserConfigurationToFile();
        AudioUtil.ResetAudioSettings();
        if (progressText != null)
        {
            progressText.text = "95";
        }
        yield return Injector.Resolve<UIGlobal>().RefreshAll();
        if (progressText != null)
        {
            progressText.text = "100";
        }
    }

    /// <summary>
    /// While downloading, the progress text moves from start to start + slice. After that it shows
    /// fixed values (23, 25, 27), and the pack load continues from 30.
    /// </summary>
    protected IEnumerator DownloadAssets(Text progressText)
    {
        int slice = 20;
        int start = 0;
        if (progressText != null)
        {
            // The Text must already hold an integer; int.Parse throws on anything else, including
            // an empty string.
            start = int.Parse(progressText.text);
        }
        // One WaitForSeconds is reused for every poll, so the loop checks isDone about every 0.1
        // s.
        WaitForSeconds wfs = new WaitForSeconds(0.1f);
        using (UnityWebRequest webRequest = UnityWebRequest.Get(_assetsUri))
        {
            webRequest.SendWebRequest();
            while (!webRequest.isDone)
            {
                if (progressText != null)
                {
                    // The cast truncates. For example, start 0 with downloadProgress 0.57 gives 0
                    // + 11.4, which shows as "11".
                    progressText.text = "" + ((int)(start + webRequest.downloadProgress * slice));
                }
                yield return wfs;
            }
            
            // Network and HTTP errors keep the current pack; only a good reply is written as the zip.
            if (!webRequest.isNetworkError && !webRequest.isHttpError)
            {
                string zipFile = Path.Combine(Application.persistentDataPath, "assets.zip");
                File.WriteAllBytes(zipFile, webRequest.downloadHandler.data);
                if (progressText != null)
                {
                    progressText.text = "23";
                }
                yield return null;

                // The old folder is removed before unpacking, so files missing from the new pack
                // do not remain.
                string assetsPath = Path.Combine(Application.persistentDataPath, "assets");
                if (Directory.Exists(assetsPath))
                {
                    Directory.Delete(assetsPath, true);
                }
                if (progressText != null)
                {
                    progressText.text = "25";
                }
                yield return null;

                int[] progress = { 0 };
                // Unpacks into the persistent data root. The later reads expect
                // persistentDataPath/assets/Configs, so the zip must contain a top-level assets
                // folder.
                int err_code = lzip.decompress_File(
                    zipFile,
                    Application.persistentDataPath,
                    progress, null, null, null
                );
                if (progressText != null)
                {
                    progressText.text = "27";
                }

                // The code treats 1 as success. Any other code leaves App's current contents in
                // place and skips the reload.
                if (err_code == 1)
                {
                    yield return LoadDownloadedAssetsConfiguration(progressText);
                }
            }
        }
    }

    /// <summary>
    /// LoadUserConfigurationOffline reads this file back as UserConfig, so the field names App
    /// serializes must match UserConfig's fields.
    /// </summary>
    public void SaveUserConfigurationToFileOffline()
    {
        string path = Path.Combine(Application.persistentDataPath, "config.json");
        string json = JsonUtility.ToJson(_app);
        File.WriteAllText(path, json);
    }
    /// <summary>
    /// Not an iterator: the save runs at once and null is returned. Yielding the result in a
    /// coroutine only waits one frame, and calling it without yield still saves.
    /// </summary>
    public IEnumerator SaveUserConfigurationToFile()
    {
        SaveUserConfigurationToFileOffline();
        return null;
    }
}
