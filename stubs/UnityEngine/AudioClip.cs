// Stand-in for UnityEngine.AudioClip: holds the samples in memory as floats, channels interleaved.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        private float[] _data;

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        public float length
        {
            get { return frequency > 0 ? (float)samples / frequency : 0f; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // The stream argument is ignored and every clip keeps all its samples in its own
            // array, whereas in Unity a streamed clip gets its data on the fly from a reader
            // callback.
            AudioClip clip = new AudioClip { samples = lengthSamples, channels = channels, frequency = frequency };
            clip.name = name;
            clip._data = new float[lengthSamples * channels];
            return clip;
        }

        /// <summary>Reads data.Length values from sample frame offsetSamples, wrapping round the end like Unity.</summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            if (_data.Length == 0)
            {
                return false;
            }
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = _data[(start + i) % _data.Length];
            }
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            if (_data.Length == 0)
            {
                return false;
            }
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && i < _data.Length; i++)
            {
                _data[(start + i) % _data.Length] = data[i];
            }
            return true;
        }
    }
}
