// Stand-in for the SavWav script: saves an AudioClip as a 16-bit PCM WAV and trims silence.
using System;
using System.IO;
using UnityEngine;

public static class SavWav
{
    // Relative names are under Application.persistentDataPath; ".wav" is added when missing.
    public static void Save(string filename, AudioClip clip)
    {
        if (!filename.ToLowerInvariant().EndsWith(".wav"))
        {
            filename += ".wav";
        }
        string path = Path.Combine(Application.persistentDataPath, filename);
        Directory.CreateDirectory(Path.GetDirectoryName(path));

        var samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0);
        using (var writer = new BinaryWriter(File.Create(path)))
        {
            int dataSize = samples.Length * 2;
            writer.Write("RIFF".ToCharArray());
            writer.Write(36 + dataSize);
            writer.Write("WAVE".ToCharArray());
            writer.Write("fmt ".ToCharArray());
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)clip.channels);
            writer.Write(clip.frequency);
            writer.Write(clip.frequency * clip.channels * 2);
            writer.Write((short)(clip.channels * 2));
            writer.Write((short)16);
            writer.Write("data".ToCharArray());
            writer.Write(dataSize);
            foreach (float sample in samples)
            {
                writer.Write((short)(Math.Clamp(sample, -1f, 1f) * short.MaxValue));
            }
        }
    }

    // Cuts the leading and trailing sample frames whose absolute values are all below min.
    public static AudioClip TrimSilence(AudioClip clip, float min)
    {
        int channels = clip.channels;
        var samples = new float[clip.samples * channels];
        clip.GetData(samples, 0);

        int first = samples.Length;
        int last = -1;
        for (int i = 0; i < samples.Length; i++)
        {
            if (Math.Abs(samples[i]) >= min)
            {
                first = Math.Min(first, i);
                last = i;
            }
        }
        int start = first / channels;
        int frames = last < 0 ? 0 : last / channels - start + 1;

        var trimmed = new float[frames * channels];
        Array.Copy(samples, start * channels, trimmed, 0, trimmed.Length);
        // This stub cuts whole frames and keeps the source clip's name, while the public SavWav
        // trims single samples and names the trimmed clip TempClip.
        AudioClip result = AudioClip.Create(clip.name, frames, channels, clip.frequency, false);
        result.SetData(trimmed, 0);
        return result;
    }
}
