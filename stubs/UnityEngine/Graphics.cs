// Stand-in for UnityEngine.Graphics: Blit scales the source's pixels bilinearly into the render texture (no GPU, no shaders).
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
            if (source == null || dest == null || source.width == 0 || source.height == 0)
            {
                return;
            }
            // Pixels are always mixed bilinearly. Unity samples the source with its own filter
            // mode, so a point-filtered source is not blended there.
            for (int y = 0; y < dest.height; y++)
            {
                float fy = (y + 0.5f) * source.height / dest.height - 0.5f;
                int y0 = (int)System.Math.Floor(fy);
                float ty = fy - y0;
                for (int x = 0; x < dest.width; x++)
                {
                    float fx = (x + 0.5f) * source.width / dest.width - 0.5f;
                    int x0 = (int)System.Math.Floor(fx);
                    float tx = fx - x0;
                    Color32 a = source.PixelAt(x0, y0), b = source.PixelAt(x0 + 1, y0);
                    Color32 c = source.PixelAt(x0, y0 + 1), d = source.PixelAt(x0 + 1, y0 + 1);
                    dest.pixels[y * dest.width + x] = new Color32(
                        Mix(a.r, b.r, c.r, d.r, tx, ty), Mix(a.g, b.g, c.g, d.g, tx, ty),
                        Mix(a.b, b.b, c.b, d.b, tx, ty), Mix(a.a, b.a, c.a, d.a, tx, ty));
                }
            }
        }

        private static byte Mix(byte a, byte b, byte c, byte d, float tx, float ty)
        {
            float bottom = a + (b - a) * tx;
            float top = c + (d - c) * tx;
            return (byte)System.Math.Round(bottom + (top - bottom) * ty);
        }
    }
}
