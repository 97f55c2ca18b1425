// Stand-in for NGUI 2.x UISlider (with the game's `visible` switch): a value 0..1 shown by stretching
// the foreground to that share of fullSize.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public enum Direction
    {
        Horizontal,
        Vertical,
    }

    public Transform foreground;
    public Direction direction = Direction.Horizontal;
    /// <summary>Size of the foreground at value 1 (taken from the foreground's scale when left zero).</summary>
    public Vector2 fullSize = Vector2.zero;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";

    float mValue = 1f;

    public float sliderValue
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            bool changed = v != mValue;
            mValue = v;
            UpdateForeground();
            if (changed && eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>Shows or hides the bar (the foreground).</summary>
    public bool visible
    {
        get { return foreground == null || foreground.gameObject.activeSelf; }
        set { if (foreground != null) foreground.gameObject.SetActive(value); }
    }

    void UpdateForeground()
    {
        if (foreground == null) return;
        Vector3 scale = foreground.localScale;
        if (fullSize == Vector2.zero) fullSize = new Vector2(scale.x, scale.y);
        if (direction == Direction.Horizontal) scale.x = fullSize.x * mValue;
        else scale.y = fullSize.y * mValue;
        foreground.localScale = scale;
    }
}
