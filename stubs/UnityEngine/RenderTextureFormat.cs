// Stand-in for UnityEngine.RenderTextureFormat and RenderTextureReadWrite: accepted and ignored (pixels are RGBA32).
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Default = 7
    }

    public enum RenderTextureReadWrite
    {
        Default = 0,
        Linear = 1,
        sRGB = 2
    }
}
