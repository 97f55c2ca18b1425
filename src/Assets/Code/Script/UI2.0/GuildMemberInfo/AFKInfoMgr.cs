/*
 * Drives the online hang info panel. While enabled it listens to Game's hang begin, experience
 * update and cancel events, and each frame it counts the remaining hang time down and shows it as
 * hh:mm:ss. The remaining time lives in Game._OnlineHangLastTime, and this component decrements
 * it. Moving or attacking while time remains sends one cancel request, guarded by _SendCancel
 * until the server's begin or cancel reply resets it.
 */
using System;
using UnityEngine;

public class AFKInfoMgr_bw : MonoBehaviour
{
    public UITweenPosition _InfoPanel;

    public UILabel _ExpLabel;
    public UILabel _TimeLabel;
    public UILabel _AddLabel;

    public UILabel _ExpInfo;
    public UILabel _TimeInfo;
    public UILabel _AddInfo;
    public String OnlineHangInfoPrefab;
    private bool _SendCancel = false;      //防止服务器回消息时，玩家进入地图

    void Start()
    {
        _ExpLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3300);
        _TimeLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3301);
        _AddLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3302);
        _ExpInfo.text = "0";
        _TimeInfo.text = "00:00:00";
        _AddInfo.text = "100%";

        // The panel starts hidden; it is shown only through DisplayHangInfo_bw.
        _InfoPanel.gameObject.SetActiveRecursively(false); //初始时，界面都是隐藏的
    }

    void OnEnable()
    {
        // These handlers are removed again in OnDisable, so a disabled panel receives no hang
        // events.
        Singleton<Game>.Instance.OnlineHangBeginEvt += OnBeginHang_bw;
        Singleton<Game>.Instance.OnlineHangUpdateExpEvt += OnUpdateExp_bw;
        Singleton<Game>.Instance.CancelOnlineHangEvt += OnCancelHang_bw;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnlineHangBeginEvt -= OnBeginHang_bw;
        Singleton<Game>.Instance.OnlineHangUpdateExpEvt -= OnUpdateExp_bw;
        Singleton<Game>.Instance.CancelOnlineHangEvt -= OnCancelHang_bw;
    }

    void Update()
    {
        if (Singleton<Game>.Instance._OnlineHangLastTime > 0)
        {
            GameCityMgr_bw city = GameCityMgr_bw.Instance;
            if (city != null && (city.MainPlayer._actionMgr.CurrentActionStatus == (int)GCActionStatus.GC_ACTION_MOVING ||
                city.MainPlayer._actionMgr.CurrentActionStatus == (int)GCActionStatus.GC_ACTION_ATTACK)) //如果玩家运动或者开炮，都会取消挂机
            {
                // The request goes out once per hang; later frames return here without sending
                // again and without counting down.
                if (_SendCancel == false) GameSendMsg.SendCancelOnlineHangBegin();
                _SendCancel = true;

                return;
            }

            // Counting stops when the value reaches zero or below because the outer check then
            // fails; the last subtraction can leave it slightly negative.
            Singleton<Game>.Instance._OnlineHangLastTime -= Time.deltaTime;
            _TimeInfo.text = GetLeftTime_bw();
        }
    }

    string GetLeftTime_bw()
    {
        // Rounding up shows a partial second as a whole one: 3661.2 becomes 3662 seconds, i.e.
        // 01:01:02.
        int Seconds = (int)Math.Ceiling(Singleton<Game>.Instance._OnlineHangLastTime);

        int hour = Seconds / 3600;
        int minute = ((Seconds % 3600) / 60);
        int second = ((Seconds % 3600) % 60);

        string Time = string.Empty;

        // Hours are padded but not capped, so 100 hours or more prints three digits.
        Time = hour.ToString().PadLeft(2, '0') + ":" +
                    minute.ToString().PadLeft(2, '0') + ":" + second.ToString().PadLeft(2, '0');

        return Time;
    }

    void DisplayHangInfo_bw()
    {
        GameObject CrossButtonObj = GameObject.Find("CrossBtn");    //如果十字按钮在屏幕里，不显示挂机界面
        CrossButtonMove_bw CrossComp = CrossButtonObj.GetComponent<CrossButtonMove_bw>();
        if (CrossComp != null)
        {
            if (CrossComp.Inside)
            {
                return;
            }
        }

        //挂机信息是有动画的，所以先将界面放到屏幕右边，再让它动起来
        Vector3 Pos = _InfoPanel.gameObject.transform.localPosition;
        Pos.x = 500.0f;
        _InfoPanel.gameObject.transform.localPosition = Pos;

        _InfoPanel.gameObject.SetActiveRecursively(true);
        _InfoPanel.EnterScene();
    }

    public void OnShowInfo_bw(bool showInfo)
    {
        // The flag is inverted: false shows the hang panel, but only while time remains, and true
        // hides it.
        if (showInfo == false)
        {
            if (Singleton<Game>.Instance._OnlineHangLastTime > 0)
            {
                DisplayHangInfo_bw();
            }
        }
        else
        {
            _InfoPanel.gameObject.SetActiveRecursively(false);
        }
    }

    void BeginHang_bw()
    {
        // Acts as a toggle: a begin request is sent when no time remains, otherwise a cancel
        // request.
        if (Singleton<Game>.Instance._OnlineHangLastTime <= 0)
        {
            GameSendMsg.SendOnlineHangBegin();
        }
	else
        {
            GameSendMsg.SendCancelOnlineHangBegin();
        }
    }

    void OnBeginHang_bw()  //开始挂机，收到服务器回包
    {
        // A begin reply from the server re-arms the one-time cancel request in Update.
        _SendCancel = false;

        _ExpInfo.text = "0";
        DisplayHangInfo_bw();
        // When Game.ShowOnlineHangInfo is set, the prefab named in OnlineHangInfoPrefab is also
        // opened through the UICommonCtrl under the 2D UI root.
        if (Game.ShowOnlineHangInfo == true)
        {
            GameObject RootObj = GameObject.Find("UI Root (2D)");
            UICommonCtrl CommonCrtl = RootObj.GetComponentInChildren<UICommonCtrl>();
            CommonCrtl.OpenNewPanelPrefab_bw(OnlineHangInfoPrefab);
        }
    }

    void OnUpdateExp_bw()  //更新经验
    {
        _ExpInfo.text = Singleton<Game>.Instance._OnlineHangGetExp.ToString();
    }

    void OnCancelHang_bw() //取消挂机
    {
        _SendCancel = false;

        _InfoPanel.gameObject.SetActiveRecursively(false);
    }
}
