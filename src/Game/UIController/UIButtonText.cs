/*
 * Writes the given text into the first UILabel under this object; with no label, nothing changes.
 */
using UnityEngine;

/// <summary>
/// 带文字的按钮：设置子物体上的按钮文字
/// </summary>
public class UIButtonText : MonoBehaviour
{
    public void SetText(string text)
    {
        UILabel label = GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
    }
}
