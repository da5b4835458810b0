// Stand-in for the account server (login, register, load, save) and the asset-pack download (assets.zip).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

public class Request
{
    public string email { get; set; }
    public string password { get; set; }
    public string deviceId { get; set; }
    public string platform { get; set; }
    public string config { get; set; }
    public string token { get; set; }
}

public class Account
{
    public string PasswordHash;
    public string Config;
}

public static class Program
{
    static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
    static readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();
    static string _assets;

    public static void Main(string[] args)
    {
        int port = 0;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--port")
            {
                port = int.Parse(args[i + 1]);
            }
            else if (args[i] == "--assets")
            {
                _assets = Path.GetFullPath(args[i + 1]);
            }
        }
        if (port == 0)
        {
            port = 5080;
        }
        _assets ??= FindSamplePack();

        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Server listening on http://127.0.0.1:" + port + "/");
        Console.Out.Flush();

        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Handle(context);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    // The pack beside the project (stubs/AssetPack), looked for above the program and the current directory.
    static string FindSamplePack()
    {
        foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
        {
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                foreach (string path in new[] { Path.Combine(dir.FullName, "AssetPack"), Path.Combine(dir.FullName, "stubs", "AssetPack") })
                {
                    if (Directory.Exists(Path.Combine(path, "assets")))
                    {
                        return path;
                    }
                }
            }
        }
        return Path.GetFullPath("AssetPack");
    }

    static void Handle(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath.TrimEnd('/');
        string route = path.Substring(path.LastIndexOf('/') + 1);
        Console.WriteLine(context.Request.HttpMethod + " " + route);

        if (context.Request.HttpMethod == "GET" && route == "assets.zip")
        {
            byte[] zip = ZipPack();
            context.Response.ContentType = "application/zip";
            context.Response.ContentLength64 = zip.Length;
            context.Response.OutputStream.Write(zip, 0, zip.Length);
            return;
        }
        if (context.Request.HttpMethod != "POST" || !(route == "login" || route == "register" || route == "load" || route == "save"))
        {
            context.Response.StatusCode = 404;
            return;
        }

        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        Request request = JsonSerializer.Deserialize<Request>(body);
        object answer = route switch
        {
            "register" => Register(request),
            "login" => Login(request),
            "load" => Load(request),
            _ => Save(request),
        };
        byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
        context.Response.ContentType = "application/json";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
    }

    static object Register(Request request)
    {
        string email = request.email ?? "";
        if (Accounts.ContainsKey(email))
        {
            return new { status = 0, message = "USER_ALREADY_EXISTS" };
        }
        Accounts[email] = new Account { PasswordHash = Hash(request.password), Config = request.config ?? "" };
        return new { status = 1, message = "", token = NewToken(email) };
    }

    static object Login(Request request)
    {
        string email = request.email ?? "";
        if (!Accounts.TryGetValue(email, out Account account))
        {
            return new { status = 0, message = "USER_NOT_FOUND" };
        }
        if (account.PasswordHash != Hash(request.password))
        {
            return new { status = 0, message = "USER_LOGIN_FAILED" };
        }
        return new { status = 1, message = "", token = NewToken(email) };
    }

    static object Load(Request request)
    {
        if (request.token == null || !Tokens.TryGetValue(request.token, out string email))
        {
            return new { status = 0, message = "INVALID_TOKEN" };
        }
        return new { status = 1, message = "", config = Accounts[email].Config };
    }

    static object Save(Request request)
    {
        if (request.token == null || !Tokens.TryGetValue(request.token, out string email))
        {
            return new { status = 0, message = "INVALID_TOKEN" };
        }
        Accounts[email].Config = request.config ?? "";
        return new { status = 1, message = "" };
    }

    static string Hash(string password)
    {
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password ?? "")));
    }

    static string NewToken(string email)
    {
        string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
        Tokens[token] = email;
        return token;
    }

    // Zips <pack>/assets with the top folder "assets/".
    static byte[] ZipPack()
    {
        string root = Path.Combine(_assets, "assets");
        var stream = new MemoryStream();
        using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
        {
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string name = "assets/" + Path.GetRelativePath(root, file).Replace('\\', '/');
                zip.CreateEntryFromFile(file, name);
            }
        }
        return stream.ToArray();
    }
}
