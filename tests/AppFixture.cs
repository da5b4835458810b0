using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripts keep static state (the Injector binds once), so the in-process tests share one App,
/// woken as the scene wakes it, on a fresh data folder.
/// </summary>
public class AppFixture
{
    public readonly App App;

    public AppFixture()
    {
        System.Environment.SetEnvironmentVariable("STUB_DATA_DIR", Directory.CreateTempSubdirectory("cards-").FullName);
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        canvas.AddComponent<UIGlobal>().Audio = canvas.AddComponent<AudioSource>();
        App = canvas.AddComponent<App>();
        canvas.SetActive(true);
    }

    /// <summary>
    /// Back to the default configuration before each test.
    /// </summary>
    public App Reset()
    {
        Injector.Resolve<ConfigurationService>().ResetConfigurationOffline();
        return App;
    }
}

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<AppFixture>
{
}
