/*
 * Slides groups of buttons in and out when the cross button is clicked, each group described by a
 * CrossBtnMoveGO. _Inside records which side the groups are on. Update keeps the chat view at the
 * bottom while they are inside and at the top otherwise, and OnClick moves every group, flips the
 * state and tells the AFK panel.
 */
using UnityEngine;

[System.Serializable]
public class CrossBtnMoveGO 
{
    public MainCrossBtnMgr_bw _Mgr;
    public GameObject _BackGoj;
    public Vector3 _DestPos;
    public Vector3 _OutSidePos;
    public Vector3 _InSidePos;
}

public class CrossButtonMove_bw : MonoBehaviour
{
    public ChatShowControl _ChatMgr;
    public AFKInfoMgr_bw _AFKMgr;
    public CrossBtnMoveGO[] _NodeList;

    #region Property Get/Set
    //进出标记
    bool _Inside = true;
    public bool Inside
    {
        get { return _Inside; }
    }
    #endregion

    //移动时间
    public float _DuraTime;

    public GameObject _ChatPrefab;

    public GameObject _HallCityUI;

    

    private void Update()
    {
        if (_Inside)
        {
            if (_ChatMgr)          //ms-2 预制
                _ChatMgr.SetToBottom();
        }
        else
        {
            if (_ChatMgr)
                _ChatMgr.SetToTop();

        }
    }

    void OnClick()
    {
        //移动按钮
        for (int i = 0; i < _NodeList.Length; i++)
        {
            CrossBtnMoveGO go = _NodeList[i];

            //tar Btn
            Vector3 desPos = go._DestPos;
            // The start position begins as the destination, and the group's manager can replace it
            // through the ref argument.
            go._Mgr.GetStartPos_bw(ref desPos);

            // Inside: snap to the start position, tween to _DestPos and put the backdrop at its
            // outside spot. Outside: the reverse.
            if (_Inside)
            {

                //1. 瞬间跳转
                go._Mgr.gameObject.transform.localPosition = desPos;
                //2. 有滑动效果
                TweenPosition.Begin(go._Mgr.gameObject, _DuraTime, go._DestPos).method = UITweener.Method.Linear;

                //tar back
                if (go._BackGoj != null)
                {
                    go._BackGoj.transform.localPosition = go._OutSidePos;
                }

            }
            else
            {
                //1. 瞬间跳转
                go._Mgr.gameObject.transform.localPosition = go._DestPos;
                //2. 有滑动效果
                TweenPosition.Begin(go._Mgr.gameObject, _DuraTime, desPos).method = UITweener.Method.Linear;

                //tar back
                if (go._BackGoj != null)
                {
                    go._BackGoj.transform.localPosition = go._InSidePos;
                }

            }
            


        }
        // Flipped after all groups have moved, so Update and the AFK panel see the new state.
        _Inside = !_Inside;

        if (_AFKMgr != null)
        {
            _AFKMgr.OnShowInfo_bw(_Inside);
        }
    }
}
