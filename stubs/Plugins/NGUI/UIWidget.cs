// Stand-in for NGUI 2.x UIWidget: base of the drawn UI elements (sprites, labels, textures).
// Nothing is drawn; a widget keeps its colour and depth and knows its size for layout.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    Color mColor = Color.white;
    int mDepth;

    /// <summary>Tint of the widget; alpha is color.a.</summary>
    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    /// <summary>Draw order inside the panel.</summary>
    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>Size of the widget in its own local units (the transform's scale gives pixels).</summary>
    public virtual Vector2 relativeSize { get { return Vector2.one; } }

    /// <summary>Sets the transform's scale to the widget's natural pixel size.</summary>
    public virtual void MakePixelPerfect()
    {
        Transform t = transform;
        Vector3 pos = t.localPosition;
        t.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
    }
}
