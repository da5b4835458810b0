// Stand-in for UnityEngine.Microphone: one device that "records" the WAV file named by STUB_MICROPHONE_WAV (silence when unset), in simulated time.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Microphone
    {
        private static AudioClip _clip;
        private static bool _loop;
        private static float _startTime;

        public static string[] devices
        {
            get { return new[] { "Microphone" }; }
        }

        /// <summary>
        /// The clip holds lengthSec * frequency mono samples: the file's samples (mixed to mono and
        /// resampled to frequency, cut or padded with silence). Any device name, null too, is the one device.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            float[] data = new float[lengthSec * frequency];
            string path = Environment.GetEnvironmentVariable("STUB_MICROPHONE_WAV");
            if (!string.IsNullOrEmpty(path))
            {
                AudioClip source = File.Exists(path) ? AudioDecoder.Decode(File.ReadAllBytes(path), "Microphone") : null;
                if (source == null)
                {
                    Debug.LogWarning("Microphone: cannot read " + path);
                }
                else
                {
                    float[] all = new float[source.samples * source.channels];
                    source.GetData(all, 0);
                    for (int i = 0; i < data.Length; i++)
                    {
                        long frame = (long)i * source.frequency / frequency;
                        if (frame >= source.samples)
                        {
                            break;
                        }
                        float sum = 0f;
                        for (int c = 0; c < source.channels; c++)
                        {
                            sum += all[frame * source.channels + c];
                        }
                        data[i] = sum / source.channels;
                    }
                }
            }
            _clip = AudioClip.Create("Microphone", data.Length, 1, frequency, false);
            _clip.SetData(data, 0);
            _loop = loop;
            _startTime = Time.time;
            return _clip;
        }

        public static void End(string deviceName)
        {
            _clip = null;
        }

        public static bool IsRecording(string deviceName)
        {
            return _clip != null && (_loop || Time.time - _startTime < _clip.length);
        }

        /// <summary>The sample the recording has reached, from the simulated time since Start; 0 when not recording.</summary>
        public static int GetPosition(string deviceName)
        {
            if (_clip == null)
            {
                return 0;
            }
            long position = (long)((Time.time - _startTime) * _clip.frequency);
            return (int)(_loop ? position % _clip.samples : Math.Min(position, _clip.samples));
        }
    }
}
