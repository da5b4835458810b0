using UnityEngine;

public class CameraService
{
    /// <summary>
    /// The callback is never invoked.
    /// </summary>
    public void TakePhoto(System.Action<Texture2D> callback)
    {
    }
}
