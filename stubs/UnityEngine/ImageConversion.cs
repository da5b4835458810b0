// Stand-in for UnityEngine.ImageConversion: PNG/JPG decoding with StbImageSharp and encoding with StbImageWriteSharp.
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public static class ImageConversion
    {
        /// <summary>Replaces size and pixels with the image's; image files are top row first, textures bottom row first.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (System.Exception)
            {
                return false;
            }
            tex.Allocate(image.Width, image.Height);
            for (int y = 0; y < image.Height; y++)
            {
                int row = (image.Height - 1 - y) * image.Width * 4;
                for (int x = 0; x < image.Width; x++)
                {
                    int i = row + x * 4;
                    tex.pixels[y * image.Width + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                }
            }
            return true;
        }

        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            MemoryStream stream = new MemoryStream();
            new ImageWriter().WritePng(TopDownBytes(tex), tex.width, tex.height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }

        public static byte[] EncodeToJPG(this Texture2D tex)
        {
            MemoryStream stream = new MemoryStream();
            new ImageWriter().WriteJpg(TopDownBytes(tex), tex.width, tex.height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
            return stream.ToArray();
        }

        private static byte[] TopDownBytes(Texture2D tex)
        {
            int w = tex.width, h = tex.height;
            byte[] bytes = new byte[w * h * 4];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    Color32 c = tex.pixels[y * w + x];
                    int i = ((h - 1 - y) * w + x) * 4;
                    bytes[i] = c.r;
                    bytes[i + 1] = c.g;
                    bytes[i + 2] = c.b;
                    bytes[i + 3] = c.a;
                }
            }
            return bytes;
        }
    }
}
