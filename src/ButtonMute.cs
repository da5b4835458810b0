/*
 * Shows a mute toggle whose child label reflects the global audio mute state held by AudioUtil.
 * Awake sets the label once, and each ToggleMute flips the state and then rewrites the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMute : MonoBehaviour
{
    public string MutedText = "";
    public string UnMutedText = "";
    // Start is called before the first frame update
    
    public void Awake() {
        this._refresh();
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void _refresh()
    {
        Text text = this.gameObject.GetComponentInChildren<Text>();

        if (AudioUtil.IsAudioMuted())
        {
            text.text = MutedText;
        }
        else
        {
            text.text = UnMutedText;
        }
    }

    public void ToggleMute()
    {
        if (AudioUtil.IsAudioMuted())
        {
            AudioUtil.UnMuteAudio();
        }
        else
        {
            AudioUtil.MuteAudio();
        }
        // The label is refreshed after the flip, so it shows the state read back from AudioUtil.
        this._refresh();
    }
}
