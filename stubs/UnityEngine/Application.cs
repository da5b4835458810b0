// Stand-in for UnityEngine.Application and RuntimePlatform: the data folder (STUB_DATA_DIR) and the platform (STUB_PLATFORM).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
    }

    public static class Application
    {
        private static string s_PersistentDataPath;

        /// <summary>
        /// STUB_DATA_DIR, else the folder "data" in the current directory; created when missing.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string path = Environment.GetEnvironmentVariable("STUB_DATA_DIR");
                    s_PersistentDataPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "data" : path);
                    Directory.CreateDirectory(s_PersistentDataPath);
                }
                return s_PersistentDataPath;
            }
        }

        /// <summary>
        /// STUB_PLATFORM names a RuntimePlatform value; WindowsPlayer by default.
        /// </summary>
        public static RuntimePlatform platform
        {
            get
            {
                return Enum.TryParse(Environment.GetEnvironmentVariable("STUB_PLATFORM"), true, out RuntimePlatform value)
                    ? value : RuntimePlatform.WindowsPlayer;
            }
        }
    }
}
