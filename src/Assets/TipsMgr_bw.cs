/*
 * Shows one tip at a time on _Label for _ShowTime seconds, with Update counting down. SetText
 * shows its text at once and drops any queued lines. RollText also shows at once, unless it is
 * asked to queue while a tip is still visible. When the countdown ends, the next queued line is
 * shown; with none left, the monitor is told the tip is finished and the object deactivates
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 屏幕中央提示/滚动公告: 显示一段时间后隐藏
/// </summary>
public class TipsMgr_bw : MonoBehaviour
{
    /// <summary>
    /// 提示文字的颜色(ChatConfig_bw 的颜色序号)
    /// </summary>
    public enum E_TEXT_STYLE
    {
        GENERAL = 0,    //普通
        TRUMPET = 1,    //喇叭
    }

    public UILabel _Label;              //提示文字
    public float _ShowTime = 3f;        //每条显示的秒数

    private float _LeftTime_Field;
    private Queue<KeyValuePair<string, int>> _RollList_Field = new Queue<KeyValuePair<string, int>>();

    //立即显示一条提示
    public void SetText(int text_id, string text, int color)
    {
        _RollList_Field.Clear();
        // A positive text_id fetches table text and ignores text; zero or a negative id uses text
        // as given.
        Show_bw(text_id > 0 ? ExlDataMgr.GetText(text_id) : text, color);
    }

    //滚动公告: inQueue 为 true 时等前一条播完再显示
    public void RollText(int text_id, string text, int color, bool inQueue)
    {
        string txt = text_id > 0 ? ExlDataMgr.GetText(text_id) : text;
        if (inQueue && _LeftTime_Field > 0f)
        {
            _RollList_Field.Enqueue(new KeyValuePair<string, int>(txt, color));
            return;
        }
        Show_bw(txt, color);
    }

    private void Show_bw(string txt, int color)
    {
        if (_Label != null)
        {
            _Label.text = txt;
            // An out-of-range color index leaves the label's previous color in place.
            if (color >= 0 && color < ChatConfig_bw._commonColor.Length)
            {
                _Label.color = ChatConfig_bw._commonColor[color];
            }
        }
        _LeftTime_Field = _ShowTime;
        // Runs for every line shown, queued ones included, while MonitorTipsCenterFinish_bw runs
        // once, when the queue is empty.
        Game.MonitorTipsCenterBegin_bw();
    }

    void Update()
    {
        if (_LeftTime_Field <= 0f)
        {
            return;
        }
        _LeftTime_Field -= Time.deltaTime;
        if (_LeftTime_Field > 0f)
        {
            return;
        }
        if (_RollList_Field.Count > 0)
        {
            KeyValuePair<string, int> next = _RollList_Field.Dequeue();
            Show_bw(next.Key, next.Value);
            return;
        }
        Game.MonitorTipsCenterFinish_bw();
        // Update does not run while the object is inactive, so a tip shown later only counts down
        // once the object is active again.
        gameObject.SetActiveRecursively(false);
    }
}
