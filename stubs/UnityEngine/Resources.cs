// Stand-in for UnityEngine.Resources: loads files from the folder named by STUB_RESOURCES_DIR, default "Resources" beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] TextExtensions = { ".txt", ".csv", ".json", ".xml", ".bytes", ".html", ".htm", ".yaml", ".fnt" };
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg" };
        private static readonly string[] AudioExtensions = { ".wav", ".ogg", ".mp3" };
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        private static string Root
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("STUB_RESOURCES_DIR");
                return string.IsNullOrEmpty(dir) ? Path.Combine(AppContext.BaseDirectory, "Resources") : dir;
            }
        }

        /// <summary>
        /// path has no extension. Text files load as TextAsset, PNG/JPG as Sprite or Texture2D,
        /// WAV/OGG/MP3 as AudioClip, named after the file; a missing file gives null. Like Unity, a
        /// second load returns the same object.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            Type type = typeof(T);
            // Any other T, such as GameObject or Object itself, gets no extensions and so null
            // here, where Unity loads whatever asset sits at that path.
            string[] extensions = type == typeof(TextAsset) ? TextExtensions
                : type == typeof(Sprite) || type == typeof(Texture2D) ? ImageExtensions
                : type == typeof(AudioClip) ? AudioExtensions : new string[0];
            foreach (string extension in extensions)
            {
                string file = Path.Combine(Root, path + extension);
                if (!File.Exists(file))
                {
                    continue;
                }
                string key = type.Name + ":" + Path.GetFullPath(file);
                Object asset;
                if (!Loaded.TryGetValue(key, out asset))
                {
                    asset = Read(type, file);
                    Loaded[key] = asset;
                }
                return (T)asset;
            }
            return null;
        }

        private static Object Read(Type type, string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            byte[] bytes = File.ReadAllBytes(file);
            if (type == typeof(TextAsset))
            {
                return new TextAsset { name = name, data = bytes };
            }
            if (type == typeof(AudioClip))
            {
                return AudioDecoder.Decode(bytes, name);
            }
            Texture2D texture = new Texture2D(2, 2);
            texture.name = name;
            if (!texture.LoadImage(bytes))
            {
                return null;
            }
            if (type == typeof(Texture2D))
            {
                return texture;
            }
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f);
            sprite.name = name;
            return sprite;
        }
    }
}
