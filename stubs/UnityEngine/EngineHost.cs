// Part of the Unity stand-in (no Unity counterpart): the host's side of the engine. The host registers scenes and
// prefabs and calls Step() once a frame; the player loop runs Start/Update/coroutines/Invoke/LateUpdate in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// Game time one frame advances (scaled by Time.timeScale).
        public static float FixedStep = 1f / 30f;
        /// Folder holding the files Resources.Load reads (Unity's Assets/Resources).
        public static string ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        /// Set by Application.Quit.
        public static bool QuitRequested;
        /// Exceptions thrown by script callbacks; logged and swallowed as Unity does.
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        internal static readonly List<string> s_SceneNames = new List<string>();
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly List<Timer> s_Timers = new List<Timer>();
        static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<KeyValuePair<string, AsyncOperation>> s_Loads = new List<KeyValuePair<string, AsyncOperation>>();
        internal static int s_BuildingAssets;
        static double s_Time;

        sealed class Timer
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Due;
            public float Rate;
        }

        public static void RegisterScene(string name, Action build)
        {
            if (!s_Scenes.ContainsKey(name)) s_SceneNames.Add(name);
            s_Scenes[name] = build;
        }

        /// Registers an asset Resources.Load returns for that path (no extension, '/' separated).
        public static void RegisterAsset(string path, Object asset) { s_Assets[path] = asset; }

        /// Registers an already built object tree as a prefab: it leaves the scene and is no longer updated.
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            if (prefab.transform.parent != null) prefab.transform.parent = null;
            foreach (var g in prefab.Subtree())
            {
                g.m_InScene = false;
                RemoveRef(s_Objects, g);
                foreach (var c in g.m_Components) if (c is MonoBehaviour) RemoveRef(s_Behaviours, (MonoBehaviour)c);
            }
            RegisterAsset(path, prefab);
        }

        /// Builds a prefab outside the scene (its scripts get no Awake/OnEnable) and registers it.
        public static GameObject RegisterPrefab(string path, Func<GameObject> build)
        {
            s_BuildingAssets++;
            try
            {
                var prefab = build();
                RegisterAsset(path, prefab);
                return prefab;
            }
            finally { s_BuildingAssets--; }
        }

        internal static bool BuildingAssets { get { return s_BuildingAssets > 0; } }

        /// Runs a number of frames.
        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        /// One frame: pending level loads, Start, Update, coroutines, Invoke timers, LateUpdate,
        /// end-of-frame coroutines, then the Destroy calls that are due.
        public static void Step()
        {
            Time.frameCount++;
            // deltaTime is a fixed FixedStep times Time.timeScale on every Step, not a measured
            // wall-clock frame time as in Unity; at the default 1/30 with timeScale 0.5 it is
            // 1/60.
            Time.deltaTime = FixedStep * Time.timeScale;
            s_Time += Time.deltaTime;
            Time.time = (float)s_Time;
            Time.timeSinceLevelLoad += Time.deltaTime;
            // realtimeSinceStartup moves on by FixedStep per Step whatever the timeScale, so real
            // time is simulated instead of read from the clock as Unity does.
            Time.realtimeSinceStartup += FixedStep;

            // Loads queued by LoadSceneAsync all finish at the start of the next Step, each in one
            // go. The queue is copied and cleared first, so a scene builder that queues another
            // load has it run on the Step after.
            var loads = s_Loads.ToArray();
            s_Loads.Clear();
            foreach (var l in loads)
            {
                LoadScene(l.Key);
                l.Value.isDone = true;
            }

            foreach (var mb in s_Behaviours.ToArray())
            {
                if (!Runs(mb) || mb.m_Started) continue;
                mb.m_Started = true;
                var routine = Call(mb, ScriptType.Get(mb.GetType()).Start) as IEnumerator;
                if (routine != null) mb.StartCoroutine(routine);
            }
            foreach (var mb in s_Behaviours.ToArray())
                if (Runs(mb) && mb.m_Started) Call(mb, ScriptType.Get(mb.GetType()).Update);
            RunCoroutines(false);
            RunTimers();
            foreach (var mb in s_Behaviours.ToArray())
                if (Runs(mb) && mb.m_Started) Call(mb, ScriptType.Get(mb.GetType()).LateUpdate);
            RunCoroutines(true);

            var due = s_Destroys.FindAll(d => d.Value <= s_Time + 1e-6);
            s_Destroys.RemoveAll(d => d.Value <= s_Time + 1e-6);
            foreach (var d in due) DestroyNow(d.Key);
        }

        /// Destroys every object and forgets scenes, prefabs, timers and loads; time starts again at 0.
        public static void Reset()
        {
            foreach (var g in s_Objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Timers.Clear();
            s_Destroys.Clear();
            s_Loads.Clear();
            s_Assets.Clear();
            s_Scenes.Clear();
            s_SceneNames.Clear();
            Errors.Clear();
            QuitRequested = false;
            Application.s_LoadedLevelName = "";
            Application.s_LoadedLevel = 0;
            s_Time = 0;
            FixedStep = 1f / 30f;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeSinceLevelLoad = 0f;
            Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Input.keysUp.Clear();
            GUI.s_FocusedControl = "";
            GUILayout.s_Typed = null;
            GUILayout.s_Labels.Clear();
            Event.s_Current = new Event();
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.enabled && mb.m_Awoken && mb.m_GameObject.activeInHierarchy;
        }

        /// Removes by reference (a destroyed Object equals every other destroyed one, as in Unity).
        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        internal static GameObject[] SceneObjects() { return s_Objects.ToArray(); }

        internal static void AddToScene(GameObject root)
        {
            foreach (var g in root.Subtree())
            {
                if (g.m_InScene) continue;
                g.m_InScene = true;
                s_Objects.Add(g);
                foreach (var c in g.m_Components) if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
            }
        }

        /// Invokes a script method; an exception is logged and recorded, not passed on (as Unity does).
        internal static object Call(object target, MethodInfo method, object[] args = null)
        {
            if (method == null) return null;
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // ---- level loading ----

        internal static void LoadScene(string name)
        {
            foreach (var g in s_Objects.ToArray())
                if (g.transform.parent == null && !g.m_DontDestroyOnLoad) DestroyNow(g);
            Application.s_LoadedLevelName = name;
            // A name that was never registered still destroys the current scene and becomes the
            // loaded level name with index 0, with nothing built. Unity instead refuses to load a
            // level that is missing from the build settings.
            Application.s_LoadedLevel = Math.Max(0, s_SceneNames.IndexOf(name));
            Time.timeSinceLevelLoad = 0f;
            Action build;
            if (s_Scenes.TryGetValue(name, out build)) build();
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation();
            s_Loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        internal static bool IsLoading { get { return s_Loads.Count > 0; } }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_Destroys.Add(new KeyValuePair<Object, double>(obj, s_Time + t));
        }

        /// Destroys now: OnDisable and OnDestroy of the scripts, children too, then the objects compare equal to null.
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed || obj.m_Dying) return;
            obj.m_Dying = true;
            var go = obj as GameObject;
            var comp = obj as Component;
            if (go != null)
            {
                var nodes = go.Subtree();
                foreach (var g in nodes)
                    foreach (var c in g.m_Components.ToArray())
                        if (c is MonoBehaviour) ((MonoBehaviour)c).Deactivate(true);
                foreach (var g in nodes)
                    foreach (var c in g.m_Components.ToArray())
                        if (c is MonoBehaviour) EndScript((MonoBehaviour)c);
                var parent = go.transform.m_Parent;
                if (parent != null) RemoveRef(parent.m_Children, go.transform);
                go.transform.m_Parent = null;
                foreach (var g in nodes)
                {
                    g.m_Destroyed = true;
                    foreach (var c in g.m_Components) c.m_Destroyed = true;
                    RemoveRef(s_Objects, g);
                }
            }
            else if (comp is Transform)
            {
                obj.m_Dying = false;
                Debug.LogError("Can't destroy Transform component of '" + comp.name + "'.");
                return;
            }
            else if (comp != null)
            {
                var mb = comp as MonoBehaviour;
                if (mb != null)
                {
                    mb.Deactivate(true);
                    EndScript(mb);
                }
                RemoveRef(comp.m_GameObject.m_Components, comp);
                comp.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
        }

        static void EndScript(MonoBehaviour mb)
        {
            mb.StopAllCoroutines();
            CancelTimers(mb, null);
            if (mb.m_Awoken && mb.m_GameObject.m_InScene) Call(mb, ScriptType.Get(mb.GetType()).OnDestroy);
            RemoveRef(s_Behaviours, mb);
        }

        // ---- coroutines ----

        /// Runs the coroutine to its next yield and notes what it waits for; an ended coroutine resumes those waiting on it.
        internal static void Advance(Coroutine co)
        {
            if (co.m_Done) return;
            bool more;
            try { more = co.m_Routine.MoveNext(); }
            catch (Exception e)
            {
                Errors.Add(e);
                Debug.LogException(e);
                more = false;
            }
            if (co.m_Done) return;
            if (!more)
            {
                StopCoroutine(co);
                // Coroutines that wait on this one are resumed at once, inside this call, not on a
                // later pass of RunCoroutines.
                foreach (var other in s_Coroutines.ToArray())
                    if (other.m_Wait == co) Advance(other);
                return;
            }
            co.m_Wait = co.m_Routine.Current;
            co.m_WaitFrame = Time.frameCount;
            var wait = co.m_Wait as WaitForSeconds;
            if (wait != null) co.m_WaitUntil = s_Time + wait.m_Seconds;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                object w = co.m_Wait;
                bool ready;
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame || Time.frameCount <= co.m_WaitFrame) ready = false;
                else if (w is WaitForSeconds) ready = s_Time + 1e-6 >= co.m_WaitUntil;
                else if (w is YieldInstruction) ready = !((YieldInstruction)w).keepWaiting;
                else ready = true;
                if (ready) Advance(co);
            }
        }

        // ---- Invoke timers ----

        internal static void AddTimer(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Timers.Add(new Timer { Owner = owner, Method = method, Due = s_Time + time, Rate = rate });
        }

        internal static void CancelTimers(MonoBehaviour owner, string method)
        {
            s_Timers.RemoveAll(t => t.Owner == (object)owner && (method == null || t.Method == method));
        }

        internal static bool HasTimer(MonoBehaviour owner, string method)
        {
            return s_Timers.Exists(t => t.Owner == (object)owner && (method == null || t.Method == method));
        }

        static void RunTimers()
        {
            foreach (var t in s_Timers.ToArray())
            {
                if (!s_Timers.Contains(t) || t.Due > s_Time + 1e-6) continue;
                // A repeating timer is pushed back by at least one FixedStep, so it fires at most
                // once per Step: a rate of 0.01 with FixedStep 1/30 fires once every Step.
                if (t.Rate < 0f) s_Timers.Remove(t);
                else t.Due += Math.Max(t.Rate, FixedStep);
                // The timer is already removed or moved forward before this check, so a one-shot
                // Invoke whose object is inactive when due is lost, and a repeating one skips only
                // that firing.
                if (!t.Owner.m_GameObject.activeInHierarchy) continue;
                var m = ScriptType.Get(t.Owner.GetType()).Method0(t.Method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + t.Owner.GetType().Name + "." + t.Method + " couldn't be called.");
                else Call(t.Owner, m);
            }
        }
    }
}
