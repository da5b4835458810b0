// Stand-in for UnityEngine.WebCamTexture: the camera's frame is the image file named by STUB_CAMERA_IMAGE, or a blank 640x480 frame.
using System;
using System.IO;

namespace UnityEngine
{
    public class WebCamTexture : Texture
    {
        public bool isPlaying { get; private set; }

        public bool didUpdateThisFrame
        {
            // This is true on every frame while playing, because the still image counts as new
            // each time; Unity gives true only on frames the camera delivered.
            get { return isPlaying; }
        }

        public WebCamTexture()
        {
            Allocate(16, 16);
        }

        public WebCamTexture(string deviceName) : this()
        {
        }

        public void Play()
        {
            string path = Environment.GetEnvironmentVariable("STUB_CAMERA_IMAGE");
            Texture2D frame = new Texture2D(640, 480);
            if (!string.IsNullOrEmpty(path) && (!File.Exists(path) || !frame.LoadImage(File.ReadAllBytes(path))))
            {
                Debug.LogWarning("WebCamTexture: cannot read camera image " + path);
            }
            pixelWidth = frame.width;
            pixelHeight = frame.height;
            pixels = frame.pixels;
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public Color[] GetPixels()
        {
            Color[] result = new Color[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                Color32 c = pixels[i];
                result[i] = new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
            }
            return result;
        }
    }
}
