// Stand-in for UnityEngine.Resources: an asset the host registered under the path, else a file under
// EngineHost.ResourcesRoot (path or path.<ext>) as a TextAsset, else a blank placeholder of the asked type
// (missing art); a missing prefab or untyped asset is null.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (EngineHost.s_Assets.TryGetValue(path, out asset))
                return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                var file = FindFile(path);
                if (file != null) return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
            }
            if (systemTypeInstance == typeof(Object) || systemTypeInstance.IsAbstract
                || typeof(GameObject).IsAssignableFrom(systemTypeInstance) || typeof(Component).IsAssignableFrom(systemTypeInstance))
                return null;
            var blank = (Object)Activator.CreateInstance(systemTypeInstance, true);
            blank.name = Path.GetFileName(path);
            return blank;
        }

        static string FindFile(string path)
        {
            var full = Path.Combine(EngineHost.ResourcesRoot, path.Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(full)) return full;
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var found = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            Array.Sort(found, StringComparer.Ordinal);
            return found.Length > 0 ? found[0] : null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        /// Nothing to free: the stand-in keeps assets as plain objects.
        public static void UnloadAsset(Object assetToUnload) { }
    }
}
