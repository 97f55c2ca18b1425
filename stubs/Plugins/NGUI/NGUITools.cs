// Stand-in for NGUI 2.x NGUITools (with the game's AddInstanceChild, RemoveChild, RemoveChildImmediate):
// helpers for building and clearing UI hierarchies.
using System.Text;
using UnityEngine;

public static class NGUITools
{
    /// <summary>Puts go under parent with a local position, rotation and scale of identity, on the parent's layer.</summary>
    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>A new empty child object of parent.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(parent, go);
        return go;
    }

    /// <summary>A copy of prefab as a child of parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null) Attach(parent, go);
        return go;
    }

    /// <summary>Moves the existing object go under parent, as AddChild places a new one.</summary>
    public static GameObject AddInstanceChild(GameObject parent, GameObject go)
    {
        if (go != null) Attach(parent, go);
        return go;
    }

    /// <summary>A new child object of go carrying a widget of type T, drawn above the widgets already there.</summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = -1;
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
        for (int i = 0; i < widgets.Length; ++i) depth = Mathf.Max(depth, widgets[i].depth);
        GameObject child = AddChild(go);
        child.name = typeof(T).Name;
        T widget = child.AddComponent<T>();
        widget.depth = depth + 1;
        return widget;
    }

    /// <summary>Detaches and destroys (at the end of the frame) every child of t.</summary>
    public static void RemoveChild(Transform t)
    {
        if (t == null) return;
        while (t.childCount > 0)
        {
            Transform child = t.GetChild(0);
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    /// <summary>Destroys every child of t at once.</summary>
    public static void RemoveChildImmediate(Transform t)
    {
        if (t == null) return;
        while (t.childCount > 0) Object.DestroyImmediate(t.GetChild(0).gameObject);
    }

    /// <summary>The first camera that draws the layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        Object[] cams = Object.FindObjectsOfType(typeof(Camera));
        for (int i = 0; i < cams.Length; ++i)
        {
            Camera cam = (Camera)cams[i];
            if ((cam.cullingMask & mask) != 0) return cam;
        }
        return null;
    }

    /// <summary>No audio output here: the sound is not played.</summary>
    public static void PlaySound(AudioClip clip)
    {
    }

    /// <summary>The text without NGUI colour codes ([rrggbb] and [-]).</summary>
    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; ++i)
        {
            int sym = UIFont.ParseSymbol(text, i);
            if (sym > 0) i += sym - 1;
            else sb.Append(text[i]);
        }
        return sb.ToString();
    }
}
