// Stand-in for UnityEngine.GameObject: a named scene object holding a Transform and components; activity, lookups, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_InScene;
        internal bool m_DontDestroyOnLoad;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!EngineHost.BuildingAssets) EngineHost.AddToScene(this);
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        /// <summary>
        /// Any string is stored, and the tag lookups below accept it too; Unity throws a
        /// UnityException when a tag that is not defined in the tag list is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored; Unity accepts only layers 0 to 31 and logs an error for others.
        /// </summary>
        public int layer { get; set; }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); }
        }
        /// Unity 3 property: reads the object's activity in the hierarchy, writes like SetActive.
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            ChangeActivity(this, () => m_ActiveSelf = value);
        }

        /// Unity 3: sets the object and every descendant active or inactive.
        public void SetActiveRecursively(bool state)
        {
            ChangeActivity(this, () => { foreach (var g in Subtree()) g.m_ActiveSelf = state; });
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null && m_InScene)
            {
                EngineHost.s_Behaviours.Add(mb);
                if (activeInHierarchy) mb.Activate();
            }
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components) if (c.GetType().Name == type && !c.m_Destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() where T : Component { return ToArray<T>(GetComponents(typeof(T))); }
        public Component[] GetComponents(Type type)
        {
            return m_Components.FindAll(c => type.IsInstanceOfType(c) && !c.m_Destroyed).ToArray();
        }

        /// First component of the type on this object or a descendant, active objects only (depth first).
        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
        public Component GetComponentInChildren(Type type)
        {
            var all = GetComponentsInChildren(type, false);
            return all.Length > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return ToArray<T>(GetComponentsInChildren(typeof(T), includeInactive));
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            foreach (var g in Subtree())
                if (includeInactive || g.activeInHierarchy) list.AddRange(g.GetComponents(type));
            return list.ToArray();
        }

        public void SendMessage(string methodName) { Send(methodName, null, SendMessageOptions.RequireReceiver, 0); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, SendMessageOptions.RequireReceiver, 0); }
        public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, options, 0); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, value, options, 0); }
        public void SendMessageUpwards(string methodName) { Send(methodName, null, SendMessageOptions.RequireReceiver, 1); }
        public void SendMessageUpwards(string methodName, object value) { Send(methodName, value, SendMessageOptions.RequireReceiver, 1); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { Send(methodName, null, options, 1); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { Send(methodName, value, options, 1); }
        public void BroadcastMessage(string methodName) { Send(methodName, null, SendMessageOptions.RequireReceiver, 2); }
        public void BroadcastMessage(string methodName, object value) { Send(methodName, value, SendMessageOptions.RequireReceiver, 2); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { Send(methodName, null, options, 2); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, value, options, 2); }

        /// Calls the named method (any visibility) on every MonoBehaviour of this object (mode 0),
        /// of it and its ancestors (1), or of it and its descendants (2); inactive objects get nothing.
        void Send(string methodName, object value, SendMessageOptions options, int mode)
        {
            var targets = new List<GameObject>();
            if (mode == 1) for (var t = m_Transform; t != null; t = t.m_Parent) targets.Add(t.m_GameObject);
            else if (mode == 2) targets.AddRange(Subtree());
            else targets.Add(this);
            bool received = false;
            foreach (var g in targets)
            {
                if (g.m_Destroyed || !g.activeInHierarchy) continue;
                foreach (var c in g.m_Components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null && !mb.m_Destroyed && ScriptType.Get(mb.GetType()).Send(mb, methodName, value))
                        received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// Active object by name, or by path "a/b/c" (a leading '/' anchors at a root).
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            foreach (var g in EngineHost.SceneObjects())
            {
                if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                var t = g.m_Transform;
                int i = parts.Length - 2;
                for (; i >= 0 && parts[i] != ""; i--)
                {
                    t = t.m_Parent;
                    if (t == null || t.m_GameObject.name != parts[i]) break;
                }
                if (i >= 0 && parts[i] != "") continue;
                if (rooted && t.m_Parent != null) continue;
                return g;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            var all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives an empty array here, and so null from FindWithTag,
        /// unlike Unity, which throws a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var g in EngineHost.SceneObjects()) if (g.activeInHierarchy && g.tag == tag) list.Add(g);
            return list.ToArray();
        }

        /// This object and its descendants, parents before children.
        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject> { this };
            for (int i = 0; i < list.Count; i++)
                foreach (var child in list[i].m_Transform.m_Children) list.Add(child.m_GameObject);
            return list;
        }

        /// Runs a change of activity/parenting, then Awake/OnEnable or OnDisable for the objects whose
        /// activity in the hierarchy it changed.
        internal static void ChangeActivity(GameObject root, Action change)
        {
            var nodes = root.Subtree();
            var was = nodes.ConvertAll(g => g.activeInHierarchy);
            change();
            for (int i = 0; i < nodes.Count; i++)
            {
                var g = nodes[i];
                bool now = g.activeInHierarchy;
                if (now != was[i] && g.m_InScene && !g.m_Destroyed) g.FireActive(now);
            }
        }

        internal void FireActive(bool on)
        {
            foreach (var c in m_Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed || activeInHierarchy != on) continue;
                if (on) mb.Activate(); else mb.Deactivate(true);
            }
        }

        static T[] ToArray<T>(Component[] all) where T : Component
        {
            return Array.ConvertAll(all, c => (T)c);
        }
    }
}
