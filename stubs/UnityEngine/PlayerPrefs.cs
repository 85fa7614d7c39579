// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): kept in the JSON file prefs.txt under
// Application.persistentDataPath, written on every change, read again when that path changes.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine {
    public static class PlayerPrefs {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        static Dictionary<string, object> Values {
            get {
                string path = FilePath;
                if (values == null || loadedFrom != path) {
                    values = new Dictionary<string, object>();
                    loadedFrom = path;
                    if (File.Exists(path)) {
                        foreach (KeyValuePair<string, string[]> e in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))) {
                            string v = e.Value[1];
                            values[e.Key] = e.Value[0] == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
                                : e.Value[0] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                        }
                    }
                }
                return values;
            }
        }

        static void Set(string key, object value) {
            Values[key] = value;
            // Writes the file on every change; Unity keeps changes in memory until Save or quit.
            Save();
        }

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll() {
            Values.Clear();
            Save();
        }

        public static void Save() {
            Dictionary<string, string[]> file = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> e in Values) {
                string type = e.Value is int ? "int" : e.Value is float ? "float" : "string";
                string v = e.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture)
                    : e.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : (string)e.Value;
                file[e.Key] = new[] { type, v };
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(file, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }
    }
}
