// Stand-in for UnityEngine.AssetBundle: a container of named assets read from a downloaded file.
// Format (this stand-in's own): UTF-8 text; the whole file is the main asset, and lines
// "#asset <name>" start named sections, each loadable as a TextAsset of the lines up to the next header.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        const string Header = "#asset ";

        byte[] _bytes;
        TextAsset _main;
        Dictionary<string, string> _sections;

        internal static AssetBundle FromBytes(byte[] bytes, string url)
        {
            AssetBundle bundle = new AssetBundle();
            bundle.name = Path.GetFileNameWithoutExtension(url ?? "");
            bundle._bytes = bytes;
            bundle._sections = new Dictionary<string, string>();
            string current = null;
            StringBuilder body = new StringBuilder();
            foreach (string raw in Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF').Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                if (line.StartsWith(Header, StringComparison.Ordinal))
                {
                    if (current != null) bundle._sections[current] = body.ToString();
                    current = line.Substring(Header.Length).Trim();
                    body.Length = 0;
                }
                else if (current != null)
                {
                    body.Append(line).Append('\n');
                }
            }
            if (current != null) bundle._sections[current] = body.ToString();
            return bundle;
        }

        /// <summary>The whole file as a TextAsset; null after Unload.</summary>
        public Object mainAsset
        {
            get
            {
                if (_main == null && _bytes != null) _main = new TextAsset(name, _bytes);
                return _main;
            }
        }

        public bool Contains(string name)
        {
            return _sections != null && name != null && _sections.ContainsKey(name);
        }

        public Object Load(string name) { return Load(name, typeof(Object)); }

        /// <summary>The named section as a TextAsset, when the asked type admits one; else null.</summary>
        public Object Load(string name, Type type)
        {
            if (!Contains(name) || !type.IsAssignableFrom(typeof(TextAsset))) return null;
            return new TextAsset(name, Encoding.UTF8.GetBytes(_sections[name]));
        }

        /// <summary>Frees the bundle's contents; later loads return null.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            _bytes = null;
            _main = null;
            _sections = null;
        }
    }
}
