// Stand-in for UnityEngine.Networking.DownloadHandler: keeps the received body.
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes;

        public byte[] data
        {
            get { return bytes; }
        }

        public string text
        {
            get { return bytes == null ? null : new StreamReader(new MemoryStream(bytes)).ReadToEnd(); }
        }
    }
}
