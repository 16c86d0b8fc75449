// Stand-in for the Unity engine's Application, Debug, PlayerPrefs, Resources, TextAsset and the
// inspector attributes. PlayerPrefs live in a file in the working folder, so a second launch reads
// what the first saved; Resources are the files under Resources/ beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Prints the address instead of opening a browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[open url] " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[application quit]");
            Host.Quit();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[log] " + message);
        }
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        public static int GetInt(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
        }

        public static float GetFloat(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Write(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void DeleteAll()
        {
            File.Delete(path);
        }

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]);
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/&lt;path&gt;.* beside the program as a TextAsset; null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset(File.ReadAllText(file)) as T;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class DisallowMultipleComponent : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
