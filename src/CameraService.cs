using UnityEngine;

public class CameraService
{
    /// <summary>
    /// Takes one frame from the device camera and hands it to the callback as a Texture2D.
    /// </summary>
    public void TakePhoto(System.Action<Texture2D> callback)
    {
        WebCamTexture webCam = new WebCamTexture();
        webCam.Play();
        Texture2D photo = new Texture2D(webCam.width, webCam.height);
        photo.SetPixels(webCam.GetPixels());
        photo.Apply();
        webCam.Stop();
        callback(photo);
    }
}
