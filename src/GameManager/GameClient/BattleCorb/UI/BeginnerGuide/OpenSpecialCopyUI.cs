/*
 * Fills a popup's boss sprite and name label from InitData's arguments; either reference may be
 * left unassigned, and that part is then skipped.
 */
using UnityEngine;

/// <summary>
/// 英雄副本开启提示: 首领图片与副本名字
/// </summary>
public class OpenSpecialCopyUI : MonoBehaviour
{
    public UISprite _BossSprite;
    public UILabel _NameLabel;

    /// <summary>
    /// 显示开启的副本 (首领图片名, 副本名字)
    /// </summary>
    public void InitData(string bossPic, string copyName)
    {
        if (_BossSprite != null)
        {
            _BossSprite.spriteName = bossPic;
        }
        if (_NameLabel != null)
        {
            _NameLabel.text = copyName;
        }
    }
}
