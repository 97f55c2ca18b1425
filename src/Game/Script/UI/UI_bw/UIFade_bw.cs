/*
 * Fades every child widget in, keeps them visible for a set time, then fades them out, and sends
 * TweenColorEnd to the object when the fade-out ends. ShowUI starts the fade-in or extends the
 * visible period, and Update starts the fade-out once that period runs out.
 */
using UnityEngine;

public class UIFade : MonoBehaviour
{
    private int m_AllWidgetCnt;
    public float m_FadeOutInterval = 3f;

    public float m_FadeInInterval = 1f;
    public float m_KeepVisableInterval = 2f;

    private int _CountShowWndNum;
    private float _VisiableTime;
    private bool _Disvisiable;

    private void BeginAlphaObj_bw(float sa, float ea, float duration)
    {
        UIWidget[] uiwidgts = this.gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget uiwidget in uiwidgts)
        {
            Color srcColor = uiwidget.color;
            srcColor.a = sa;
            uiwidget.color = srcColor;

            Color destColor = uiwidget.color;
            destColor.a = ea;
            TweenColor tc = TweenColor.Begin(uiwidget.gameObject, duration, destColor);
            tc.callWhenFinished = "WndFinishTweenColor_bw";
            tc.eventReceiver = this.gameObject;
        }
    }

    /// <summary>
    /// Runs once per widget tween: a fade to alpha 1 adds one and any other fade subtracts one.
    /// With three widgets the count rises to 3 after the fade-in and falls back to 0 after the
    /// fade-out, and TweenColorEnd is sent once it reaches 0 or below.
    /// </summary>
    void WndFinishTweenColor_bw(TweenColor tc)
    {
        if (tc.to.a == 1)
        {
            _CountShowWndNum++;
        }
        else
        {
            _CountShowWndNum--;
        }
        if (_CountShowWndNum <= 0)
        {
            this.gameObject.SendMessage("TweenColorEnd", SendMessageOptions.DontRequireReceiver);
        }
    }

    void Update()
    {
        if (_Disvisiable)
        {
            _VisiableTime -= Time.deltaTime;
            if (_VisiableTime <= 0)
            {
                BeginAlphaObj_bw(1, 0, m_FadeOutInterval);
                _Disvisiable = false;
            }

        }
    }

    public void ShowUI()
    {
        // A call while already visible only resets the timer and does not restart the fade-in.
        if (!_Disvisiable)
        {
            BeginAlphaObj_bw(0, 1, m_FadeInInterval);
        }
        _Disvisiable = true;
        _VisiableTime = m_KeepVisableInterval;
    }
}
