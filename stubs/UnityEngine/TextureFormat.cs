// Stand-in for UnityEngine.TextureFormat: the formats the scripts name; pixels are always kept as RGBA32.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4,
        ARGB32 = 5
    }
}
