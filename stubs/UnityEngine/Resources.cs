// Stand-in for Unity's Resources: assets the host registered by path (prefabs), else files under
// <working directory>/Assets/Resources by path without extension: .txt gives a TextAsset, .mat a Material,
// .wav an AudioClip. A missing asset is null. Loaded files are cached per path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] Extensions = { ".txt", ".mat", ".wav" };
        static readonly List<KeyValuePair<string, Object>> registered = new List<KeyValuePair<string, Object>>();
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static void Register(string path, Object asset)
        {
            registered.Add(new KeyValuePair<string, Object>(Normalize(path), asset));
        }

        internal static void Reset()
        {
            registered.Clear();
            cache.Clear();
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            for (int i = registered.Count - 1; i >= 0; i--)
                if (registered[i].Key == path && systemTypeInstance.IsInstanceOfType(registered[i].Value))
                    return registered[i].Value;
            string root = Path.Combine(Root(), path);
            foreach (string ext in Extensions)
            {
                string file = root + ext;
                if (!File.Exists(file)) continue;
                Object asset = LoadFile(file);
                if (asset != null && systemTypeInstance.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            List<Object> found = new List<Object>();
            foreach (KeyValuePair<string, Object> pair in registered)
            {
                int slash = pair.Key.LastIndexOf('/');
                string folder = slash < 0 ? string.Empty : pair.Key.Substring(0, slash);
                if (folder == path && systemTypeInstance.IsInstanceOfType(pair.Value) && !found.Contains(pair.Value))
                    found.Add(pair.Value);
            }
            string dir = Path.Combine(Root(), path);
            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    if (Array.IndexOf(Extensions, Path.GetExtension(file).ToLowerInvariant()) < 0) continue;
                    Object asset = LoadFile(file);
                    if (asset != null && systemTypeInstance.IsInstanceOfType(asset)) found.Add(asset);
                }
            }
            return found.ToArray();
        }

        static string Root() { return Path.Combine(Directory.GetCurrentDirectory(), "Assets/Resources"); }

        static string Normalize(string path) { return path.Replace('\\', '/').Trim('/'); }

        static Object LoadFile(string file)
        {
            Object asset;
            if (cache.TryGetValue(file, out asset)) return asset;
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".txt":
                    asset = new TextAsset(name, File.ReadAllText(file));
                    break;
                // The .mat file's contents are never read here: the Material carries only the file
                // name, whereas Unity loads the material's saved properties.
                case ".mat":
                    asset = new Material(name);
                    break;
                // Reached only for .wav files; the AudioClip gets just the name and no sample data
                // is read, unlike Unity, which imports the audio.
                default:
                    asset = new AudioClip(name);
                    break;
            }
            cache[file] = asset;
            return asset;
        }
    }
}
