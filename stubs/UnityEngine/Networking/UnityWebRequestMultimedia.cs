// Stand-in for UnityEngine.Networking.UnityWebRequestMultimedia: a GET whose body is decoded into an AudioClip.
namespace UnityEngine.Networking
{
    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
        {
            return new UnityWebRequest(uri, "GET", new DownloadHandlerAudioClip(uri, audioType), null);
        }
    }
}
