// Stand-in for UnityEngine.Object: base of every engine object; a destroyed object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        int m_Id = ++s_NextId;
        string m_Name = "";
        internal bool m_Destroyed, m_Dying;

        /// <summary>
        /// Reads and writes here skip any destroyed check, so a destroyed object still gives and
        /// takes a name in this stub, unlike Unity, which throws a MissingReferenceException when
        /// the name of a destroyed object is used.
        /// </summary>
        public string name
        {
            get { var c = this as Component; return c != null ? c.gameObject.name : m_Name; }
            set { var c = this as Component; if (c != null) c.gameObject.name = value; else m_Name = value; }
        }

        public int GetInstanceID() { return m_Id; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj) EngineHost.ScheduleDestroy(obj, t);
        }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
        public static void DestroyImmediate(Object obj)
        {
            if (obj) EngineHost.DestroyNow(obj);
        }

        public static Object Instantiate(Object original)
        {
            return ObjectCloner.Clone(original, null, default(Quaternion));
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ObjectCloner.Clone(original, position, rotation);
        }

        /// Keeps the root of the given object's hierarchy across Application.LoadLevel.
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        /// Active scene objects of the type (components on active objects, or GameObjects).
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (var go in EngineHost.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.m_Components)
                    if (type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        /// Copy of an asset (not a GameObject or component).
        internal Object CloneAsset()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_Id = ++s_NextId;
            copy.m_Name = m_Name + "(Clone)";
            return copy;
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }
        public override int GetHashCode() { return m_Id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }
}
