// Stand-in for UnityEngine.RenderTexture: a pixel buffer that Graphics.Blit draws into and ReadPixels reads from.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth)
        {
            Allocate(width, height);
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0,
            RenderTextureFormat format = RenderTextureFormat.Default, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default)
        {
            return new RenderTexture(width, height, depthBuffer);
        }

        /// <summary>There is no pool to return to; the garbage collector frees it.</summary>
        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }
}
