// Part of the Unity stand-in (no Unity counterpart): per script type, the message methods found by name
// (any visibility, declared in the script's own classes), as Unity's messaging finds them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class ScriptType
    {
        static readonly Dictionary<Type, ScriptType> s_Cache = new Dictionary<Type, ScriptType>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        readonly Type m_Type;
        readonly Dictionary<string, List<MethodInfo>> m_ByName = new Dictionary<string, List<MethodInfo>>();
        internal readonly MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit;

        ScriptType(Type type)
        {
            m_Type = type;
            Awake = Method0("Awake");
            OnEnable = Method0("OnEnable");
            Start = Method0("Start");
            Update = Method0("Update");
            LateUpdate = Method0("LateUpdate");
            OnDisable = Method0("OnDisable");
            OnDestroy = Method0("OnDestroy");
            OnApplicationQuit = Method0("OnApplicationQuit");
        }

        internal static ScriptType Get(Type type)
        {
            ScriptType st;
            if (!s_Cache.TryGetValue(type, out st)) s_Cache[type] = st = new ScriptType(type);
            return st;
        }

        /// Methods of that name with at most one parameter, most derived first.
        List<MethodInfo> Methods(string name)
        {
            List<MethodInfo> list;
            if (m_ByName.TryGetValue(name, out list)) return list;
            list = new List<MethodInfo>();
            for (var t = m_Type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(Flags))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) list.Add(m);
            m_ByName[name] = list;
            return list;
        }

        internal MethodInfo Method0(string name)
        {
            foreach (var m in Methods(name)) if (m.GetParameters().Length == 0) return m;
            return null;
        }

        /// Picks the method a message with this value reaches: one taking the value, else one without parameters
        /// (with no value: one without parameters, else one taking null/default).
        MethodInfo Pick(string name, object value, out object[] args)
        {
            args = null;
            MethodInfo none = null, one = null;
            foreach (var m in Methods(name))
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) { if (none == null) none = m; }
                else if (one == null && (value == null ? true : ps[0].ParameterType.IsInstanceOfType(value))) one = m;
            }
            if (value != null && one != null || value == null && none == null && one != null)
            {
                var pt = one.GetParameters()[0].ParameterType;
                args = new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
                return one;
            }
            return none;
        }

        /// Delivers a message; false when the script has no such method.
        internal bool Send(MonoBehaviour target, string name, object value)
        {
            object[] args;
            var m = Pick(name, value, out args);
            if (m == null) return false;
            EngineHost.Call(target, m, args);
            return true;
        }

        internal object CallByName(MonoBehaviour target, string name, object value)
        {
            object[] args;
            var m = Pick(name, value, out args);
            return m == null ? null : EngineHost.Call(target, m, args);
        }
    }
}
