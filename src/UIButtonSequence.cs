/*
 * Serves the sequence panel's buttons, forwarding save, play and clear to whichever of UIPanelSeq
 * and UIPanelTask is set. With UseAudioPlayback on, it also records a voice clip. ToggleRecording
 * starts a 20-second capture and clears the panels' clip, and once the microphone stops, Update
 * trims the clip and hands it to the panels. Initialize restores full text alpha and
 * interactivity, then greys out the play button when neither the model nor the passed clip has
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonSequence : MonoBehaviour
{
    public UIPanelSequence UIPanelSeq;
    public UIPanelTask UIPanelTask;
    public bool UseAudioPlayback = false;
    public Color RecordingColor;
    public Color ActiveColor;

    /// <summary>
    /// Set when a capture starts; it lets Update pass the clip on once after recording stops.
    /// </summary>
    bool _quitRecording;
    Button _button;

    void Start()
    {
        _button = GetComponent<Button>();
    }

    void Update()
    {
        // Without audio playback, Update never hands a finished recording to the panels, even if
        // ToggleRecording started one.
        if (!UseAudioPlayback)
            return;

        if (!Microphone.IsRecording(null) && AudioUtil.HasClip() && _quitRecording)
        {
            _quitRecording = false;
            Text text = GetComponentInChildren<Text>();
            text.color = this.ActiveColor;

            AudioUtil.TrimSilence();

            if (this.UIPanelSeq != null)
            {
                this.UIPanelSeq.SetAudioClip(AudioUtil.GetClip());
            }

            if (this.UIPanelTask != null)
            {
                this.UIPanelTask.SetAudioClip(AudioUtil.GetClip());
            }
        }
    }

    public void Initialize(SequenceModel sm, AudioClip ac)
    {
        // Initialize can run before Start, so the Button is fetched here if it is missing.
        if (_button == null)
        {
            _button = GetComponent<Button>();
        }

        Text text = _button.GetComponentInChildren<Text>();
        Color textColor = text.color;
        textColor.a = 1.0f;
        text.color = textColor;
        _button.interactable = true;

        // ButtonPlay
        if (this.gameObject.name == "ButtonPlaySequence")
        {
            // Play is disabled and its text alpha set to 0.33 only when the model is missing or
            // has an empty Sound and no clip was passed. For example, Sound "" with a clip leaves
            // the button enabled.
            if (sm == null || sm.Sound.Length == 0)
            {
                if (ac == null)
                {
                    _button.interactable = false;
                    textColor.a = 0.33f;
                    text.color = textColor;
                }
            }
        }
    }

    public void SaveTaskSequence()
    {
        if (this.UIPanelSeq != null)
        {
            this.UIPanelSeq.SaveTaskSequence();
        }

        if (this.UIPanelTask != null)
        {
            this.UIPanelTask.SaveTaskSequence();
        }
    }

    public void SaveSequence()
    {
        if (this.UIPanelSeq != null)
        {
            this.UIPanelSeq.SaveSequence("");
        }
        if (this.UIPanelTask != null)
        {
            this.UIPanelTask.SaveSequence("");
        }
    }

    public void PlaySequence()
    {
        if (this.UIPanelSeq != null)
        {
            this.UIPanelSeq.PlaySequence();
        }
        if (this.UIPanelTask != null)
        {
            this.UIPanelTask.PlaySequence();
        }
    }

    public void ClearSequence()
    {
        if (this.UIPanelSeq != null)
        {
            this.UIPanelSeq.Clear();
        }

        if (this.UIPanelTask != null)
        {
            this.UIPanelTask.Clear();
        }
    }

    public void ToggleRecording()
    {
        if (!Microphone.IsRecording(null))
        {
            // Records from the default device without looping, for 20 seconds at 44100 Hz.
            // Recording ends on the second toggle or when the clip is full.
            AudioUtil.SetClip(Microphone.Start(null, false, 20, 44100));
            _quitRecording = true;
            Text text = this.GetComponentInChildren<Text>();
            text.color = this.RecordingColor;

            if (this.UIPanelSeq != null)
            {
                this.UIPanelSeq.SetAudioClip(null);
            }

            if (this.UIPanelTask != null)
            {
                this.UIPanelTask.SetAudioClip(null);
            }
        }
        else
        {
            Microphone.End(null);
        }
    }
}
