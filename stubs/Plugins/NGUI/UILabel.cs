// Stand-in for NGUI 2.x UILabel: a widget printing text with a UIFont. The text is kept as set;
// its printed size follows the font's measure (the transform's scale is the font size in pixels).
using UnityEngine;

public class UILabel : UIWidget
{
    public UIFont font;
    string mText = "";

    /// <summary>Wrap width in pixels (0 = none).</summary>
    public int lineWidth;
    public bool multiLine = true;
    /// <summary>Shown as asterisks.</summary>
    public bool password;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>The text as printed: asterisks for a password, wrapped to lineWidth.</summary>
    string PrintedText()
    {
        string s = password ? new string('*', mText.Length) : mText;
        if (font == null) return s;
        float scale = Mathf.Abs(transform.localScale.x);
        float width = (lineWidth > 0 && scale > 0f) ? lineWidth / scale : 0f;
        return font.GetPrintText(s, width, multiLine, !password);
    }

    /// <summary>Printed size in ems: x the widest line, y the line count.</summary>
    public override Vector2 relativeSize
    {
        get
        {
            Vector2 v = font != null ? font.MakePrintedSize(PrintedText(), 0, !password) : Vector2.one;
            return new Vector2(Mathf.Max(v.x, 0.001f), Mathf.Max(v.y, 1f));
        }
    }

    /// <summary>Scale to the font's pixel size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (font == null) return;
        Transform t = transform;
        t.localScale = new Vector3(font.size, font.size, t.localScale.z);
    }
}
