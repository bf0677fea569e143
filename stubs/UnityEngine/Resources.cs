// Stand-in for Unity's asset loading (engine stand-in; Unity is not rebuilt): Resources.Load reads
// the asset files under Application.dataPath + "/Resources/", and WWW reads a file or an entry of a
// package.
//
// The assets are placeholders:
//   <path>.png     a texture of that image's width and height (read from the PNG header);
//   <path>.wav     a sound whose length is that of the PCM data;
//   <path>.prefab  a prefab, in plain text: one line per object, the object's path of names from
//                  the prefab's root ("." for the root itself), a colon, then its component types
//                  separated by commas; an Animation lists its clip names in parentheses, e.g.
//                      .: MeshFilter, MeshRenderer
//                      gman: Animation(Take 001)
//                  The prefab is kept out of the scene; Object.Instantiate puts a copy in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static class Resources
    {
        internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The asset at that path under the Resources folder, or null where there is none.</summary>
        public static Object Load(string path)
        {
            string file = Application.dataPath + "/Resources/" + path;
            Object asset;
            if (!loaded.TryGetValue(file, out asset))
            {
                asset = Read(file, Path.GetFileName(path));
                loaded[file] = asset;
            }
            return asset;
        }

        static Object Read(string file, string name)
        {
            if (File.Exists(file + ".png"))
            {
                byte[] png = File.ReadAllBytes(file + ".png");
                return new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = name };
            }
            if (File.Exists(file + ".wav"))
            {
                byte[] wav = File.ReadAllBytes(file + ".wav");
                int byteRate = BitConverter.ToInt32(wav, 28), dataSize = BitConverter.ToInt32(wav, 40);
                return new AudioClip { name = name, length = (float)dataSize / byteRate };
            }
            if (File.Exists(file + ".prefab"))
            {
                GameObject root = new GameObject(name, false);
                foreach (string line in File.ReadAllLines(file + ".prefab"))
                {
                    string[] parts = line.Split(':');
                    GameObject go = root;
                    if (parts[0].Trim() != ".")
                        foreach (string childName in parts[0].Trim().Split('/')) go = Child(go, childName);
                    foreach (string component in parts[1].Split(','))
                    {
                        string[] type = component.Trim().TrimEnd(')').Split('(');
                        Component c = go.AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + type[0], true));
                        if (type.Length > 1)
                            foreach (string clip in type[1].Split(',')) ((Animation)c).AddState(clip.Trim());
                    }
                }
                return root;
            }
            return null;
        }

        static GameObject Child(GameObject parent, string name)
        {
            foreach (Transform t in parent.transform.children)
                if (t.gameObject.name == name) return t.gameObject;
            GameObject child = new GameObject(name, false);
            child.transform.Attach(parent.transform);
            return child;
        }

        static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
    }

    /// <summary>Reads a file:// address, or "jar:file://&lt;package&gt;!/&lt;entry&gt;", an entry of a zip package.</summary>
    public class WWW
    {
        public byte[] bytes { get; private set; }
        /// <summary>The stand-in reads the whole file in its constructor.</summary>
        public bool isDone { get { return true; } }

        public WWW(string url)
        {
            bytes = new byte[0];
            if (url.StartsWith("jar:file://"))
            {
                string[] parts = url.Substring("jar:file://".Length).Split("!/");
                if (!File.Exists(parts[0])) return;
                using (ZipArchive package = ZipFile.OpenRead(parts[0]))
                {
                    ZipArchiveEntry entry = package.GetEntry(parts[1]);
                    if (entry == null) return;
                    using (Stream s = entry.Open())
                    using (MemoryStream m = new MemoryStream())
                    {
                        s.CopyTo(m);
                        bytes = m.ToArray();
                    }
                }
            }
            else if (url.StartsWith("file://") && File.Exists(url.Substring("file://".Length)))
            {
                bytes = File.ReadAllBytes(url.Substring("file://".Length));
            }
        }

        public void Dispose() { bytes = new byte[0]; }
    }
}
