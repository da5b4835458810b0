// Stand-in for UnityEngine.Networking.DownloadHandlerBuffer: the body kept in memory as data and text.
namespace UnityEngine.Networking
{
    public class DownloadHandlerBuffer : DownloadHandler
    {
    }
}
