/*
 * Spawns a floating text label from a Resources prefab; the label rises 100 units and fades over 2
 * seconds, then destroys itself. Add instantiates the prefab under the parent, scales it to 20,
 * offsets it, and sets its text and colour. The TextTip on the copy keeps that colour with alpha
 * 0, and Start uses it as the tween target.
 */
using UnityEngine;

public class TextTip : MonoBehaviour {
    public static GameObject mPrefab;


    public static void Add(string strPrefab, GameObject parent, string text, Color color, Vector3 offset)
    {

        // A path that loads nothing makes Add do nothing.
        GameObject go = Resources.Load(strPrefab) as GameObject;

        if (go != null)
        {
            GameObject goChild = NGUITools.AddChild(parent, go);

            Vector3 ChildScale = goChild.transform.localScale;
            ChildScale.x = 20;
            ChildScale.y = 20;
            goChild.transform.localScale = ChildScale;

            goChild.transform.localPosition += offset;

            UILabel cellLabel1 = goChild.GetComponent<UILabel>();
            cellLabel1.text = text;

            TextTip myTextTip = goChild.GetComponent<TextTip>();
            myTextTip.color = color;

            cellLabel1.color = color;
        }

    }
    void OnDisable()
    {
        Destroy(gameObject);
    }
    private void QuestFinished_bw()
    {
        Destroy(gameObject);
    }

    private Color _labelColor;
    public Color color
    {
        set
        {
            // Only the RGB values are kept and alpha is forced to 0, so the colour tween fades the
            // label out in the same hue.
            _labelColor.a = 0;
            _labelColor.r = value.r;
            _labelColor.g = value.g;
            _labelColor.b = value.b;
        }
    }


    /// <summary>
    /// Unity calls Start after the instantiation inside Add, so the colour set there is already in
    /// place when the tweens begin.
    /// </summary>
    void Start()
    {
        Vector3 v = gameObject.transform.localPosition;
        v.y += 100f;

        TweenPosition tp = TweenPosition.Begin(gameObject, 2.0f, v);
        tp.eventReceiver = gameObject;
        // Destruction comes from the position tween's end callback; the colour tween has no
        // callback.
        tp.callWhenFinished = "QuestFinished_bw";

        TweenColor.Begin(gameObject, 2f, _labelColor);
    }
}
