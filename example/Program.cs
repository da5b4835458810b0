// The host: builds the scene, then reads one command a line and runs frames after each.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each console command acts on the live scene, and frames are run after it so that the scene's
/// responses, including web requests, settle before the next line is read.
/// </summary>
public static class Program
{
    /// <summary>
    /// --admin starts in admin mode, as a logged-in parent would be.
    /// </summary>
    public static void Main(string[] args)
    {
        // The invariant culture is set both as the default for new threads and for this thread.
        // This keeps float.Parse for "wait" and any number formatting in the output independent of
        // the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // UTF-8 without a byte-order mark, so the output starts with no BOM bytes and prints
        // non-ASCII labels such as the "✓" tick as they are.
        Console.OutputEncoding = new UTF8Encoding(false);
        GameObject canvas = Scene.Build();
        // The flag is matched anywhere in the argument list and must equal "--admin" exactly.
        if (Array.IndexOf(args, "--admin") >= 0)
        {
            UIState.SetAdmin(true);
        }
        // Runs frames before the first command is read, so startup work has had frames and its
        // pending requests a chance to finish.
        RunFrames();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The split makes at most three parts: the command, the path, and everything after
            // them. The third part keeps its inner spaces, so "type Auth/LoginPanel/Email a b"
            // sets the text "a b".
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            string command = words[0];
            // For "wait" the second word is a number of seconds rather than a path.
            string path = words.Length > 1 ? words[1] : "";
            if (command == "quit")
            {
                break;
            }
            if (command == "wait")
            {
                // A missing or non-numeric value makes float.Parse throw a FormatException, which
                // nothing here catches. After the wait, frames are run until the scene is quiet.
                EngineLoop.RunFor(float.Parse(path, CultureInfo.InvariantCulture));
                RunFrames();
                continue;
            }
            // An empty path addresses the canvas itself, so a bare "show" prints the whole active
            // tree.
            GameObject target = path.Length > 0 ? Find(canvas, path) : canvas;
            if (target == null)
            {
                Console.WriteLine("No object: " + path);
            }
            else if (command == "show")
            {
                Show(target.transform, 0);
            }
            else if (command == "click")
            {
                Button button = target.GetComponent<Button>();
                // Refuses what a pointer could not press: an object without a Button, an object
                // inactive in the hierarchy, or a button that is not interactable.
                if (button == null || !target.activeInHierarchy || !button.interactable)
                {
                    Console.WriteLine("Not clickable: " + path);
                }
                else
                {
                    // Invokes the listeners directly, without going through the event system.
                    button.onClick.Invoke();
                }
            }
            else if (command == "type")
            {
                InputField input = target.GetComponent<InputField>();
                // Sets the text and then fires onEndEdit as if the user had finished editing, so
                // listeners such as the name scripts' OnEndEdit run. A missing third word gives an
                // empty string.
                input.text = words.Length > 2 ? words[2] : "";
                input.onEndEdit.Invoke(input.text);
            }
            else
            {
                Console.WriteLine("Unknown command: " + command);
            }
            // Runs after every command, including those that only printed an error.
            RunFrames();
        }
        Console.Out.Flush();
    }

    /// <summary>
    /// Frames until three have passed with no web request pending (at most ten seconds).
    /// </summary>
    static void RunFrames()
    {
        // quiet counts consecutive frames with no request pending; a pending request resets it to
        // 0 and sleeps 5 ms. For example, with requests pending after steps 1 and 2 only, quiet
        // goes 0, 0, 1, 2, 3, so five steps run. At least three steps always run, unless ten
        // seconds have already passed.
        Stopwatch watch = Stopwatch.StartNew();
        int quiet = 0;
        while (quiet < 3 && watch.ElapsedMilliseconds < 10000)
        {
            EngineLoop.Step();
            quiet++;
            if (EngineLoop.IsWaitingOnAsync)
            {
                quiet = 0;
                System.Threading.Thread.Sleep(5);
            }
        }
    }

    /// <summary>
    /// Names joined by '/', starting below the canvas; "Name#2" is the second sibling of that name.
    /// </summary>
    static GameObject Find(GameObject root, string path)
    {
        // Only direct children are searched at each level. "Admin/DefaultPanel/ButtonCategories"
        // and "Admin/DefaultPanel/Menu/ButtonCategories" therefore reach two different buttons.
        Transform current = root.transform;
        foreach (string part in path.Split('/'))
        {
            string name = part;
            int wanted = 1;
            int hash = part.LastIndexOf('#');
            // A '#' at index 0 is not a separator, so "#x" is looked up as a whole name. int.Parse
            // throws on a suffix that is not a number.
            if (hash > 0)
            {
                name = part.Substring(0, hash);
                wanted = int.Parse(part.Substring(hash + 1));
            }
            Transform next = null;
            foreach (Transform child in current)
            {
                // wanted drops only when a name matches, so "Button#2" stops at the second match.
                // A suffix of 0 or less never reaches zero and yields null.
                if (child.name == name && --wanted == 0)
                {
                    next = child;
                    break;
                }
            }
            // The first missing segment ends the search with null.
            if (next == null)
            {
                return null;
            }
            current = next;
        }
        return current.gameObject;
    }

    /// <summary>
    /// Prints one line per object, indented by two spaces per level. An inactive object is skipped
    /// together with its whole subtree, so hidden popups and panels do not appear. Colours are
    /// printed as RRGGBBAA hex, and children follow in sibling order.
    /// </summary>
    static void Show(Transform transform, int depth)
    {
        if (!transform.gameObject.activeInHierarchy)
        {
            return;
        }
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(transform.name);
        Text text = transform.GetComponent<Text>();
        if (text != null)
        {
            line.Append(" text=\"").Append(text.text).Append("\" color=#").Append(ColorUtility.ToHtmlStringRGBA(text.color));
        }
        InputField input = transform.GetComponent<InputField>();
        if (input != null)
        {
            line.Append(" input=\"").Append(input.text).Append('"');
        }
        Image image = transform.GetComponent<Image>();
        if (image != null)
        {
            line.Append(" image=").Append(image.sprite == null ? "none" : image.sprite.name).Append(" color=#").Append(ColorUtility.ToHtmlStringRGBA(image.color));
        }
        RawImage raw = transform.GetComponent<RawImage>();
        if (raw != null)
        {
            // Texture size as width×height, for example "raw=640x480", or "none" before any
            // texture is set.
            line.Append(" raw=").Append(raw.texture == null ? "none" : raw.texture.width + "x" + raw.texture.height);
        }
        Button button = transform.GetComponent<Button>();
        if (button != null)
        {
            // Shows the interactable state and the button's normal colour from its colour block.
            line.Append(button.interactable ? " button=on" : " button=off").Append(" normal=#").Append(ColorUtility.ToHtmlStringRGBA(button.colors.normalColor));
        }
        Console.WriteLine(line.ToString());
        foreach (Transform child in transform)
        {
            Show(child, depth + 1);
        }
    }
}
