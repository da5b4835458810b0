/*
 * Records for a symbol read from UIPanelSymbol. Recordings are saved under the card audio folder
 * by calling the base path method explicitly, and both Sound and Sound_SK are set to the Id so
 * that playback finds the file.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIAudioRecorderSymbol : UIAudioRecorder
{
    protected UIPanelSymbol _uiPanelSymbol;

    void Start()
    {
        Initialize();
    }

    void Update()
    {
        if (!Microphone.IsRecording(null) && AudioUtil.HasClip() && _quitRecording)
        {
            _quitRecording = false;
            Text text = GetComponentInChildren<Text>();
            text.color = this.ActiveColor;

            AudioUtil.TrimSilence();
            Symbol symbol = _uiPanelSymbol.GetCard();
            // The qualified call keeps the Card folder, unlike the category recorder's own
            // GetCustomAudioPath.
            AudioUtil.SaveClip(UIAudioRecorder.GetCustomAudioPath(symbol.Id));

            symbol.Sound = symbol.Id;
            symbol.Sound_SK = symbol.Id;
            Initialize();
        }
    }

    public override void Initialize()
    {
        _uiPanelSymbol = this.PanelCard.GetComponent<UIPanelSymbol>();
        _symbol = _uiPanelSymbol.GetCard();

        UIPanelAudioPickerButton[] buttons = this.gameObject.GetComponentsInChildren<UIPanelAudioPickerButton>();
        foreach (UIPanelAudioPickerButton pickerButton in buttons)
        {
            pickerButton.Initialize(_symbol);
        }

        AudioUtil.SetClip(null);
    }

    public override void PlayRecorded()
    {
        if (_symbol.Id != _symbol.Sound && _symbol.Sound.Length > 0)
        {
            AudioUtil.SetClip(Resources.Load<AudioClip>(Path.Combine("Audio", _symbol.Sound)));
            AudioUtil.Play();
        }
        else
        {
            if (!AudioUtil.HasClip())
            {
                String fp = Path.Combine(Application.persistentDataPath, UIAudioRecorder.GetCustomAudioPath(_symbol.Sound));
                AudioUtil.PlayCustomAudioClip(fp);
            }
            else
            {
                AudioUtil.Play();
            }
        }
    }

    public override void DeleteRecording()
    {
        AudioUtil.SetClip(null);
        _symbol.Sound_SK = "";
        _symbol.Sound = "";
        // Unlike the other recorders, this goes through RefreshContent, which reruns Initialize
        // only if SetNeedRefresh was called since the last refresh.
        RefreshContent();
    }
}
