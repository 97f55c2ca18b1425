// Part of the Unity stand-in: Object.Instantiate. Copies an object tree with its components; fields are copied as
// Unity serializes them (scripts: public or [SerializeField] fields; engine components: all fields), references to
// objects inside the copied tree point at the copies, other references are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcRoot = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (srcRoot == null) return original.CloneAsset();

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            EngineHost.s_BuildingAssets++;
            try { root = CopyTree(srcRoot, null, map); }
            finally { EngineHost.s_BuildingAssets--; }
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            root.name = srcRoot.name + "(Clone)";
            root.transform.position = position ?? srcRoot.transform.position;
            root.transform.rotation = position.HasValue ? rotation : srcRoot.transform.rotation;
            if (!EngineHost.BuildingAssets)
            {
                EngineHost.AddToScene(root);
                foreach (var g in root.Subtree()) if (g.activeInHierarchy && !g.m_Destroyed) g.FireActive(true);
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name);
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.m_ActiveSelf = src.m_ActiveSelf;
            Transform st = src.transform, dt = dst.transform;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            if (parent != null) { dt.m_Parent = parent; parent.m_Children.Add(dt); }
            map[src] = dst;
            map[st] = dt;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = dst;
                dst.m_Components.Add(copy);
                if (c is Behaviour) ((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
                map[c] = copy;
            }
            foreach (var child in st.m_Children) CopyTree(child.gameObject, dt, map);
            return dst;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                 && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(Fields))
                {
                    if (!engine && (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !f.IsPublic && !HasAttribute(f, "SerializeField"))) continue;
                    object value;
                    if (CopyValue(f.GetValue(src), map, depth, engine, out value)) f.SetValue(dst, value);
                }
            }
        }

        /// The copy of a field value; false when Unity would not serialize that kind of value (the copy keeps its own).
        static bool CopyValue(object v, Dictionary<Object, Object> map, int depth, bool engine, out object copy)
        {
            copy = v;
            // A null field stays null in the copy; Unity's serializer turns a null field of a
            // [Serializable] class, list or array type into a new empty instance.
            if (v == null) return true;
            var o = v as Object;
            if (o != null)
            {
                Object mapped;
                if (map.TryGetValue(o, out mapped)) copy = mapped;
                return true;
            }
            var vt = v.GetType();
            if (v is string || vt.IsValueType) return true;
            if (depth > 7) return engine;
            var array = v as Array;
            if (array != null && array.Rank == 1)
            {
                var a = Array.CreateInstance(vt.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    object e;
                    if (!CopyValue(array.GetValue(i), map, depth + 1, engine, out e)) return engine;
                    a.SetValue(e, i);
                }
                copy = a;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(vt);
                foreach (var item in (IList)v)
                {
                    object e;
                    if (!CopyValue(item, map, depth + 1, engine, out e)) return engine;
                    list.Add(e);
                }
                copy = list;
                return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt))
            {
                var obj = Activator.CreateInstance(vt, true);
                CopyFields(v, obj, map, depth + 1);
                copy = obj;
                return true;
            }
            return engine;
        }

        static bool HasAttribute(FieldInfo f, string name)
        {
            foreach (var a in f.GetCustomAttributes(true)) if (a.GetType().Name == name) return true;
            return false;
        }
    }
}
