// Stand-in for NGUI 2.x IgnoreTimeScale: base for scripts that animate on real time, unaffected by Time.timeScale.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
    float mLastTime;
    float mDelta;
    bool mStarted;

    /// <summary>Real seconds between the last two UpdateRealTimeDelta calls.</summary>
    public float realTimeDelta { get { return mDelta; } }

    /// <summary>Measures the real time since the previous call (0 on the first call, at most one second).</summary>
    protected float UpdateRealTimeDelta()
    {
        float now = Time.realtimeSinceStartup;
        if (!mStarted)
        {
            mStarted = true;
            mDelta = 0f;
        }
        else
        {
            mDelta = Mathf.Clamp(now - mLastTime, 0f, 1f);
        }
        mLastTime = now;
        return mDelta;
    }
}
