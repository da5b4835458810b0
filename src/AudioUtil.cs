/*
 * Static facade over one shared AudioSource, which is taken from UIGlobal through Injector on
 * first use and starts with App's saved mute flag. Every play method checks mute first and then
 * sets a clip on that source and plays it. Symbol and category playback pick a clip by checking,
 * in order, a custom recording, a persisted ogg file, a persisted mp3 file and the built-in
 * Resources/Audio clip. Mute and unmute change both the live source and App's saved setting.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class AudioUtil
{
    /// <summary>
    /// Created on the first call to I() and reused after that.
    /// </summary>
    private static AudioUtil _audioUtil;
    /// <summary>
    /// Cached shared source. It is null until first use or after ResetAudioSettings, and every
    /// static member reaches it through _getAudioSource.
    /// </summary>
    private static AudioSource _audioSource;
    public static AudioUtil I()
    {
        if (_audioUtil == null)
        {
            _audioUtil = new AudioUtil();
        }
        return _audioUtil;
    }

    /// <summary>
    /// Drops the cached source, so the next access resolves it from UIGlobal again and re-reads the
    /// saved mute flag.
    /// </summary>
    public static void ResetAudioSettings()
    {
      _audioSource = null;
    }

    /// <summary>
    /// On first use, copies App's saved mute flag onto the resolved source, so the flag is in place
    /// before anything can play.
    /// </summary>
    private static AudioSource _getAudioSource()
    {
        if (_audioSource == null)
        {
            _audioSource = Injector.Resolve<UIGlobal>().Audio;
            App app = Injector.Resolve<App>();
            _audioSource.mute = app.IsAudioMute;
        }
        return _audioSource;
    }

    public static void SetClip(AudioClip audioClip)
    {
        _getAudioSource().clip = audioClip;
    }

    public static AudioClip GetClip()
    {
        return _getAudioSource().clip;
    }

    public static void Play()
    {
        // Mute is read from the source itself, so this check also forces the source to be
        // resolved.
        if (AudioUtil.IsAudioMuted())
        {
            return;
        }
        _getAudioSource().Play();
    }

    public static bool HasClip()
    {
        return _getAudioSource().clip != null;
    }

    public static void TrimSilence()
    {
        SetClip(SavWav.TrimSilence(_getAudioSource().clip, 0.01f));
    }

    public static void SaveClip(string persistentFilePath)
    {
        SavWav.Save(persistentFilePath, _getAudioSource().clip);
    }

    public static bool IsPlaying()
    {
        return _getAudioSource().isPlaying;
    }

    public static void PlayCustomAudioClip(string audioFilePath)
    {
        if (AudioUtil.IsAudioMuted())
        {
            return;
        }
        byte[] data = File.ReadAllBytes(audioFilePath);
        _getAudioSource().clip = OpenWavParser.ByteArrayToAudioClip(data, "", false);
        // The field is read directly here only after the getter on the previous line has set it.
        _audioSource.Play();
    }
    public static IEnumerator PlayPersistentAudioClipMP3(string audioFilePath)
    {
        if (AudioUtil.IsAudioMuted())
        {
            yield return null;
        }
        using (var www = UnityWebRequestMultimedia.GetAudioClip(audioFilePath, AudioType.MPEG))
        {
            yield return www.SendWebRequest();
            // The clip is assigned and played only when the request succeeds; on a network or HTTP
            // error nothing plays.
            if (!www.isNetworkError && !www.isHttpError)
            {
                _getAudioSource().clip = DownloadHandlerAudioClip.GetContent(www);
                _audioSource.Play();
            }
        }
    }
    public static IEnumerator PlayPersistentAudioClipOGG(string audioFilePath)
    {
        if (AudioUtil.IsAudioMuted())
        {
            yield return null;
        }
        using (var www = UnityWebRequestMultimedia.GetAudioClip(audioFilePath, AudioType.OGGVORBIS))
        {
            yield return www.SendWebRequest();
            if (!www.isNetworkError && !www.isHttpError)
            {
                _getAudioSource().clip = DownloadHandlerAudioClip.GetContent(www);
                _audioSource.Play();
            }
        }
    }
    public static void PlayDefaultAudioClip(string clipName)
    {
        if (AudioUtil.IsAudioMuted())
        {
            return;
        }
        // Resources paths leave out the extension, so clipName "hello" loads
        // Resources/Audio/hello.
        _getAudioSource().clip = Resources.Load<AudioClip>("Audio/" + clipName);
        _audioSource.Play();
    }
    public static void PlayOneShot(AudioClip audioClip)
    {
        if (AudioUtil.IsAudioMuted())
        {
            return;
        }
        // PlayOneShot layers the clip over whatever is playing and leaves the source's clip
        // unchanged.
        _getAudioSource().PlayOneShot(audioClip);
    }

    public IEnumerator PlaySymbolAudioClip(Symbol symbol, AudioSource audioPlayer)
    {
        return null;
    }


    /// <summary>
    /// The first file found wins, in this order: custom recording, persisted .ogg, persisted .mp3,
    /// then Resources. The file formats load asynchronously, so the caller's MonoBehaviour hosts
    /// the coroutine.
    /// </summary>
    public static void PlaySymbolAudioClip(string clipName, MonoBehaviour monoBehaviour)
    {
        if (AudioUtil.IsAudioMuted())
        {
            return;
        }
        //check if there is a custom recording
        string customPath = System.IO.Path.Combine(
    Application.persistentDataPath, UIAudioRecorder.GetCustomAudioPath(clipName));

        if (File.Exists(customPath))
        {
            PlayCustomAudioClip(customPath);
            return;
        }
        //check if the resource is in the assets folder
        //check ogg
        string path = Path.Combine(Application.persistentDataPath, "assets", "Audio", clipName + ".ogg");
        if (File.Exists(path))
        {
            monoBehaviour.StartCoroutine(PlayPersistentAudioClipOGG("file://" + path));
            return;
        }
        //check mp3
        path = Path.Combine(Application.persistentDataPath, "assets", "Audio", clipName + ".mp3");
        if (File.Exists(path))
        {
            monoBehaviour.StartCoroutine(PlayPersistentAudioClipMP3("file://" + path));
            return;
        }
        //try to load default from Resources/Audio
        PlayDefaultAudioClip(clipName);
    }

    public IEnumerator PlayCategoryAudioClip(Category cat, AudioSource audioPlayer)
    {
        return null;
    }

    /// <summary>
    /// Uses the same lookup chain as the symbol version, but takes custom recordings from
    /// UIAudioRecorderCategory. All work happens during the call, and every path returns null.
    /// </summary>
    public static IEnumerator PlayCategoryAudioClip(string clipName, MonoBehaviour monoBehaviour)
    {
        if (AudioUtil.IsAudioMuted())
        {
            return null;
        }
        //check if there is a custom recording
        string customPath = Path.Combine(
    Application.persistentDataPath, UIAudioRecorderCategory.GetCustomAudioPath(clipName));

        if (File.Exists(customPath))
        {
            PlayCustomAudioClip(customPath);
            return null;
        }
        //check if the resource is in the assets folder
        //check ogg
        string path = Path.Combine(Application.persistentDataPath, "assets", "Audio", clipName + ".ogg");
        if (File.Exists(path))
        {
            monoBehaviour.StartCoroutine(PlayPersistentAudioClipOGG("file://" + path));
            return null;
        }
        //check mp3
        path = Path.Combine(Application.persistentDataPath, "assets", "Audio", clipName + ".mp3");
        if (File.Exists(path))
        {
            monoBehaviour.StartCoroutine(PlayPersistentAudioClipMP3("file://" + path));
            return null;
        }
        //try to load default from Resources/Audio
        PlayDefaultAudioClip(clipName);
        return null;
    }
    /// <summary>
    /// Also saves the flag through App.SaveConfig, so a source resolved again after a reset starts
    /// muted.
    /// </summary>
    public static void MuteAudio()
    {
        _getAudioSource().mute = true;
        App app = Injector.Resolve<App>();
        app.IsAudioMute = true;
        app.SaveConfig();
    }

    public static void UnMuteAudio()
    {
        _getAudioSource().mute = false;
        App app = Injector.Resolve<App>();
        app.IsAudioMute = false;
        app.SaveConfig();
    }

    public static bool IsAudioMuted()
    {
        return _getAudioSource().mute;
    }
}
