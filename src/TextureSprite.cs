/*
 * Helpers that build, load and rescale textures and sprites.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static  class TextureSprite 
{

    public static Texture2D CreateEmptyTexture(int size)
    {
        Texture2D texture = new Texture2D(size, size, TextureFormat.ARGB32, false);
        //Clear
        for (int y = 0; y < size; ++y)
        {
            for (int x = 0; x < size; ++x)
            {
                // Fills every pixel with opaque white, not transparent; Apply then uploads the
                // pixels to the GPU.
                texture.SetPixel(x, y, Color.white);
            }
        }
        texture.Apply();
        return texture;
    }
    public static Sprite LoadSpriteFromPath(string path)
    {
        if (File.Exists(path))
        {
            var fileData = File.ReadAllBytes(path);
            // The 1x1 size is a placeholder that LoadImage replaces with the decoded image's size.
            // The sprite covers the whole texture with a centred pivot.
            var tex = new Texture2D(1, 1);
            tex.LoadImage(fileData);
            return Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
        return null;
    }

    public static Texture2D ResizeTexture(Texture2D texture, int width, int height)
    {
        //get a temporary RenderTexture
        RenderTexture rt = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.ARGB32);
        // The GPU scales the source into the temporary target first, because Resize leaves the
        // texture's pixels undefined. ReadPixels then copies the scaled image back into the same
        // texture, which is returned.
        Graphics.Blit(texture, rt);
        texture.Resize(width, height);
        RenderTexture oldRenderTexture = RenderTexture.active;
        RenderTexture.active = rt;
        texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        texture.Apply();
        //put the active RenderTexture back
        RenderTexture.active = oldRenderTexture;
        //release the temporary RenderTexture
        RenderTexture.ReleaseTemporary(rt);

        return texture;
    }

}
