// Stand-in for the OpenWavParser script: turns the bytes of a WAV file (PCM 8/16/24/32-bit or 32-bit float) into an AudioClip.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class OpenWavParser
{
    public static AudioClip ByteArrayToAudioClip(byte[] data, string name, bool stream)
    {
        if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
        {
            throw new InvalidDataException("Not a WAV file");
        }
        int format = 0;
        int channels = 0;
        int frequency = 0;
        int bits = 0;
        int pos = 12;
        while (pos + 8 <= data.Length)
        {
            string id = Encoding.ASCII.GetString(data, pos, 4);
            int size = BitConverter.ToInt32(data, pos + 4);
            pos += 8;
            if (id == "fmt ")
            {
                format = BitConverter.ToInt16(data, pos);
                channels = BitConverter.ToInt16(data, pos + 2);
                frequency = BitConverter.ToInt32(data, pos + 4);
                bits = BitConverter.ToInt16(data, pos + 14);
            }
            else if (id == "data")
            {
                size = Math.Min(size, data.Length - pos);
                int bytes = bits / 8;
                if (channels == 0 || (bytes != 1 && bytes != 2 && bytes != 3 && bytes != 4))
                {
                    throw new InvalidDataException("Unsupported WAV format");
                }
                var samples = new float[size / bytes / channels * channels];
                for (int i = 0; i < samples.Length; i++)
                {
                    samples[i] = ReadSample(data, pos + i * bytes, bytes, format == 3);
                }
                AudioClip clip = AudioClip.Create(name, samples.Length / channels, channels, frequency, stream);
                clip.SetData(samples, 0);
                return clip;
            }
            pos += size + (size & 1);
        }
        throw new InvalidDataException("WAV file has no data");
    }

    static float ReadSample(byte[] data, int at, int bytes, bool isFloat)
    {
        switch (bytes)
        {
            case 1:
                return (data[at] - 128) / 128f;
            case 2:
                return BitConverter.ToInt16(data, at) / 32768f;
            case 3:
                return ((data[at] | data[at + 1] << 8 | data[at + 2] << 16) << 8 >> 8) / 8388608f;
            default:
                return isFloat ? BitConverter.ToSingle(data, at) : BitConverter.ToInt32(data, at) / 2147483648f;
        }
    }
}
