// Stand-in for NGUI 2.x UIAtlas: the list of named sprites cut from one texture (the art itself is absent).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    /// <summary>One named rectangle of the atlas texture.</summary>
    [System.Serializable]
    public class Sprite
    {
        public string name = "Unity Bug";
        public Rect outer = new Rect(0f, 0f, 1f, 1f);
    }

    public List<Sprite> spriteList = new List<Sprite>();

    /// <summary>The sprite of that name, or null.</summary>
    public Sprite GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        for (int i = 0; i < spriteList.Count; ++i)
        {
            Sprite s = spriteList[i];
            if (s != null && s.name == name) return s;
        }
        return null;
    }
}
