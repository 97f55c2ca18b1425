// Stand-in for NGUI 2.x UIImageButton (with the game's `enable` switch): swaps the target sprite's name
// for the normal, hover, pressed and disabled looks.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    bool mEnable = true;

    /// <summary>Off: the button shows its disabled look and its collider takes no touches.</summary>
    public bool enable
    {
        get { return mEnable; }
        set
        {
            mEnable = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            SetSprite(value ? normalSprite : (string.IsNullOrEmpty(disabledSprite) ? normalSprite : disabledSprite));
        }
    }

    void Awake()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
    }

    void SetSprite(string sprite)
    {
        if (target == null || string.IsNullOrEmpty(sprite)) return;
        target.spriteName = sprite;
        target.MakePixelPerfect();
    }

    void OnHover(bool isOver)
    {
        if (enabled && mEnable) SetSprite(isOver ? hoverSprite : normalSprite);
    }

    void OnPress(bool pressed)
    {
        if (enabled && mEnable) SetSprite(pressed ? pressedSprite : normalSprite);
    }
}
