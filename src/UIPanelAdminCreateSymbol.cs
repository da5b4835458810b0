/*
 * Builds a new custom card with a name, a category, a photo or gallery picture and an optional
 * recorded sound, then saves it. Reset must run before the other calls: it resolves the services,
 * picks the first microphone if there is one, and creates the draft symbol with a free id.
 * Recording goes through the clip shared in AudioUtil. StopRecording trims that clip to the
 * recorded length. SaveSymbol writes the picture as a PNG and writes the sound only when a take
 * was kept. UpdateSoundButtons shows the buttons that match the recording state and
 * _shouldSaveSound.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAdminCreateSymbol : MonoBehaviour
{
    private App _app;
    private UIAdminManager _uiAdminManager;
    private Symbol _symbol;
    private Texture2D _texture;
    /// <summary>
    /// True only after a take has been stopped and not removed; it decides whether SaveSymbol
    /// writes a sound file and which sound buttons show.
    /// </summary>
    private bool _shouldSaveSound = false;
    /// <summary>
    /// Stays null when there is no device; Unity's Microphone calls then use the default device.
    /// </summary>
    private string _microphoneDeviceName;

    public UIInputSymbolName UIInputSymbolName;

    public RawImage PhotoRawImage;

    public UIButtonAdminSelectCategory UIButtonAdminSelectCategory;

    public Button ButtonRecordSound;
    public Button ButtonStopRecording;
    public Button ButtonPlaySound;
    public Button ButtonRemoveSound;

    private void Awake()
    {
        Injector.Bind<UIPanelAdminCreateSymbol>(this);
    }

    public void Reset()
    {
        _app = Injector.Resolve<App>();
        _uiAdminManager = Injector.Resolve<UIAdminManager>();

        _texture = TextureSprite.CreateEmptyTexture(512);
        PhotoRawImage.texture = _texture;

        _shouldSaveSound = false;
        _microphoneDeviceName = null;

        if (Microphone.devices.Length > 0)
        {
            _microphoneDeviceName = Microphone.devices[0];
        }

        // Steps up from the card count until an id is free, e.g. with 10 cards where "c11" already
        // exists the check moves on and the id becomes "c12".
        int count = _app.GetSymbolsCount();
        while (_app.GetSymbolById("c" + (count + 1)) != null)
        {
            count++;
        }

        _symbol = new Symbol();
        // Id from the current card count, e.g. 10 cards gives "c11", or the next free one.
        _symbol.Id = "c" + (count + 1);
        _symbol.Locale = "vlastne";
        _symbol.Border = _symbol.Id + "_image";
        _symbol.Image1 = _symbol.Border;
        _symbol.Color1 = "#FFFFFF";
        _symbol.Color2 = "#FFFFFF";
        _symbol.CategoryId = "2"; // Default category id
        _symbol.Name = Injector.Resolve<LocalizationService>().Translate(_symbol.Locale);
        _symbol.Sound = null;
        _symbol.IsCustom = true;

        UIInputSymbolName.Initialize(_symbol);
        UIButtonAdminSelectCategory.Initialize(_app.GetCategoryById(_symbol.CategoryId), ChangeCategory);
        UpdateSoundButtons();
    }

    public void PickImage()
    {
        Injector.Resolve<GalleryService>().PickImage(SaveImage);
    }

    public void TakePhoto()
    {
        Injector.Resolve<CameraService>().TakePhoto(SaveImage);
    }

    private void SaveImage(Texture2D texture)
    {
        _texture = texture;
        PhotoRawImage.texture = _texture;
    }

    public void RecordSound()
    {
        // Records into a looping 5-second buffer at 44100 Hz; the clip is held in AudioUtil until
        // recording stops.
        AudioUtil.SetClip(Microphone.Start(_microphoneDeviceName, true, 5, 44100));
        UpdateSoundButtons();
    }

    public void StopRecording()
    {
        // The position must be read before Microphone.End because it marks how many samples the
        // take holds, e.g. stopping after 2 s gives 88200 samples per channel and a 2 s clip
        // instead of the full 5 s buffer.
        int lastRecordedPosition = Microphone.GetPosition(_microphoneDeviceName);
        Microphone.End(_microphoneDeviceName);
        AudioClip recorded = AudioUtil.GetClip();
        // GetData fills the samples of all channels interleaved, so the array needs the position
        // times the channel count.
        float[] samples = new float[lastRecordedPosition * recorded.channels];
        recorded.GetData(samples, 0);
        AudioClip clip = AudioClip.Create(recorded.name, lastRecordedPosition, recorded.channels, recorded.frequency, false);
        clip.SetData(samples, 0);
        AudioUtil.SetClip(clip);

        _shouldSaveSound = true;
        // The recorded clip stays in AudioUtil and is written under this name on save.
        _symbol.Sound = _symbol.Id + "_sound";

        UpdateSoundButtons();
    }

    public void PlaySound()
    {
        AudioUtil.Play();
        UpdateSoundButtons();
    }

    public void RemoveSound()
    {
        _shouldSaveSound = false;
        _symbol.Sound = null;

        UpdateSoundButtons();
    }

    public void SaveSymbol()
    {
        _app.AddSymbol(_symbol);
        // The symbol goes into App's list and also into its category's list.
        _app.GetCategoryById(_symbol.CategoryId).AddSymbol(_symbol);

        byte[] bytes = _texture.EncodeToPNG();
        // If no picture was picked, this writes the empty 512-pixel texture made in Reset.
        File.WriteAllBytes(DrawingService.GetCustomPicturePath(_symbol.Image1, true), bytes);
        if (_shouldSaveSound)
        {
            AudioUtil.SaveClip(UIAudioRecorder.GetCustomAudioPath(_symbol.Sound));
        }

        Injector.Resolve<ConfigurationService>().SaveUserConfigurationToFile();
        Injector.Resolve<UIGlobal>().RefreshCards();
        _uiAdminManager.OpenAdminPanel();
    }

    private void UpdateSoundButtons()
    {
        // The record button is hidden while recording and once a take is kept, so a new take needs
        // RemoveSound first.
        ButtonRecordSound.gameObject.SetActive(!Microphone.IsRecording(_microphoneDeviceName) && !_shouldSaveSound);
        ButtonStopRecording.gameObject.SetActive(Microphone.IsRecording(_microphoneDeviceName));
        ButtonPlaySound.gameObject.SetActive(_shouldSaveSound);
        ButtonRemoveSound.gameObject.SetActive(_shouldSaveSound);
    }

    /// <summary>
    /// A take still running when the panel closes is ended; the next opening starts a new draft.
    /// </summary>
    private void OnDisable()
    {
        Microphone.End(_microphoneDeviceName);
    }

    private void ChangeCategory(Category newCategory)
    {
        // Only the id changes here; the symbol joins the category's list in SaveSymbol.
        _symbol.CategoryId = newCategory.Id;
    }
}
