/*
 * Scales this object in two stages: first to m_To over m_DurationTo, then, when NGUI reports that
 * tween finished, to m_ToTo over m_DurationToTo.
 */
using UnityEngine;

public class UITweenScale : MonoBehaviour
{
    public float m_DurationToTo = 0f;
    public float m_DurationTo=0f;

    public Vector3 m_ToTo = new Vector3(1, 1, 1);
    public Vector3 m_To = new Vector3(1, 1, 1);
    void FinishTweenScaleCallBack_bw()
    {
        TweenScale tween = TweenScale.Begin(this.gameObject, this.m_DurationToTo, this.m_ToTo);
    }

    public void StartTweenScale_bw()
    {
        TweenScale tween = TweenScale.Begin(this.gameObject, this.m_DurationTo, this.m_To);
        tween.callWhenFinished = "FinishTweenScaleCallBack_bw";
    }
}
