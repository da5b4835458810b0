// Stand-in for UnityEngine.SystemInfo: a fixed device identifier.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return "0123456789abcdef0123456789abcdef01234567"; }
        }
    }
}
