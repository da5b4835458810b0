using System.Collections.Generic;
using System.IO;
using UnityEngine;


/** 
* class LocalizationService
* 
* Service for handling strings in 2 supported languages. 
* Dictionary of localized strings is loaded to static class variable so in the time of using class instance for 
* translating the values are ready to use.
*
* @example
* 
* var localizationService = Injector.Resolve<LocalizationService>();
* text.GetComponent<Text>().text = localizationService.Translate("Settings");
* 
* @see App, LocalizationService
*/
public class LocalizationService
{
	private App _app;
	public Dictionary<string, Locale> _locales = new Dictionary<string, Locale>();

	/// <summary>
	/// Must run before Translate, which reads _app; later rows with an Id already present overwrite
	/// earlier ones.
	/// </summary>
	public void LoadLocale()
	{
		_app = Injector.Resolve<App>();
		var locales = CSVReader.Read<Locale>("Configs/Locale");

		foreach (var locale in locales)
		{
			_locales[locale.Id] = locale;
		}
	}

	/// <summary>
	/// Reads a CSV-formatted file despite the .json extension and merges it over any already loaded
	/// keys, so downloaded strings replace the bundled ones.
	/// </summary>
	public void LoadDownloadedAssetsLocale()
    {
		_app = Injector.Resolve<App>();
		using var streamReader = new StreamReader(Application.persistentDataPath + "/assets/Configs/Locale.json");
		var csvString = streamReader.ReadToEnd();
		var locales = CSVReader.ReadStr<Locale>(csvString);

		foreach (var locale in locales)
		{
			_locales[locale.Id] = locale;
		}
	}

	/// <summary>
	/// Unknown keys, or a language other than SK or EN, log a warning and return the key wrapped in
	/// angle brackets, e.g. "&lt;Settings&gt;".
	/// </summary>
	public string Translate(string key)
	{
		if (_locales.ContainsKey(key))
		{
			switch (_app.Language)
			{
				case Language.SK:
					return _locales[key].SK;
				case Language.EN:
					return _locales[key].EN;
			}
		}

		Debug.LogWarning("Unknown localization: '" + key + "'");
		return "<" + key + ">";
	}

	public string TranslateTo(string key, Language language)
	{
		if (_locales.ContainsKey(key))
		{
			switch (language)
			{
				case Language.SK:
					return _locales[key].SK;
				case Language.EN:
					return _locales[key].EN;
			}
		}

		Debug.LogWarning("Unknown localization: '" + key + "'");
		return "<" + key + ">";
	}

	/// <summary>
	/// Old language is captured first so names still equal to their old translation count as
	/// untouched and are retranslated; names the user edited are kept.
	/// </summary>
	public void ChangeLanguage(Language language)
	{
		Language oldLang = _app.Language;
		_app.ChangeLanguage(language);

		// translates custom categories and cards
		foreach (Category category in _app.Categories)
		{
			if (category.Name == TranslateTo(category.Locale, oldLang))
			{
				category.Name = Translate(category.Locale);
			}
		}
		foreach (Symbol symbol in _app.Symbols)
		{
			if (symbol.Name == TranslateTo(symbol.Locale, oldLang))
			{
				symbol.Name = Translate(symbol.Locale);
			}
		}

		// Renamed categories and symbols are persisted immediately.
		Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFile();
		Injector.Resolve<UIGlobal>().RefreshAllOffline();
	}
}
