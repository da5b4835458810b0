using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

/// <summary>
/// Runs the built host as its own process on a fresh data folder, as a user would: it types the
/// commands, ends with quit and returns what the host printed.
/// </summary>
public class HostProcess
{
    public readonly string DataDir = Directory.CreateTempSubdirectory("cards-").FullName;
    public readonly Dictionary<string, string> Environment = new Dictionary<string, string>();
    public string Arguments = "";

    public string Run(params string[] commands)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Host.dll");
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + path + "\" " + Arguments)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = DataDir,
        };
        info.Environment["STUB_DATA_DIR"] = DataDir;
        foreach (KeyValuePair<string, string> setting in Environment)
        {
            info.Environment[setting.Key] = setting.Value;
        }
        using (Process process = Process.Start(info))
        {
            Task<string> output = process.StandardOutput.ReadToEndAsync();
            Task<string> errors = process.StandardError.ReadToEndAsync();
            foreach (string command in commands)
            {
                process.StandardInput.WriteLine(command);
            }
            process.StandardInput.WriteLine("quit");
            process.StandardInput.Close();
            if (!process.WaitForExit(120000))
            {
                process.Kill(true);
                throw new TimeoutException("The host did not end: " + output.Result);
            }
            errors.Wait();
            return output.Result;
        }
    }

    /// <summary>
    /// The lines printed by the last command whose output starts with the given object's name.
    /// </summary>
    public static string Last(string output, string name)
    {
        output = "\n" + output;
        int start = output.LastIndexOf("\n" + name);
        return start < 0 ? "" : output.Substring(start + 1);
    }

    /// <summary>
    /// The texts of the Text lines in a shown tree, in order.
    /// </summary>
    public static string[] Texts(string output)
    {
        return Regex.Matches(output, "text=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
    }

    /// <summary>
    /// Lets the microphone stand-in hear 0.25 s of silence, then 0.5 s of sound.
    /// </summary>
    public HostProcess WithMicrophone()
    {
        string path = Path.Combine(DataDir, "mic.wav");
        using (BinaryWriter w = new BinaryWriter(File.Create(path)))
        {
            w.Write("RIFF"u8); w.Write(36 + 24000); w.Write("WAVEfmt "u8); w.Write(16); w.Write((short)1); w.Write((short)1);
            w.Write(16000); w.Write(32000); w.Write((short)2); w.Write((short)16); w.Write("data"u8); w.Write(24000);
            for (int i = 0; i < 12000; i++) w.Write((short)(i < 4000 ? 0 : i % 2 == 0 ? 8000 : -8000));
        }
        Environment["STUB_MICROPHONE_WAV"] = path;
        return this;
    }
}
