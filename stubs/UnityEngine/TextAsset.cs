// Stand-in for UnityEngine.TextAsset: the bytes of a text file from Resources, and their text.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] data;

        public byte[] bytes
        {
            get { return data; }
        }

        public string text
        {
            get { return new StreamReader(new MemoryStream(data)).ReadToEnd(); }
        }
    }
}
