/*
 * Opens a native file panel limited to PNG and JPEG files, loads the chosen file into a texture,
 * resizes it to 512×512 with TextureSprite.ResizeTexture and passes it to the callback. When the
 * user cancels and no path comes back, the callback is never called.
 */
using SFB;
using System.IO;
using UnityEngine;

public class GalleryService
{
    public void PickImage(System.Action<Texture2D> callback)
    {
        Texture2D texture2d = null;
        var extensions = new[] {
                new ExtensionFilter("Image Files", "png", "jpg", "jpeg" ),
        };
        string[] paths = StandaloneFileBrowser.OpenFilePanel("Open File", "", extensions, false);
        if (paths.Length != 0)
        {
            string filePath = paths[0];
            if (File.Exists(filePath))
            {
                byte[] fileBytes = File.ReadAllBytes(filePath);
                texture2d = new Texture2D(2, 2);
                ImageConversion.LoadImage(texture2d, fileBytes);
            }
            texture2d = TextureSprite.ResizeTexture(texture2d, 512, 512);
            callback.Invoke(texture2d);
        }
    }
}
