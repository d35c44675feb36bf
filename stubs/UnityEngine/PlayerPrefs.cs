// Stand-in for Unity's PlayerPrefs: kept in one text file, named by the PLAYERPREFS_FILE
// environment variable (else PlayerPrefs.txt beside the program), read at first use and written
// by Save() and at quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get { return System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
        }

        /// <summary>
        /// One line a key: its type, its name and its value, tab-separated.
        /// </summary>
        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)))
                            values[line[1]] = Convert.ChangeType(line[2], Type.GetType("System." + line[0]), CultureInfo.InvariantCulture);
                    }
                }
                return values;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Get(key, defaultValue);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            // Save writes one tab-separated text line per key to FilePath, where Unity's Save
            // writes to the platform's own store, such as the registry on Windows.
            File.WriteAllLines(FilePath, Values.Select(v => v.Value.GetType().Name + "\t" + v.Key + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }
    }
}
