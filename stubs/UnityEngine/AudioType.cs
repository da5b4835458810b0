// Stand-in for UnityEngine.AudioType: the file types the scripts name (decoding looks at the data itself).
namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13,
        OGGVORBIS = 14,
        WAV = 20
    }
}
