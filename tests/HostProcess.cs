using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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
    public string Errors = "";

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
            Errors = errors.Result;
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
}
