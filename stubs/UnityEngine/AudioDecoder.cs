// Helper of the audio stand-ins (no Unity counterpart): decodes WAV (own parser), OGG (NVorbis) and MP3 (NLayer) into an AudioClip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NLayer;
using NVorbis;

namespace UnityEngine
{
    internal static class AudioDecoder
    {
        /// <summary>The format is told by the data's own header; null when it cannot be decoded.</summary>
        public static AudioClip Decode(byte[] bytes, string name)
        {
            try
            {
                if (HasTag(bytes, 0, "RIFF") && HasTag(bytes, 8, "WAVE"))
                {
                    return DecodeWav(bytes, name);
                }
                if (HasTag(bytes, 0, "OggS"))
                {
                    using (VorbisReader reader = new VorbisReader(new MemoryStream(bytes), true))
                    {
                        return ReadAll(name, reader.Channels, reader.SampleRate, reader.ReadSamples);
                    }
                }
                MpegFile mpeg = new MpegFile(new MemoryStream(bytes));
                return ReadAll(name, mpeg.Channels, mpeg.SampleRate, mpeg.ReadSamples);
            }
            catch (Exception e)
            {
                Debug.LogError("Cannot decode audio " + name + ": " + e.Message);
                return null;
            }
        }

        private static AudioClip ReadAll(string name, int channels, int rate, Func<float[], int, int, int> read)
        {
            List<float> all = new List<float>();
            float[] buffer = new float[4096 * channels];
            int n;
            while ((n = read(buffer, 0, buffer.Length)) > 0)
            {
                all.AddRange(new ArraySegment<float>(buffer, 0, n));
            }
            return Build(name, channels, rate, all.ToArray());
        }

        private static AudioClip DecodeWav(byte[] b, string name)
        {
            int format = 0, channels = 0, rate = 0, bits = 0;
            int pos = 12;
            while (pos + 8 <= b.Length)
            {
                int size = BitConverter.ToInt32(b, pos + 4);
                int body = pos + 8;
                if (HasTag(b, pos, "fmt "))
                {
                    format = BitConverter.ToUInt16(b, body);
                    channels = BitConverter.ToUInt16(b, body + 2);
                    rate = BitConverter.ToInt32(b, body + 4);
                    bits = BitConverter.ToUInt16(b, body + 14);
                    if (format == 0xFFFE)
                    {
                        format = BitConverter.ToUInt16(b, body + 24);
                    }
                }
                else if (HasTag(b, pos, "data"))
                {
                    int bytesPer = bits / 8;
                    int count = Math.Min(size, b.Length - body) / bytesPer;
                    float[] data = new float[count - count % channels];
                    for (int i = 0; i < data.Length; i++)
                    {
                        int o = body + i * bytesPer;
                        data[i] = format == 3 && bits == 32 ? BitConverter.ToSingle(b, o)
                            : bits == 8 ? (b[o] - 128) / 128f
                            : bits == 16 ? BitConverter.ToInt16(b, o) / 32768f
                            : bits == 24 ? ((b[o] | b[o + 1] << 8 | (sbyte)b[o + 2] << 16)) / 8388608f
                            : BitConverter.ToInt32(b, o) / 2147483648f;
                    }
                    return Build(name, channels, rate, data);
                }
                pos = body + size + (size & 1);
            }
            throw new InvalidDataException("no data chunk");
        }

        private static AudioClip Build(string name, int channels, int rate, float[] data)
        {
            if (channels <= 0 || rate <= 0 || data.Length < channels)
            {
                throw new InvalidDataException("no samples");
            }
            AudioClip clip = AudioClip.Create(name, data.Length / channels, channels, rate, false);
            clip.SetData(data, 0);
            return clip;
        }

        private static bool HasTag(byte[] b, int offset, string tag)
        {
            return b.Length >= offset + 4 && Encoding.ASCII.GetString(b, offset, 4) == tag;
        }
    }
}
