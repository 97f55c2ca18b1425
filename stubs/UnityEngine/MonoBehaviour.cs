// Stand-in for UnityEngine.MonoBehaviour: the script base; life-cycle messages (found by name, private too),
// coroutines and Invoke timers, driven by EngineHost.Step.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_EnableCalled;

        /// Object became active in the hierarchy (or the behaviour was added to an active object).
        internal void Activate()
        {
            var st = ScriptType.Get(GetType());
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineHost.Call(this, st.Awake);
            }
            if (enabled && !m_EnableCalled && !m_Destroyed && m_GameObject.activeInHierarchy)
            {
                m_EnableCalled = true;
                EngineHost.Call(this, st.OnEnable);
            }
        }

        internal void Deactivate(bool objectDeactivated)
        {
            if (objectDeactivated) StopAllCoroutines();
            if (!m_EnableCalled) return;
            m_EnableCalled = false;
            EngineHost.Call(this, ScriptType.Get(GetType()).OnDisable);
        }

        internal override void OnEnabledChanged()
        {
            if (!m_Awoken || !m_GameObject.m_InScene || !m_GameObject.activeInHierarchy) return;
            if (enabled) Activate(); else Deactivate(false);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var routine = ScriptType.Get(GetType()).CallByName(this, methodName, value) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine(routine, methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (!m_GameObject.activeInHierarchy || !m_GameObject.m_InScene)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, methodName);
            EngineHost.s_Coroutines.Add(co);
            EngineHost.Advance(co);
            return co;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var co in EngineHost.s_Coroutines.ToArray())
                if (co.m_Owner == this && co.m_MethodName == methodName) EngineHost.StopCoroutine(co);
        }

        public void StopAllCoroutines()
        {
            foreach (var co in EngineHost.s_Coroutines.ToArray())
                if (co.m_Owner == this) EngineHost.StopCoroutine(co);
        }

        public void Invoke(string methodName, float time) { EngineHost.AddTimer(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddTimer(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineHost.CancelTimers(this, null); }
        public void CancelInvoke(string methodName) { EngineHost.CancelTimers(this, methodName); }
        public bool IsInvoking() { return EngineHost.HasTimer(this, null); }
        public bool IsInvoking(string methodName) { return EngineHost.HasTimer(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
