// Stand-in for NGUI 2.x UIFont: a bitmap font. The glyph art is absent, so glyph widths follow a plain
// rule: a full-width (CJK) character is 1 em, any other character half an em. Widths are in ems
// (multiples of the font's pixel size), as NGUI measures text relative to the font size.
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
    /// <summary>Pixel height of one line (the font's native size).</summary>
    public int size = 24;

    /// <summary>Width of one character in ems.</summary>
    static float CharWidth(char c)
    {
        return c >= 0x2E80 ? 1f : 0.5f;
    }

    /// <summary>Length of an NGUI colour code ([rrggbb] or [-]) starting at index, else 0.</summary>
    public static int ParseSymbol(string text, int index)
    {
        if (text[index] != '[') return 0;
        if (index + 2 < text.Length && text[index + 1] == '-' && text[index + 2] == ']') return 3;
        if (index + 7 < text.Length && text[index + 7] == ']')
        {
            for (int i = index + 1; i < index + 7; ++i)
                if (!System.Uri.IsHexDigit(text[i])) return 0;
            return 8;
        }
        return 0;
    }

    /// <summary>Breaks text into lines no wider than maxWidth ems (0 = no limit). With multiline off only
    /// the first line is kept. With encoding on, colour codes take no width and are kept.</summary>
    public string GetPrintText(string text, float maxWidth, bool multiline, bool encoding)
    {
        if (string.IsNullOrEmpty(text)) return "";
        StringBuilder sb = new StringBuilder();
        float lineWidth = 0f;
        int lineStart = 0;
        int lastSpace = -1;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            if (encoding)
            {
                int sym = ParseSymbol(text, i);
                if (sym > 0)
                {
                    sb.Append(text, i, sym);
                    i += sym - 1;
                    continue;
                }
            }
            if (c == '\n')
            {
                if (!multiline) break;
                sb.Append(c);
                lineWidth = 0f;
                lineStart = sb.Length;
                lastSpace = -1;
                continue;
            }
            float w = CharWidth(c);
            if (maxWidth > 0f && lineWidth + w > maxWidth && sb.Length > lineStart)
            {
                if (!multiline) break;
                if (c == ' ')
                {
                    sb.Append('\n');
                    lineWidth = 0f;
                    lineStart = sb.Length;
                    lastSpace = -1;
                    continue;
                }
                if (lastSpace > lineStart)
                {
                    // break at the last space of the line; the rest of the word moves down
                    string tail = sb.ToString(lastSpace + 1, sb.Length - lastSpace - 1);
                    sb.Length = lastSpace;
                    sb.Append('\n');
                    lineStart = sb.Length;
                    sb.Append(tail);
                    lineWidth = Measure(tail, encoding);
                }
                else
                {
                    sb.Append('\n');
                    lineStart = sb.Length;
                    lineWidth = 0f;
                }
                lastSpace = -1;
            }
            if (c == ' ') lastSpace = sb.Length;
            sb.Append(c);
            lineWidth += w;
        }
        return sb.ToString();
    }

    /// <summary>Size in ems of the printed text: x the widest line, y the number of lines.
    /// lineWidth (ems, 0 = none) wraps the text first.</summary>
    public Vector2 MakePrintedSize(string text, int lineWidth, bool encoding)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        if (lineWidth > 0) text = GetPrintText(text, lineWidth, true, encoding);
        string[] lines = text.Split('\n');
        float widest = 0f;
        for (int i = 0; i < lines.Length; ++i)
            widest = Mathf.Max(widest, Measure(lines[i], encoding));
        return new Vector2(widest, lines.Length);
    }

    static float Measure(string line, bool encoding)
    {
        float w = 0f;
        for (int i = 0; i < line.Length; ++i)
        {
            if (encoding)
            {
                int sym = ParseSymbol(line, i);
                if (sym > 0) { i += sym - 1; continue; }
            }
            w += CharWidth(line[i]);
        }
        return w;
    }
}
