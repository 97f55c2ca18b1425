// Stand-in for NGUI 2.x UITexture: a widget drawing a whole texture through its material.
using UnityEngine;

public class UITexture : UIWidget
{
    public Material material;

    /// <summary>Scale to the texture's pixel size, when there is one.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture tex = material != null ? material.mainTexture : null;
        if (tex == null) return;
        Transform t = transform;
        t.localScale = new Vector3(tex.width, tex.height, t.localScale.z);
    }
}
