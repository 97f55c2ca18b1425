/*
 * Cycles a UISprite through atlas frames whose names start with a prefix plus a color number.
 * SetAnim_bw collects and sorts the frame names and shows the first one. Update advances speed
 * frames per second, Lock_bw freezes the current frame, and Clear_bw empties both the list and the
 * sprite.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拖动光标上的序列帧动画: 播放图集中以 前缀+颜色序号 开头的精灵, 可清除或停在当前帧
/// </summary>
public class UISpriteAnimationEX_bw : MonoBehaviour
{
    private List<string> _Names_Field = new List<string>();
    private int _Index_Field;
    private float _Delta_Field;
    private int _Speed_Field;
    private bool _Lock_Field;

    public void SetAnim_bw(string animPre, int colorSeq, int speed)
    {
        UISprite sprite = GetComponent<UISprite>();
        _Names_Field.Clear();
        if (sprite != null && sprite.atlas != null)
        {
            foreach (UIAtlas.Sprite sp in sprite.atlas.spriteList)
            {
                // The prefix and color number are joined as text, so prefix "run" with color 2
                // selects names beginning "run2".
                if (sp.name.StartsWith(animPre + colorSeq))
                {
                    _Names_Field.Add(sp.name);
                }
            }
            // Ordinal sorting fixes the frame order by plain character codes, independent of
            // culture.
            _Names_Field.Sort(string.CompareOrdinal);
        }
        _Speed_Field = speed;
        _Index_Field = 0;
        _Delta_Field = 0f;
        _Lock_Field = false;
        if (_Names_Field.Count > 0)
        {
            sprite.spriteName = _Names_Field[0];
        }
    }

    public void Clear_bw()
    {
        _Names_Field.Clear();
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = string.Empty;
        }
    }

    public void Lock_bw()
    {
        _Lock_Field = true;
    }

    void Update()
    {
        // With fewer than two frames or a speed of 0 or less, the current frame stays still.
        if (_Lock_Field || _Names_Field.Count < 2 || _Speed_Field <= 0)
        {
            return;
        }
        _Delta_Field += Time.deltaTime;
        float rate = 1f / _Speed_Field;
        // Each frame lasts 1/speed seconds, and the loop can skip several frames after a long
        // pause. For example, at speed 10 with 0.25 s elapsed, it advances two frames and keeps
        // 0.05 s.
        while (_Delta_Field >= rate)
        {
            _Delta_Field -= rate;
            _Index_Field = (_Index_Field + 1) % _Names_Field.Count;
        }
        GetComponent<UISprite>().spriteName = _Names_Field[_Index_Field];
    }
}
