// Stand-in for UnityEngine.Application: level loading through the scenes the host registered (EngineHost.RegisterScene),
// Quit as a request flag, data folders under the run's own directory.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static string s_LoadedLevelName = "";
        internal static int s_LoadedLevel;

        public static string loadedLevelName { get { return s_LoadedLevelName; } }
        public static int loadedLevel { get { return s_LoadedLevel; } }
        public static bool isLoadingLevel { get { return EngineHost.IsLoading; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }

        /// Destroys the objects not kept by DontDestroyOnLoad, then builds the named scene.
        public static void LoadLevel(string name) { EngineHost.LoadScene(name); }
        public static void LoadLevel(int index) { EngineHost.LoadScene(EngineHost.s_SceneNames[index]); }

        /// The level is loaded at the start of the next frame; the operation is done then.
        public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.LoadSceneAsync(name); }

        /// Records the request (EngineHost.QuitRequested) after telling the scripts; the process goes on.
        public static void Quit()
        {
            if (EngineHost.QuitRequested) return;
            EngineHost.QuitRequested = true;
            foreach (var mb in EngineHost.s_Behaviours.ToArray())
                if (!mb.m_Destroyed) EngineHost.Call(mb, ScriptType.Get(mb.GetType()).OnApplicationQuit);
        }

        public static string dataPath { get { return Folder("Data"); } }
        public static string streamingAssetsPath { get { return Folder(Path.Combine("Data", "StreamingAssets")); } }
        public static string persistentDataPath { get { return Folder("PersistentData"); } }
        public static string temporaryCachePath { get { return Folder("Cache"); } }

        static string Folder(string name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
