// Stand-in for UnityEngine.Networking.DownloadHandlerAudioClip: decodes the body (WAV, OGG, MP3) into an AudioClip named after the file.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandlerAudioClip : DownloadHandler
    {
        private readonly string _name;
        private AudioClip _clip;

        /// <summary>
        /// audioType is ignored here; Unity decodes the body as the given AudioType.
        /// </summary>
        public DownloadHandlerAudioClip(string url, AudioType audioType)
        {
            _name = Path.GetFileNameWithoutExtension(new Uri(url).LocalPath);
        }

        public AudioClip audioClip
        {
            get
            {
                if (_clip == null && bytes != null)
                {
                    _clip = AudioDecoder.Decode(bytes, _name);
                }
                return _clip;
            }
        }

        public static AudioClip GetContent(UnityWebRequest www)
        {
            return ((DownloadHandlerAudioClip)www.downloadHandler).audioClip;
        }
    }
}
