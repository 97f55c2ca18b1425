// Stand-in for NGUI 2.x UISprite: a widget showing one sprite of an atlas, chosen by name.
using UnityEngine;

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>Scale to the sprite's pixel size in the atlas, when the atlas lists it.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UIAtlas.Sprite sp = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sp == null) return;
        Transform t = transform;
        t.localScale = new Vector3(Mathf.Abs(sp.outer.width), Mathf.Abs(sp.outer.height), t.localScale.z);
    }
}
