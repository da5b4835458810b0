/*
 * Runs the account flows (register, login, logout, sync, language, data pack update and reset)
 * against a real server process. ServerProcess starts Server.dll through dotnet on a free loopback
 * port, serving the AssetPack folder, and Host points a HostProcess at it through SERVER_URL and
 * ASSETS_URL. Tests build command lists with Form, Languages and Commands, run them in the host,
 * then check three things: error texts pulled out by Errors, the saved PlayerPrefs.json and
 * config.json, and the server's request log returned by Stop. Where a test needs the server gone
 * or fresh, it disposes one and may start another for the same host and data folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The server stand-in as its own process on a free loopback port, serving the sample pack.
/// </summary>
public sealed class ServerProcess : IDisposable
{
    public readonly string Url;
    readonly Process _process;

    public ServerProcess()
    {
        // Binding port 0 lets the system choose a free port; the listener is stopped at once so
        // the server can bind that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        string dir = AppContext.BaseDirectory;
        // Paths are quoted so folders with spaces still reach the server as single arguments.
        string arguments = $"\"{Path.Combine(dir, "Server.dll")}\" --port {port} --assets \"{Path.Combine(dir, "AssetPack")}\"";
        _process = Process.Start(new ProcessStartInfo("dotnet", arguments) { RedirectStandardOutput = true });
        // Blocks until the server prints its first line; the rest of its output stays in the pipe
        // and is read by Stop as the request log.
        _process.StandardOutput.ReadLine();
    }

    /// <summary>
    /// Points the host at this server and its asset address.
    /// </summary>
    public HostProcess Host(HostProcess host = null)
    {
        // Passing an existing host keeps its data folder and saved login, which the sync test uses
        // to meet a restarted server with an old token.
        host ??= new HostProcess();
        host.Environment["SERVER_URL"] = Url;
        host.Environment["ASSETS_URL"] = Url + "assets.zip";
        return host;
    }

    /// <summary>
    /// Stops the server and returns its request log ("POST register", ...).
    /// </summary>
    public string Stop()
    {
        // Killing first lets ReadToEnd return, since the pipe closes when the process exits.
        _process.Kill();
        return _process.StandardOutput.ReadToEnd();
    }

    public void Dispose()
    {
        // Skips Stop when a test already called it and the process has exited.
        if (!_process.HasExited)
        {
            Stop();
        }
        _process.Dispose();
    }
}

public class AuthTests
{
    /// <summary>
    /// Path prefixes of the account screen's panels, joined with control names such as Email or
    /// ButtonLogin.
    /// </summary>
    const string Default = "Auth/DefaultPanel/", Register = "Auth/RegisterPanel/", Login = "Auth/LoginPanel/", Sync = "Auth/SyncPanel/";
    const string Open = "click PanelMain/Menu/ButtonAuth";

    static string[] Form(string panel, string email, string password, string confirm = null)
    {
        return new[]
        {
            $"type {panel}Email {email}", $"type {panel}Password {password}",
            confirm == null ? "" : $"type {panel}ConfirmPassword {confirm}",
            $"click {panel}Button{(confirm == null ? "Login" : "Register")}", "wait 0.1", $"show {panel}Error",
        };
    }

    /// <summary>
    /// Captures, in output order, the text from Error text=" up to the last quote-and-space on that
    /// line; a dump line Error text="Invalid email" ... gives Invalid email.
    /// </summary>
    static string[] Errors(string output)
    {
        return Regex.Matches(output, "Error text=\"(.*)\" ").Select(match => match.Groups[1].Value).ToArray();
    }

    /// <summary>
    /// Flattens string and string[] arguments into one command list, so Commands(Open, Board) gives
    /// Open followed by the single command in Board; any other argument type fails the string cast.
    /// </summary>
    static string[] Commands(params object[] parts)
    {
        return parts.SelectMany(part => part as string[] ?? new[] { (string)part }).ToArray();
    }

    /// <summary>
    /// Opens the account screen, shows the language list, then clicks ButtonEN or ButtonSK; callers
    /// add Board to return to the main board.
    /// </summary>
    static string[] Languages(string language)
    {
        return new[] { Open, $"click {Default}ButtonLanguages", $"show Auth/LanguagesPanel/Content", $"click Auth/LanguagesPanel/Content/Button{language}" };
    }

    /// <summary>
    /// Closes the account screen, which shows the main board again.
    /// </summary>
    static readonly string[] Board = { $"click {Default}ButtonBack" };
    /// <summary>
    /// Food shows the label of the board's second category, used to watch its name change with
    /// language, edits and loads.
    /// </summary>
    const string Food = "show PanelMain/Categories/Content/ButtonCategory(Clone)#2/Text", AdminBack = "click Admin/ButtonBackAdmin";

    [Fact]
    public void RegisterChecksTheFormThenCreatesTheAccountWithTheConfiguration()
    {
        using ServerProcess server = new ServerProcess();
        HostProcess host = server.Host();
        // Switches to English first, then sends four register attempts: bad email, short password,
        // mismatched confirm, and a valid one.
        string output = host.Run(Commands(Languages("EN"), $"click {Default}ButtonRegister",
            Form(Register, "bad", "longpassword", "longpassword"), Form(Register, "a@b.sk", "short", "short"),
            Form(Register, "a@b.sk", "longpassword", "different"), Form(Register, "a@b.sk", "longpassword", "longpassword"),
            "show Auth", "show PanelMain/Menu/AdminButtons"));
        // Only the three failed attempts are expected to leave an error text, in that order.
        Assert.Equal(new[] { "Invalid email", "The password must have at least 8 characters", "The passwords do not match" }, Errors(output));
        Assert.Contains("Auth\n  DefaultPanel", output);
        // The admin buttons appear once the account exists, and IsLoggedIn is saved as 1.
        Assert.Contains("\nAdminButtons", output);
        Assert.Contains("\"IsLoggedIn\": 1", File.ReadAllText(Path.Combine(host.DataDir, "PlayerPrefs.json")));

        HostProcess other = server.Host();
        // A second host, left in the default language, registers the same email, then logs in and
        // loads the synced configuration.
        output = other.Run(Commands(Open, $"click {Default}ButtonRegister", Form(Register, "a@b.sk", "longpassword", "longpassword"), $"click {Register}ButtonBack",
            $"click {Default}ButtonLogin", Form(Login, "a@b.sk", "longpassword"), Open, $"click {Default}ButtonSync", $"click {Sync}ButtonLoad", "wait 0.1"));
        // The duplicate registration fails with the message in the default language.
        Assert.Equal(new[] { "Používateľ už existuje" }, Errors(output));
        // Language 1 is the English choice the first host made before registering, so the account
        // is expected to carry that configuration; the language test shows 0 for Slovak.
        Assert.Contains("\"Language\":1", File.ReadAllText(Path.Combine(other.DataDir, "config.json")));
        // Both register attempts reach the server, including the refused one.
        Assert.Equal(2, Regex.Matches(server.Stop(), "POST register").Count);
    }

    [Fact]
    public void LoginChecksTheFormAndTurnsAdminModeOnUntilLogout()
    {
        using ServerProcess server = new ServerProcess();
        HostProcess host = server.Host();
        // Registers, then logs out. It tries login with a bad email, a short password, an unknown
        // email, a wrong password and finally the right one, then logs out again.
        string output = host.Run(Commands(Open, $"click {Default}ButtonRegister", Form(Register, "a@b.sk", "longpassword", "longpassword"),
            $"click {Default}ButtonLogout", "show PanelMain/Menu/AdminButtons", $"click {Default}ButtonLogin",
            Form(Login, "bad", "longpassword"), Form(Login, "a@b.sk", "short"), Form(Login, "x@b.sk", "longpassword"),
            Form(Login, "a@b.sk", "wrongpassword"), Form(Login, "a@b.sk", "longpassword"), "show PanelMain/Menu/AdminButtons",
            Open, $"show {Default}ButtonSync", $"click {Default}ButtonLogout", "show PanelMain/Menu/AdminButtons", $"show {Default}ButtonLogin"));
        string wrong = "Nesprávny email alebo heslo";
        // The unknown email and the wrong password give the same message.
        Assert.Equal(new[] { "Nesprávny email", "Heslo musí mať aspoň 8 znakov", wrong, wrong }, Errors(output));
        // AdminButtons appears only once, after the account screen closes, so neither the
        // logged-out state nor the failed logins show it.
        Assert.Single(Regex.Matches(output, "\nAdminButtons"));
        Assert.True(output.IndexOf("\nAdminButtons") > output.IndexOf("trigger CloseAuth"));
        Assert.Contains("ButtonSync", output);
        Assert.StartsWith("ButtonLogin", HostProcess.Last(output, "ButtonLogin"));
        Assert.Contains("\"UserToken\": \"\"", File.ReadAllText(Path.Combine(host.DataDir, "PlayerPrefs.json")));
        // Three logins reach the server (unknown email, wrong password and the right one); the bad
        // email and short password are rejected before sending.
        Assert.Equal(3, Regex.Matches(server.Stop(), "POST login").Count);
    }

    [Fact]
    public void SyncSavesLoadsAndLogsOutOnAStaleToken()
    {
        HostProcess host;
        string output;
        using (ServerProcess server = new ServerProcess())
        {
            host = server.Host();
            // Registers, saves to the server, mutes, and switches to English, where Food shows
            // FOOD. It renames Jedlo to Ovocie in admin and presses Load, and Food shows OVOCIE.
            // It then loads from the server, where Food shows JEDLO, and taps the category.
            output = host.Run(Commands(Open, $"click {Default}ButtonRegister", Form(Register, "a@b.sk", "longpassword", "longpassword"),
                $"click {Default}ButtonSync", $"click {Sync}ButtonSave", "wait 0.1", $"show {Sync}Success", "click PanelMain/ButtonMute",
                $"click {Sync}ButtonBack", Languages("EN"), Board, Food, "click PanelMain/Menu/AdminButtons/ButtonAdmin",
                "click Admin/DefaultPanel/ButtonCategories", "click Admin/CategoriesPanel/Content/ButtonAdminCategory(Clone)#2", "click Admin/CategoryPanel/ButtonEditCategory",
                "type Admin/EditCategoryPanel/InputName Ovocie", AdminBack, AdminBack, AdminBack, "click Admin/DefaultPanel/ButtonLoadConfiguration", AdminBack, Board, Food,
                Open, $"click {Default}ButtonSync", $"click {Sync}ButtonLoad", "wait 0.1", $"show {Sync}Success", $"click {Sync}ButtonBack", Board, Food,
                "click PanelMain/Categories/Content/ButtonCategory(Clone)#2"));
        }
        Assert.Contains("Success text=\"Nastavenia boli uložené\"", output);
        Assert.Contains("Success text=\"Nastavenia boli nahraté\"", output);
        // The regex takes only Text lines at the start of a line, which are the three Food dumps
        // in order.
        Assert.Equal(new[] { "FOOD", "OVOCIE", "JEDLO" }, Regex.Matches(output, "\nText text=\"(\\w+)\"").Select(match => match.Groups[1].Value));
        // The mute came after the save, so the sound heard here is expected to follow the
        // configuration loaded back from the server.
        Assert.Contains("Audio: play kat_jedlo", output);
        string config = File.ReadAllText(Path.Combine(host.DataDir, "config.json"));
        // The loaded configuration brings back Slovak (0) and the name Jedlo, as they were when
        // saved.
        Assert.Contains("\"Language\":0", config);
        Assert.Contains("\"Name\":\"Jedlo\"", config);

        using (ServerProcess restarted = new ServerProcess())
        {
            // A new server process is expected not to know the account, so the old token fails.
            output = restarted.Host(host).Run(Open, $"click {Default}ButtonSync", $"click {Sync}ButtonLoad", "wait 0.1", $"show {Sync}Error", $"click {Sync}ButtonBack", $"show {Default}ButtonRegister");
        }
        // The failed load shows the not-logged-in error and logs the app out: the register button
        // is back and IsLoggedIn is 0.
        Assert.Contains("Error text=\"Používateľ nie je prihlásený\"", output);
        Assert.Contains("ButtonRegister", HostProcess.Last(output, "ButtonRegister"));
        Assert.Contains("\"IsLoggedIn\": 0", File.ReadAllText(Path.Combine(host.DataDir, "PlayerPrefs.json")));
    }

    [Fact]
    public void LanguageButtonsTranslateTheNamesTheUserDidNotEdit()
    {
        HostProcess host = new HostProcess();
        // The first run with no commands writes config.json, which the test then edits as a user
        // rename of Ja to Moje.
        host.Run();
        string path = Path.Combine(host.DataDir, "config.json");
        File.WriteAllText(path, File.ReadAllText(path).Replace("\"Name\":\"Ja\"", "\"Name\":\"Moje\""));
        string output = host.Run(Commands(Languages("EN"), Board, "show PanelMain/Categories", Languages("SK"), Board, "show PanelMain/Categories"));
        // The last language list is shown before SK is clicked, so it is still in English and
        // names Slovak.
        Assert.Contains("Text text=\"Slovak\"", HostProcess.Last(output, "Content"));
        Assert.Contains("Text text=\"JEDLO\"", HostProcess.Last(output, "Categories"));
        // MOJE stays as typed in both languages, while the unedited category reads FOOD in English
        // and JEDLO back in Slovak.
        Assert.Contains("Text text=\"MOJE\"", output);
        Assert.Contains("Text text=\"FOOD\"", output);
        string config = File.ReadAllText(path);
        Assert.Contains("\"Language\":0", config);
        Assert.Contains("\"Name\":\"Moje\"", config);
        // config.json keeps Language 0, the user's Moje and the untranslated Jedlo.
        Assert.Contains("\"Name\":\"Jedlo\"", config);
    }

    [Fact]
    public void ResetAndUpdateLoadThePackAndKeepTheConfigurationWhenTheServerIsDown()
    {
        string progress = $"show {Default}ButtonReset/Progress";
        string custom;
        HostProcess host;
        string output;
        using (ServerProcess server = new ServerProcess())
        {
            host = server.Host();
            // A custom folder that Reset is expected to delete.
            custom = Directory.CreateDirectory(Path.Combine(host.DataDir, "custom")).FullName;
            // Reads the progress right after pressing update, again a second later, and once more
            // after Reset; then taps the first board card.
            output = host.Run(Commands(Open, $"click {Default}ButtonUpdateData", progress, "wait 1", progress,
                $"click {Default}ButtonReset", "wait 1", progress, Board, "show PanelMain", "click PanelMain/Cards/Content/ButtonCard(Clone)", "wait 1"));
            // Points the download at a missing file. Its output is not checked, and the later
            // steps still expect the pack from the first download.
            host.Environment["ASSETS_URL"] = server.Url + "missing.zip";
            host.Run(Open, $"click {Default}ButtonUpdateData", "wait 1");
        }
        // The first progress reading is below 100 and the other two are exactly 100, so three
        // readings are expected in all.
        string[] shown = Regex.Matches(output, "Progress text=\"(\\d+)\"").Select(match => match.Groups[1].Value).ToArray();
        Assert.True(int.Parse(shown[0]) < 100);
        Assert.Equal(new[] { "100", "100" }, shown.Skip(1));
        Assert.False(Directory.Exists(custom));
        // The pack's category, card image and sound replace the defaults, and its files are
        // unpacked under assets.
        Assert.Contains("Text text=\"ZVIERATÁ\"", output);
        Assert.Contains("kruh image= color", output);
        Assert.Contains("Audio: play pes (0.30s)", output);
        Assert.True(File.Exists(Path.Combine(host.DataDir, "assets", "Configs", "Symbols.json")));

        // With the server gone, Reset must leave config.json exactly as it was, and English still
        // shows the pack's ANIMALS.
        string before = File.ReadAllText(Path.Combine(host.DataDir, "config.json"));
        host.Run(Open, $"click {Default}ButtonReset", "wait 1");
        Assert.Equal(before, File.ReadAllText(Path.Combine(host.DataDir, "config.json")));
        Assert.Contains("Text text=\"ANIMALS\"", host.Run(Commands(Languages("EN"), Board, "show PanelMain/Categories")));
    }
}
