// Stand-in for NGUI 2.x UICheckbox: a click toggles it (or, in a radio group under radioButtonRoot,
// checks it and unchecks the others); the check sprite shows the state, and functionName is sent
// to eventReceiver with the new state.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public UISprite checkSprite;
    public bool startsChecked = true;
    public Transform radioButtonRoot;
    public bool optionCanBeNone;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";

    bool mChecked = true;
    bool mStarted;

    public bool isChecked
    {
        get { return mChecked; }
        set { if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value); }
    }

    void Start()
    {
        if (eventReceiver == null) eventReceiver = gameObject;
        mChecked = !startsChecked;
        mStarted = true;
        Set(startsChecked);
    }

    void OnClick()
    {
        if (enabled) isChecked = !isChecked;
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mChecked = state;
            startsChecked = state;
            ShowCheck(state);
            return;
        }
        if (mChecked == state) return;

        if (radioButtonRoot != null && state)
        {
            UICheckbox[] cbs = radioButtonRoot.GetComponentsInChildren<UICheckbox>(true);
            for (int i = 0; i < cbs.Length; ++i)
                if (cbs[i] != this && cbs[i].radioButtonRoot == radioButtonRoot) cbs[i].Set(false);
        }

        mChecked = state;
        ShowCheck(state);
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
    }

    void ShowCheck(bool state)
    {
        if (checkSprite == null) return;
        Color c = checkSprite.color;
        c.a = state ? 1f : 0f;
        checkSprite.color = c;
    }
}
