// Stand-in for the Unity engine's services (UnityEngine): resources, saved settings, random
// numbers, input, the application and the log, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Sprites (.png, 100 pixels a unit) and audio clips (.wav) from the Resources folder beside
    /// the program; prefabs from what the start registers.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// For the start: keeps a built object as a prefab, outside the scene.
        /// </summary>
        public static void Register(string path, GameObject prefab)
        {
            prefab.SetAsset(true);
            Engine.Refresh(prefab);
            assets[path] = prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            path = path.Trim('/');
            Object asset;
            if (!assets.TryGetValue(path, out asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + (typeof(T) == typeof(Sprite) ? ".png" : ".wav"));
                if (typeof(T) == typeof(GameObject) || !File.Exists(file)) return null;
                asset = typeof(T) == typeof(Sprite) ? LoadSprite(file) : new AudioClip();
                asset.name = Path.GetFileNameWithoutExtension(file);
                assets[path] = asset;
            }
            return asset as T;
        }

        public static T[] LoadAll<T>(string folder) where T : Object
        {
            folder = folder.Trim('/');
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", folder);
            IEnumerable<string> names = Directory.Exists(dir) ? Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)) : new string[0];
            names = names.Concat(assets.Keys.Where(k => Path.GetDirectoryName(k) == folder).Select(k => Path.GetFileName(k)));
            return names.Distinct().Select(n => Load<T>(folder + "/" + n)).Where(a => a != null).ToArray();
        }

        static Sprite LoadSprite(string file)
        {
            byte[] png = File.ReadAllBytes(file);
            // The PNG header holds the width and height, big-endian, at bytes 16 and 20.
            int width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
            int height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
            return new Sprite { size = new Vector3(width / 100f, height / 100f, 0) };
        }
    }

    /// <summary>
    /// Kept in a file: beside the program, or where the PLAYERPREFS setting or path points.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int eq = line.LastIndexOf('=');
                            values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The max is left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        /// <summary>
        /// Both ends are in.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * generator.Next((1 << 24) + 1) / (1 << 24);
        }
    }

    /// <summary>
    /// Mouse button 0 for the frame, as a touch turns into it; the start sets it.
    /// </summary>
    public static class Input
    {
        static bool down, up;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        /// <summary>
        /// For the start: the finger goes down on (or leaves) the screen at a point this frame.
        /// </summary>
        public static void Touch(bool pressed, Vector3 position)
        {
            down = pressed;
            up = !pressed;
            mousePosition = position;
        }

        internal static void EndFrame()
        {
            down = up = false;
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }
}
