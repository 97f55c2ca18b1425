// Stand-in for NGUI 2.x UITweener (with the game's callWhenWait/waitTime and Method.Acceler): plays a value
// from `from` to `to` over `duration` seconds, frame by frame on Time.deltaTime, while enabled.
// When a one-shot play ends it disables itself and sends callWhenFinished (with itself as the argument)
// to eventReceiver, or to its own object when no receiver is set.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        Acceler,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;
    public float delay;
    public GameObject eventReceiver;
    public string callWhenFinished;
    /// <summary>Sent once, waitTime seconds into the play.</summary>
    public string callWhenWait;
    public float waitTime;

    float mFactor;
    float mDirection = 1f;
    float mElapsed;
    bool mWaitSent;

    /// <summary>Progress of the play, 0..1.</summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); }
    }

    void Update()
    {
        float delta = Time.deltaTime;
        mElapsed += delta;
        if (mElapsed < delay) return;

        if (!mWaitSent && !string.IsNullOrEmpty(callWhenWait) && mElapsed - delay >= waitTime)
        {
            mWaitSent = true;
            Notify(callWhenWait);
        }

        float step = duration > 0f ? delta / duration : 1f;
        mFactor += step * mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -mDirection; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
        }

        if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            Notify(callWhenFinished);
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    void Notify(string function)
    {
        if (string.IsNullOrEmpty(function)) return;
        GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
        receiver.SendMessage(function, this, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Applies the eased value for factor (0..1).</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn: val = 1f - Mathf.Cos(val * Mathf.PI * 0.5f); break;
            case Method.EaseOut: val = Mathf.Sin(val * Mathf.PI * 0.5f); break;
            case Method.EaseInOut: val = (1f - Mathf.Cos(val * Mathf.PI)) * 0.5f; break;
            case Method.Acceler: val = val * val; break;
        }
        OnUpdate(val, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Plays forward (towards `to`) or in reverse.</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction, and shows that value.</summary>
    public void Reset()
    {
        mElapsed = 0f;
        mWaitSent = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>Reverses the direction and plays.</summary>
    public void Toggle()
    {
        Play(mDirection < 0f);
    }

    /// <summary>Gets (or adds) T on go and makes it play once from the start over duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.mElapsed = 0f;
        comp.mWaitSent = false;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.callWhenWait = null;
        comp.enabled = true;
        return comp;
    }
}
