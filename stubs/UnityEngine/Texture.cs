// Stand-in for UnityEngine.Texture: base of the textures; holds real RGBA pixels, bottom row first like Unity.
namespace UnityEngine
{
    public class Texture : Object
    {
        internal int pixelWidth;
        internal int pixelHeight;
        internal Color32[] pixels = new Color32[0];

        public virtual int width
        {
            get { return pixelWidth; }
        }

        public virtual int height
        {
            get { return pixelHeight; }
        }

        internal void Allocate(int w, int h)
        {
            pixelWidth = w;
            pixelHeight = h;
            pixels = new Color32[w * h];
        }

        internal Color32 PixelAt(int x, int y)
        {
            x = System.Math.Clamp(x, 0, pixelWidth - 1);
            y = System.Math.Clamp(y, 0, pixelHeight - 1);
            return pixels[y * pixelWidth + x];
        }
    }
}
