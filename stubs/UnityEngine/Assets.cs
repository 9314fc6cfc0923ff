// Stand-in for the Unity engine's application, assets, audio, logging and Android bridge:
// Application (persistentDataPath from the GAME_DATA_PATH setting, OpenURL logged), Resources.Load
// of text files shipped beside the program, TextAsset, Sprite, Material, AudioClip, AudioSource,
// Debug, the inspector attributes, and bare Android types.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The GAME_DATA_PATH environment variable, or a folder under the user's home.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "space-mining");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.txt beside the program as a TextAsset.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
            return (T)(Object)new TextAsset(File.ReadAllText(file));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public void SetFloat(string property, float value) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(LogType.Log, message?.ToString());
        public static void LogWarning(object message) => Engine.Write(LogType.Warning, message?.ToString());
    }

    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class MultilineAttribute : Attribute { }

    public class AndroidJavaObject { }
    public class AndroidJavaClass : AndroidJavaObject { }
    public class AndroidJavaProxy { }
}
