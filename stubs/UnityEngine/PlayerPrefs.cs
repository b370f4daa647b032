// Stand-in for Unity's PlayerPrefs: the saved game, kept in memory; the host loads it from a file and
// saves it there, one "key = value" a line (strings quoted).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;

        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteKey(string key) => values.Remove(key);

        public static void DeleteAll() => values.Clear();

        /// <summary>
        /// In this stub, Save writes nothing until Load has named a file, and then rewrites that
        /// file whole. Unity's Save always writes to the platform's own preference store.
        /// </summary>
        public static void Save()
        {
            if (file != null)
                using (StreamWriter writer = new StreamWriter(file))
                    Write(writer);
        }

        public static void Load(string path)
        {
            file = path;
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf(" = ");
                string value = line.Substring(split + 3);
                if (value.StartsWith("\""))
                    SetString(line.Substring(0, split), value.Substring(1, value.Length - 2));
                else
                    SetInt(line.Substring(0, split), int.Parse(value));
            }
        }

        public static void Write(TextWriter writer)
        {
            foreach (KeyValuePair<string, object> pair in values)
                writer.WriteLine(pair.Key + " = " + (pair.Value is string text ? "\"" + text + "\"" : pair.Value));
        }
    }
}
