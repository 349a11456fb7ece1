// Stand-in for Unity's PlayerPrefs: typed key/values in memory; when the host names a file (SetFile) they are
// loaded from it and saved to it after every change. File format, one key per line: type<TAB>key<TAB>value
// with type i/s and backslash, tab and line breaks escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string filePath;

        public static void SetFile(string path)
        {
            filePath = path;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), text = Unescape(parts[2]);
                if (parts[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                else values[key] = text;
            }
        }

        internal static void Reset()
        {
            values.Clear();
            filePath = null;
        }

        /// <summary>
        /// Each setter writes the whole file at once through Save, whereas Unity keeps changes in
        /// memory until Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetString(string key, string value) { values[key] = value ?? string.Empty; Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void Save()
        {
            if (filePath == null) return;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string type = pair.Value is int ? "i" : "s";
                string text = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            File.WriteAllText(filePath, sb.ToString());
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
