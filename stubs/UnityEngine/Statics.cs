// Stand-in for the Unity engine (UnityEngine): time, screen, input, application, saved settings and
// resources. The example sets the input and the platform; the loop in SceneManager.cs moves time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Time {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Screen {
        public static int width = 540, height = 960;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved }

    public struct Touch {
        public TouchPhase phase;
        public Vector2 deltaPosition;
        public float deltaTime;
    }

    /// <summary>Held axes, and the keys and touches of the current frame only.</summary>
    public static class Input {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application {
        public static RuntimePlatform platform;

        public static void LoadLevel(string name) {
            SceneManager.LoadScene(name);
        }

        public static void LoadLevel(int index) {
            SceneManager.LoadScene(index);
        }

        public static void Quit() {
            SceneManager.Quit();
        }
    }

    /// <summary>Kept in a file, one "key=value" a line, so that settings outlive a run.</summary>
    public static class PlayerPrefs {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        public static int GetInt(string key, int defaultValue = 0) {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }

        static Dictionary<string, int> Read() {
            if (!File.Exists(path)) {
                return new Dictionary<string, int>();
            }
            return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }
    }

    /// <summary>Text assets are read from Resources/&lt;path&gt;.txt beside the program.</summary>
    public static class Resources {
        public static Object Load(string path, Type systemTypeInstance) {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file)) {
                return null;
            }
            return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }
}
