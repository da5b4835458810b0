/*
 * Records a card's voice clip from the default microphone, saves it under the app's persistent
 * data folder and plays back either that file or a bundled resource. ToggleRecording starts a
 * 20-second capture into the shared AudioUtil clip and sets _quitRecording. Once the microphone
 * stops, Update trims and saves the clip and points the card's sounds at its Id; Initialize then
 * clears the shared clip. The category and symbol recorders override Initialize, PlayRecorded and
 * DeleteRecording for their own items.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIAudioRecorder : MonoBehaviour, IRefreshable
{
    #region IRefreshable implementation

    bool _needRefresh = true;

    /// <summary>
    /// Runs Initialize only when a refresh was flagged and returns whether it did. Either way the
    /// flag ends up cleared, so a second call returns false until SetNeedRefresh is called again.
    /// </summary>
    public bool RefreshContent()
    {
        if (_needRefresh)
        {
            Initialize();
            _needRefresh = false;
            return true;
        }
        else
        {
            _needRefresh = false;
            return false;
        }
    }


    public void SetNeedRefresh()
    {
        _needRefresh = true;
    }

    #endregion

    public GameObject PanelCard;
    public Color RecordingColor;
    public Color ActiveColor;

    /// <summary>
    /// Set when a capture starts, so that Update saves the clip exactly once after the microphone
    /// stops.
    /// </summary>
    protected bool _quitRecording;
    protected UIPanelCard _uiPanelCard;
    protected Symbol _symbol;

    void Start()
    {
        Initialize();
    }

    /// <summary>
    /// Returns a relative path that callers join with persistentDataPath; for card "12" it gives
    /// custom/Audio/Card/12.wav.
    /// </summary>
    public static String GetCustomAudioPath(String cardId)
    {
        return Path.Combine("custom", "Audio", "Card", cardId + ".wav");
    }

    /// <summary>
    /// A sound recorded while the item was new is saved under "-1"; once the item has its Id the
    /// file is moved there and the Id is returned as its sound. Any other sound is returned as is.
    /// </summary>
    public static String FollowId(String sound, String id, Func<String, String> customAudioPath)
    {
        if (sound != "-1")
        {
            return sound;
        }
        File.Move(Path.Combine(Application.persistentDataPath, customAudioPath(sound)), Path.Combine(Application.persistentDataPath, customAudioPath(id)), true);
        return id;
    }

    void Update()
    {
        // The microphone stops either through Microphone.End in ToggleRecording or when the
        // 20-second clip fills. Clearing the flag first keeps this block from running again on
        // later frames.
        if (!Microphone.IsRecording(null) && AudioUtil.HasClip() && _quitRecording)
        {
            _quitRecording = false;
            Text text = GetComponentInChildren<Text>();
            text.color = this.ActiveColor;

            AudioUtil.TrimSilence();
            SequenceSymbol card = _uiPanelCard.GetCard();
            AudioUtil.SaveClip(GetCustomAudioPath(card.Id));

            card.Sound = card.Id;
            card.Sound_SK = card.Id;
            
            Initialize();
        }
    }

    public virtual void Initialize()
    {
        _uiPanelCard = this.PanelCard.GetComponent<UIPanelCard>();
        _symbol = _uiPanelCard.GetCard();

        UIPanelAudioPickerButton[] buttons = this.gameObject.GetComponentsInChildren<UIPanelAudioPickerButton>();
        foreach (UIPanelAudioPickerButton pickerButton in buttons)
        {
            pickerButton.Initialize(_symbol);
        }

        AudioUtil.SetClip(null);
    }

    public void ToggleRecording()
    {
        if (!Microphone.IsRecording(null))
        {
            AudioUtil.SetClip(Microphone.Start(null, false, 20, 44100));
            _quitRecording = true;
            Text text = this.GetComponentInChildren<Text>();
            text.color = this.RecordingColor;
        }
        else
        {
            Microphone.End(null);
        }
    }

    public virtual void PlayRecorded()
    {
        // A Sound that is non-empty and differs from the Id names a bundled clip under
        // Resources/Audio. A Sound equal to the Id, as set after recording, plays the saved file,
        // or the in-memory clip if one is still held.
        if (_symbol.Id != _symbol.Sound && _symbol.Sound.Length > 0)
        {
            AudioUtil.SetClip(Resources.Load<AudioClip>("Audio/" + _symbol.Sound));
            AudioUtil.Play();
        }
        else
        {
            if (!AudioUtil.HasClip())
            {
                String fp = Path.Combine(Application.persistentDataPath, GetCustomAudioPath(_symbol.Sound));
                AudioUtil.PlayCustomAudioClip(fp);
            }
            else
            {
                AudioUtil.Play();
            }
        }
    }

    public virtual void DeleteRecording()
    {
        AudioUtil.SetClip(null);
        _symbol.Sound = "";
        _symbol.Sound_SK = "";
        Initialize();
    }
}
