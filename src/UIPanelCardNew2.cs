/*
 * Switches a card editor between the image, colour and audio picker panels, showing one and hiding
 * the other two. It also has a helper that writes a texture to a PNG file.
 */
using UnityEngine;
using System.IO;

public class UIPanelCardNew2 : MonoBehaviour
{
    public GameObject PanelImagePicker;
    public GameObject PanelColorPicker;
    public GameObject PanelAudioPicker;

    void Start() {}

    void Update() {}

    public virtual void ShowImagePickerContent()
    {
        PanelImagePicker.SetActive(true);
        PanelColorPicker.SetActive(false);
        PanelAudioPicker.SetActive(false);
    }

    public virtual void ShowColorPickerContent()
    {
        PanelImagePicker.SetActive(false);
        PanelColorPicker.SetActive(true);
        PanelAudioPicker.SetActive(false);
    }

    public virtual void ShowAudioPickerContent()
    {
        PanelImagePicker.SetActive(false);
        PanelColorPicker.SetActive(false);
        PanelAudioPicker.SetActive(true);
    }

    public static bool SaveTextureToFile( Texture2D texture, string fullFileName )
    {
        // Copying through a temporary RenderTexture lets the pixels be read back even when the
        // source texture cannot be read on the CPU.
        RenderTexture _tempRender = RenderTexture.GetTemporary ( 
            texture.width, texture.height, 
            0, 
            RenderTextureFormat.Default,
            RenderTextureReadWrite.Linear 
        );

        Graphics.Blit( texture, _tempRender );
        // The active render texture is saved and restored afterwards so that other rendering is
        // unaffected.
        RenderTexture _previous = RenderTexture.active;
        RenderTexture.active = _tempRender;

        Texture2D _myTexture2D = new Texture2D ( texture.width, texture.height );
        _myTexture2D.ReadPixels( new Rect( 0, 0, _tempRender.width, _tempRender.height ), 0, 0 );
        _myTexture2D.Apply();

        RenderTexture.active = _previous;
        RenderTexture.ReleaseTemporary( _tempRender );

        File.WriteAllBytes ( fullFileName, _myTexture2D.EncodeToPNG() );
        Destroy( _myTexture2D );

        // Always returns true; a failed file write surfaces as an exception from
        // File.WriteAllBytes instead.
        return true;
    }
}
