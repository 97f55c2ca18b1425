/*
 * Plays the colour ranges in m_ColorList one after another on this object, splitting m_Duration
 * evenly among them, and reports progress through a callback.
 */
using UnityEngine;

public class UITweenColor : MonoBehaviour
{
    public delegate void CallBack(int count);
    private int _Slot;

    private CallBack _CBFunction = null;
    public PaintRange_bw[] m_ColorList=null;
    public float m_Duration=0f;
    public bool Visible
    {
        get { return this.gameObject.active; }
        set { this.gameObject.SetActiveRecursively(value); }
    }

    public bool m_EndColorClear = true;
    private void FinishCallBack_bw()
    {
        // NGUI calls this by name when each segment ends. The callback receives the index of the
        // next segment, then the list length after the last one; for example, 3 segments give 1,
        // 2, 3.
        _Slot++;
        if (_Slot < m_ColorList.Length)
        {
            if (_CBFunction != null)
            {
                _CBFunction(_Slot);
            }
            this.PaintTweenColor_bw(m_ColorList[_Slot], this.m_Duration / this.m_ColorList.Length);
            return;
        }
        if (_CBFunction != null)
        {
            _CBFunction(_Slot);
        }
        _CBFunction = null;

        if (m_EndColorClear)
        {
            //默认是隐藏的 需要隐藏
            Visible = false;
        }
    }

    private void PaintTweenColor_bw(PaintRange_bw color, float duration)
    {
        TweenColor tween = TweenColor.Begin(this.gameObject, duration, color._EndColor);
        tween.from = color._StartColor;
        tween.callWhenFinished = "FinishCallBack_bw";
    }

    public void StartPaintColor_bw(CallBack callBack)
    {
        // With no list, the callback receives 1 at once and nothing animates.
        if (this.m_ColorList == null)
        {
            if (callBack != null)
            {
                callBack(1);
            }
            return;
        }
        _Slot = 0;
        this.Visible = true;

        this._CBFunction = callBack;//f方便回调参数
        // For example, m_Duration 2 with 4 ranges gives 0.5 seconds per segment.
        this.PaintTweenColor_bw(m_ColorList[_Slot], this.m_Duration / m_ColorList.Length);
    }
}
