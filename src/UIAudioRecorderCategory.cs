/*
 * Runs the same record, save and play cycle as the card recorder, but for a category taken from
 * UIPanelCategory. Its clip is stored under the Category audio folder, and only Sound_SK is
 * tracked.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIAudioRecorderCategory : UIAudioRecorder
{
    Category _category;
    UIPanelCategory _uiPanelCategory;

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

            Category category = _uiPanelCategory.GetCard();
            // The unqualified GetCustomAudioPath binds to this class's static, which hides the
            // base one, so the file lands under custom/Audio/Category.
            AudioUtil.SaveClip(GetCustomAudioPath(category.Id));
            // Setting Sound_SK to the Id makes the Id comparison in PlayRecorded pick the saved
            // file.
            category.Sound_SK = category.Id;

            Initialize();
        }
    }

    public static new String GetCustomAudioPath(String cardId)
    {
        return Path.Combine("custom", "Audio", "Category", cardId + ".wav");
    }

    public override void Initialize()
    {
        _uiPanelCategory = this.PanelCard.GetComponent<UIPanelCategory>();
        _category = _uiPanelCategory.GetCard();

        UIPanelAudioPickerButton[] buttons = this.gameObject.GetComponentsInChildren<UIPanelAudioPickerButton>();
        foreach (UIPanelAudioPickerButton pickerButton in buttons)
        {
            pickerButton.Initialize(_category);
        }

        AudioUtil.SetClip(null);
    }

    public override void PlayRecorded()
    {
        // A Sound_SK that is non-empty and differs from the Id names a bundled clip. Otherwise the
        // saved file plays, unless a clip is still held in AudioUtil.
        if (_category.Id != _category.Sound_SK && _category.Sound_SK.Length > 0)
        {
            AudioUtil.SetClip(Resources.Load<AudioClip>("Audio/" + _category.Sound_SK));
            AudioUtil.Play();
        }
        else
        {
            if (!AudioUtil.HasClip())
            {
                // Get the full path.
                String fp = Path.Combine(Application.persistentDataPath, GetCustomAudioPath(_category.Sound_SK));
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
        _category.Sound_SK = "";
        Initialize();
    }
}
