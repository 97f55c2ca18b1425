// Stand-in for UnityEngine.Transform: parent/children hierarchy and local position, rotation and scale.
// World position = parent's world position + parent's world scale * local position (rotation is stored, not applied to positions).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : Add(m_Parent.position, Mul(m_Parent.lossyScale, localPosition)); }
            set { localPosition = m_Parent == null ? value : Div(Sub(value, m_Parent.position), m_Parent.lossyScale); }
        }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Mul(m_Parent.lossyScale, localScale); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        /// Re-parents; with worldPositionStays the world position, rotation and scale are kept.
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (parent == m_Parent) return;
            for (var p = parent; p != null; p = p.m_Parent) if (p == this) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            GameObject.ChangeActivity(gameObject, () =>
            {
                if (m_Parent != null) EngineHost.RemoveRef(m_Parent.m_Children, this);
                m_Parent = parent;
                if (parent != null) parent.m_Children.Add(this);
            });
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            localScale = m_Parent == null ? scale : Div(scale, m_Parent.lossyScale);
        }

        public Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount { get { return m_Children.Count; } }
        public int GetChildCount() { return m_Children.Count; }
        public Transform GetChild(int index) { return m_Children[index]; }

        /// Child by name or by path "a/b" below this transform (inactive children included).
        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
            {
                Transform found = null;
                foreach (var c in t.m_Children) if (c.gameObject.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }

        public bool IsChildOf(Transform parent)
        {
            for (var t = this; t != null; t = t.m_Parent) if (t == parent) return true;
            return false;
        }

        public void DetachChildren()
        {
            foreach (var c in m_Children.ToArray()) c.parent = null;
        }

        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

        /// <summary>
        /// The offset is added along world axes; Unity's Translate(Vector3) defaults to Space.Self
        /// and moves along the transform's own rotated axes.
        /// </summary>
        public void Translate(Vector3 translation) { position = Add(position, translation); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
        public Vector3 TransformPoint(Vector3 p) { return Add(position, Mul(lossyScale, p)); }
        public Vector3 InverseTransformPoint(Vector3 p) { return Div(Sub(p, position), lossyScale); }

        static Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        static Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        static Vector3 Div(Vector3 a, Vector3 s) { return new Vector3(D(a.x, s.x), D(a.y, s.y), D(a.z, s.z)); }
        static float D(float a, float s) { return s == 0f ? 0f : a / s; }
    }
}
