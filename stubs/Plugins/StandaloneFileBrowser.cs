// Stand-in for the StandaloneFileBrowser plugin (SFB): the open-file dialog prints its title and reads a path from standard input.
using System;

namespace SFB
{
    public struct ExtensionFilter
    {
        public string Name;
        public string[] Extensions;

        public ExtensionFilter(string filterName, params string[] filterExtensions)
        {
            Name = filterName;
            Extensions = filterExtensions;
        }
    }

    public class StandaloneFileBrowser
    {
        // An empty line or the end of input is a cancel: an empty array.
        public static string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect)
        {
            Console.WriteLine("FileBrowser: " + title);
            Console.Out.Flush();
            string path = Console.In.ReadLine();
            if (string.IsNullOrEmpty(path))
            {
                return new string[0];
            }
            return new[] { path };
        }
    }
}
