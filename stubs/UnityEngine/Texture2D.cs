// Stand-in for UnityEngine.Texture2D: real RGBA pixels in memory (row 0 is the bottom row); Apply has no GPU to upload to.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            Allocate(width, height);
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        public Color GetPixel(int x, int y)
        {
            Color32 c = PixelAt(x, y);
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }

        public Color[] GetPixels()
        {
            Color[] result = new Color[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                Color32 c = pixels[i];
                result[i] = new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
            }
            return result;
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < pixelWidth && y < pixelHeight)
            {
                pixels[y * pixelWidth + x] = ToColor32(color);
            }
        }

        public void SetPixels(Color[] colors)
        {
            for (int i = 0; i < pixels.Length && i < colors.Length; i++)
            {
                pixels[i] = ToColor32(colors[i]);
            }
        }

        public void Apply()
        {
        }

        /// <summary>Like Unity, the old contents are not kept.</summary>
        public bool Resize(int width, int height)
        {
            Allocate(width, height);
            return true;
        }

        /// <summary>
        /// Copies the source rectangle (bottom-left origin) of RenderTexture.active into this texture
        /// at (destX, destY). With no active render texture the source is the screen, which nothing
        /// draws here, so those pixels read as transparent black.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            RenderTexture from = RenderTexture.active;
            int srcW = from != null ? from.width : Screen.width;
            int srcH = from != null ? from.height : Screen.height;
            int x0 = (int)source.x;
            int y0 = (int)source.y;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = x0 + x, sy = y0 + y, dx = destX + x, dy = destY + y;
                    if (sx < 0 || sy < 0 || sx >= srcW || sy >= srcH || dx < 0 || dy < 0 || dx >= pixelWidth || dy >= pixelHeight)
                    {
                        continue;
                    }
                    pixels[dy * pixelWidth + dx] = from != null ? from.PixelAt(sx, sy) : new Color32(0, 0, 0, 0);
                }
            }
        }

        private static Color32 ToColor32(Color c)
        {
            return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
        }

        private static byte ToByte(float v)
        {
            return (byte)System.Math.Round(System.Math.Clamp(v, 0f, 1f) * 255f);
        }
    }
}
