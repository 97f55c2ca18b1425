/*
 * Drives the copy auto-fight panel (AutoFightMgr_bw), the two handlers that resume a hang after
 * login or from an offline result, the idle-hang aura and the online-hang info screen by pushing
 * server messages with Push, then checks labels, spawned rows and the requests a connected test
 * server received. Each test wires by hand the objects a prefab would hold (Panel, RowPrefabs,
 * StartGlobal), registering the row prefabs before Panel builds a panel, because the panel lists
 * its monsters as soon as it is activated. The constructor resets the host and reloads tables and
 * client config so every test starts from the same data. Dispose closes the socket before stopping
 * the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using EasyMotion2D;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// hang: the auto-fight panel of a copy (start, speed up, cancel, progress, offline resume) and the idle-hang aura.
// Server messages come through MsgProcessMgr_bw; requests are checked at the server stand-in.
public class HangTests : IDisposable
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// Stays null in tests that never call Connect, which is how Dispose knows there is no socket
    /// or server to close.
    /// </summary>
    Server _Server;

    public HangTests()
    {
        // The host is reset first; the resources root is then set before the table and config
        // loads, which read from it.
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Root;
        ExlDataMgr.Instance.Init();
        Singleton<GameClientConfig_bw>.Instance.Init();
        Game.Instance.ClearLocalData_bw();
        // The role's name is what the hang result rows show in their name label (hang-3 expects it
        // there).
        Game.ClientRoleInfo = new StructRoleInfo { role_name = "Ann", role_level = 10 };
        // Zero means no idle hang is running, the state hang-5 expects to be restored when a hang
        // ends.
        Game.Instance._OnlineHangLastTime = 0f;
    }

    public void Dispose()
    {
        if (_Server != null)
        {
            // The client socket is closed before the server stops, so the server is not shut down
            // under an open connection.
            Game.ClientNetWork.SocketClose();
            _Server.Stop();
        }
        // Reset again so no scene objects or registered prefabs from this test reach the next one.
        EngineHost.Reset();
    }

    void Connect()
    {
        // Only tests that expect requests connect; the others run with no server at all.
        _Server = ConnectServer();
    }

    // the requests the server has received once there are n of them
    List<Server.Request> Sent(int n)
    {
        // Blocks until n requests have arrived, so assertions on order and bodies see all of them.
        return WaitRequests(_Server, n);
    }

    // the Global object of the first scene, for the bundle loader the panels load prefabs through
    static void StartGlobal()
    {
        // The Global object and its children are built inactive-free and wired field by field, the
        // same shape the first scene holds.
        GameObject global = new GameObject("Global");
        GameObject bg = Child(global, "BgSprite");
        bg.AddComponent<TweenColor>().enabled = false;
        Global g = global.AddComponent<Global>();
        g._BgSprite = bg.AddComponent<UISprite>();
        g._JingDu = Child(global, "JingDu").AddComponent<UISlider>();
        global.AddComponent<BundleDownLoadControl>();
        // Sixty frames give the start sequence time to finish its fade and load LoginUI before the
        // test adds its own objects.
        EngineHost.Run(60);   // the start's fade ends and LoginUI is loaded: the job's objects come after
        // Set again after the frames have run, so the rows read this name whatever the start run
        // left in ClientRoleInfo.
        Game.ClientRoleInfo = new StructRoleInfo { role_name = "Ann", role_level = 10 };
    }

    // the row prefabs of the monster list and the result list
    static void RowPrefabs()
    {
        // Each monster row carries one UILabel, which is what Rows reads to get one text per
        // monster.
        EngineHost.RegisterPrefab("PrefabN/UI/BattleMap/MonsterItem_bw", () =>
        {
            GameObject row = new GameObject("MonsterItem");
            row.AddComponent<UILabel>();
            row.AddComponent<UIDragObject>();
            return row;
        });
        // The result row wires its five labels into AutoFightItem_bw, which the hang results fill
        // per round.
        EngineHost.RegisterPrefab("PrefabN/UI/BattleMap/FightItem_bw", () =>
        {
            GameObject row = new GameObject("FightItem");
            row.AddComponent<UIDragObject>();
            AutoFightItem_bw item = row.AddComponent<AutoFightItem_bw>();
            item._orderLab = Label(row, "Order");
            item._nameLab = Label(row, "Name");
            item._expLab = Label(row, "Exp");
            item._strLab = Label(row, "Str");
            item._awardLab = Label(row, "Award");
            return row;
        });
    }

    // the auto-fight panel of copy 101 as the battle map's prefab holds it
    static AutoFightMgr_bw Panel(GameObject parent)
    {
        // Created inactive so every field is wired before the component's activation code runs at
        // the SetActive(true) below.
        GameObject panel = Child(parent, "AutoFight");
        panel.SetActive(false);
        AutoFightMgr_bw mgr = panel.AddComponent<AutoFightMgr_bw>();
        // Copy 101 is the id every Afk message and the begin request carry, so responses match
        // this panel.
        mgr._currentBattleId = 101;
        mgr._leftTime = Label(panel, "LeftTime");
        mgr._beginLab = Label(panel, "Begin");
        // Four count choices, each with a radio button; hang-1 checks the user_data the panel
        // gives them.
        mgr._fightCountList = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            mgr._fightCountList[i] = Child(panel, "Count" + i);
            mgr._fightCountList[i].AddComponent<UIRadioButton>();
        }
        mgr._monsterListPanel = Child(panel, "Monsters");
        mgr._fightResultPanel = Child(panel, "Results");
        mgr._AutoFightInputCount = Child(panel, "Input").AddComponent<UIInput>();
        // Activation is where the panel fills its monster list and resets its labels, so it must
        // come after all wiring.
        panel.SetActive(true);
        return mgr;
    }

    /// <summary>
    /// Collects the text of every UILabel under the list in hierarchy order, one per monster row.
    /// </summary>
    static List<string> Rows(GameObject list)
    {
        List<string> rows = new List<string>();
        foreach (UILabel label in list.GetComponentsInChildren<UILabel>())
        {
            rows.Add(label.text);
        }
        return rows;
    }

    /// <summary>
    /// A copy-hang message for copy 101 with ten rounds in total and none yet called; only the poll
    /// interval and seconds left vary between tests.
    /// </summary>
    static S2CStructCopyAfk Afk(int interval, int left)
    {
        return new S2CStructCopyAfk { copy_id = 101, total_count = 10, call_result_count = 0, interval = interval, left_time = left };
    }

    [Fact] // hang-1
    public void PanelListsTheCopysMonstersAndResetsItsChoices()
    {
        // The row prefabs must exist before Panel activates the panel, since that activation
        // spawns the monster rows.
        RowPrefabs();
        AutoFightMgr_bw mgr = Panel(new GameObject("BattleMap"));

        // The two rows come from copy 101's table data: one monster counted four times and one
        // counted once.
        Assert.Equal(new[] { "稻草人 * 4", "野狼 * 1" }, Rows(mgr._monsterListPanel));
        Assert.Equal("开始挂机", mgr._beginLab.text);
        // With no hang running the countdown shows zero as hours, minutes and seconds.
        Assert.Equal("00:00:00", mgr._leftTime.text);
        Assert.Equal(2, mgr._fightCountList[2].GetComponent<UIRadioButton>().user_data);

        // Turning the panel off and on again must rebuild the list rather than append: it still
        // has two rows afterwards.
        mgr.gameObject.SetActive(false);
        mgr.gameObject.SetActive(true);
        Assert.Equal(2, mgr._monsterListPanel.transform.childCount);
    }

    [Fact] // hang-2
    public void StartSendsTheChosenCountThenEnterAsksToSpeedUpAndCloseCancels()
    {
        Connect();
        RowPrefabs();
        // The message box's OK button is wired through UIButtonMessage to OnClickOK, so sending
        // OnClick to OkBtn reaches the box's controller.
        EngineHost.RegisterPrefab(MessageBox.mMBPrefabPath, () =>
        {
            GameObject box = new GameObject("MessageBox");
            UIMessageBoxController c = box.AddComponent<UIMessageBoxController>();
            c.m_LabelMessage = Label(box, "Message");
            c.m_OkBtn = Child(box, "OkBtn").AddComponent<UIImageButton>();
            c.m_CancelBtn = Child(box, "CancelBtn").AddComponent<UIImageButton>();
            UIButtonMessage ok = c.m_OkBtn.gameObject.AddComponent<UIButtonMessage>();
            ok.target = box;
            ok.functionName = "OnClickOK";
            return box;
        });
        AutoFightMgr_bw mgr = Panel(new GameObject("BattleMap"));

        // Picks the second count choice, then activates it and presses enter; the begin request
        // this sends carries count 2 (checked below).
        mgr.SendMessage("OnChoosedButton", 1);
        mgr.SendMessage("OnActivate", true);
        mgr.SendMessage("AutoFightEnterHandle_bw");
        // The begin response with a 5 s interval and 150 s left switches the begin label to its
        // running text.
        Push(S2C_ActionEnumEnum.S2C_COPY_AFK_BEGIN_RESP, Afk(5, 150));
        Assert.Equal("挂机中", mgr._beginLab.text);
        // Pressing enter while a hang runs does not start another; it opens the speed-up box as a
        // child of the panel.
        mgr.SendMessage("AutoFightEnterHandle_bw");
        GameObject speedBox = mgr.transform.Find("MessageBox(Clone)").gameObject;
        // The box's message is set on the next frame, so one Step is needed before its text is
        // read.
        EngineHost.Step();
        Assert.Equal("花费3钻石清除冷却时间？", speedBox.GetComponent<UIMessageBoxController>().m_LabelMessage.text);
        // Confirming the box sends the speed-up request; closing the panel then sends the cancel.
        speedBox.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
        mgr.SendMessage("AutoFightCloseHandle_bw");

        List<Server.Request> sent = Sent(3);
        // Exactly these three requests, in this order: begin, speed up, cancel.
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_COPY_AFK_BEGIN_REQ, C2S_ActionEnumEnum.C2S_COPY_AFK_SPEED_UP_REQ, C2S_ActionEnumEnum.C2S_COPY_AFK_CANCEL_REQ },
            sent.ConvertAll(r => r.MsgId));
        C2SStructCopyAfkBegin begin = Body<C2SStructCopyAfkBegin>(sent[0]);
        // Copy 101, the chosen count 2, and sell flag 1.
        Assert.Equal(new[] { 101, 2, 1 }, new[] { begin.copy_id, begin.count, begin.sell });
        // The monsters listed in the begin request match the panel's rows: id 101 four times and
        // id 102 once.
        Assert.Equal(new[] { "101*4", "102*1" }, begin.monsters.ConvertAll(m => m.id + "*" + m.count));
        Assert.Equal(101, Body<C2SStructCopyAfk>(sent[2]).copy_id);
        // Closing resets the begin label to its idle text without waiting for a cancel response.
        Assert.Equal("开始挂机", mgr._beginLab.text);
    }

    [Fact] // hang-3
    public void CountdownRunsPollsEachIntervalAndResultsBecomeRows()
    {
        Connect();
        // StartGlobal is needed here because the result rows are spawned through the bundle loader
        // it creates.
        StartGlobal();
        RowPrefabs();
        AutoFightMgr_bw mgr = Panel(new GameObject("BattleMap"));
        // No begin request is sent first; the begin response alone starts the countdown with 3700
        // s left and a 5 s poll.
        Push(S2C_ActionEnumEnum.S2C_COPY_AFK_BEGIN_RESP, Afk(5, 3700));

        // 155 frames count down 5 seconds (3700 to 3695, shown as 01:01:35), the host running 31
        // frames to a second as hang-4's Run(31) shows.
        EngineHost.Run(155);
        Assert.Equal("01:01:35", mgr._leftTime.text);
        // After one 5 s interval the panel has polled exactly once for results.
        List<Server.Request> sent = Sent(1);
        Assert.Single(sent);
        Assert.Equal(C2S_ActionEnumEnum.C2S_COPY_AFK_CALL_RESULT_REQ, sent[0].MsgId);

        // The poll result: round 1 carries four rewards, round 2 none.
        S2CStructCopyAfk result = Afk(5, 3695);
        StructAfkReward round = new StructAfkReward { afk_call_index = 1 };
        // Type 1 goes to the exp label, types 2 and 4 are joined in the str label with a comma,
        // and type 3 is an item with arg1 as its id and arg2 as its count.
        round.rewards.Add(new StructReward { type = 1, arg1 = 100 });
        round.rewards.Add(new StructReward { type = 2, arg1 = 50 });
        round.rewards.Add(new StructReward { type = 4, arg1 = 3 });
        round.rewards.Add(new StructReward { type = 3, arg1 = 1001, arg2 = 1 });
        result.rewards.Add(round);
        result.rewards.Add(new StructAfkReward { afk_call_index = 2 });
        Push(S2C_ActionEnumEnum.S2C_COPY_AFK_CALL_RESULT_RESP, result);

        // One row per round, in round order.
        AutoFightItem_bw[] rows = mgr._fightResultPanel.GetComponentsInChildren<AutoFightItem_bw>();
        Assert.Equal(2, rows.Length);
        // The order label is built from afk_call_index, so round 1 reads as the first hang.
        Assert.Equal("第1次挂机", rows[0]._orderLab.text);
        Assert.Equal("Ann", rows[0]._nameLab.text);
        Assert.Equal("经验+100", rows[0]._expLab.text);
        Assert.Equal("金币+50,荣誉+3", rows[0]._strLab.text);
        // The item reward shows the item's name with a colour tag and its count after an asterisk.
        Assert.Equal("[0070dd]铁剑*1", rows[0]._awardLab.text);
        // A round without rewards shows the empty-award text instead.
        Assert.Equal("无", rows[1]._awardLab.text);

        // A cancel response with 0 left stops the countdown and the polling.
        Push(S2C_ActionEnumEnum.S2C_COPY_AFK_CANCEL_RESP, Afk(5, 0));
        EngineHost.Run(155);
        Assert.Equal("00:00:00", mgr._leftTime.text);
        // The pause gives any stray poll time to reach the server before the count is checked;
        // still only the one poll from before the cancel.
        Thread.Sleep(200);
        Assert.Single(_Server.Received());
    }

    [Fact] // hang-4
    public void LastCheckAfterLoginResumesTheHangInANewPanel()
    {
        // No Connect here: resuming a hang after login needs no request to be sent.
        StartGlobal();
        RowPrefabs();
        GameObject map = new GameObject("BattleMap");
        // The panel under Prefabs is only a template; the handler clones it when a hang is to be
        // resumed.
        GameObject template = Panel(new GameObject("Prefabs")).gameObject;
        map.AddComponent<BattleAutoFightHangOffline>().m_AutoFight = template;
        // One frame lets the handler start before the response is pushed.
        EngineHost.Step();

        // A last check with 0 s left means no hang to resume, so nothing is added under the map.
        Push(S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP, Afk(5, 0));
        Assert.Equal(0, map.transform.childCount);
        S2CStructCopyAfk check = Afk(5, 125);
        check.rewards.Add(new StructAfkReward { afk_call_index = 3 });
        // With 125 s left and round 3 already reported, the handler clones the template under the
        // map.
        Push(S2C_ActionEnumEnum.S2C_COPY_AFK_LAST_CHECK_RESP, check);

        AutoFightMgr_bw resumed = map.GetComponentInChildren<AutoFightMgr_bw>();
        // The clone is pushed to z -50 in its parent.
        Assert.Equal(-50f, resumed.transform.localPosition.z);
        Assert.Equal("挂机中", resumed._beginLab.text);
        Assert.Equal("第3次挂机", resumed._fightResultPanel.GetComponentInChildren<AutoFightItem_bw>()._orderLab.text);
        // 31 frames take one second off the resumed countdown: 125 becomes 124, shown as 00:02:04.
        EngineHost.Run(31);
        Assert.Equal("00:02:04", resumed._leftTime.text);
    }

    [Fact] // hang-4: the offline hang result opens the map's own panel
    public void OfflineResultOpensTheMapsPanelWithTheHangRows()
    {
        // Unlike hang-4 this test connects, because the reopened panel goes on polling.
        Connect();
        StartGlobal();
        RowPrefabs();
        GameObject map = new GameObject("BattleMap");
        // The panel is the map's own child this time, turned off before the handler is given it.
        AutoFightMgr_bw panel = Panel(map);
        panel.gameObject.SetActive(false);
        map.AddComponent<HandleOfflineHangAction_bw>().m_AutoFight = panel.gameObject;
        S2CStructCopyAfk result = Afk(5, 125);
        result.rewards.Add(new StructAfkReward { afk_call_index = 3 });
        // The offline result reactivates that same panel instead of cloning one, and fills it with
        // the running state and the round-3 row.
        Push(S2C_ActionEnumEnum.S2C_COPY_AFK_OFFLINE_RESULT_RESP, result);

        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("挂机中", panel._beginLab.text);
        Assert.Equal("第3次挂机", panel._fightResultPanel.GetComponentInChildren<AutoFightItem_bw>()._orderLab.text);

        // 125 s left is a multiple of the 5 s check: one poll after 5 s, not one a frame
        EngineHost.Run(155);
        Assert.Equal(C2S_ActionEnumEnum.C2S_COPY_AFK_CALL_RESULT_REQ, Assert.Single(Sent(1)).MsgId);
    }

    [Fact] // hang-5
    public void IdleHangPlaysTheAuraOnThePlayerAndCancelStopsIt()
    {
        // The aura's prefab is loaded through the bundle loader StartGlobal creates.
        StartGlobal();
        // The aura clip is registered under its asset path, so the effect plays it when the hang
        // begins.
        SpriteAnimationClip clip = new SpriteAnimationClip();
        clip.name = "t_secne_41";
        clip.length = 10f;
        EngineHost.RegisterAsset("SpecialEffect/Scene/t_secne_41", clip);
        EngineHost.RegisterPrefab("PrefabN/GameCity/OnlineHangEffect_bw", () =>
        {
            GameObject effect = new GameObject("OnlineHangEffect");
            effect.AddComponent<SpriteAnimation>();
            effect.AddComponent<SpriteRenderer>();
            effect.AddComponent<OnlineHangEffect_bw>();
            return effect;
        });
        GameObject player = new GameObject("Player");
        // The player's depth 5 and position are what the aura copies from it below.
        player.AddComponent<SpriteRenderer>().depth = 5;
        player.transform.position = new Vector3(3, 4, 0);
        PlayerOnlineHangControl control = new GameObject("City").AddComponent<PlayerOnlineHangControl>();
        control.CityPlayer = player.transform;
        Push<StructLong>(S2C_ActionEnumEnum.S2C_ONLINE_AFK_END_RESP, null);   // a cancel before any begin stops nothing

        // The begin response carries the hang's duration; the aura is loaded and placed over the
        // next two frames.
        Push(S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP, new StructLong { value = 7200 });
        EngineHost.Step();
        EngineHost.Step();
        OnlineHangEffect_bw aura = control.GetComponentInChildren<OnlineHangEffect_bw>();
        Assert.True(aura.GetComponent<SpriteAnimation>().isPlaying);
        // The aura sits at the player's position and one depth below the player.
        Assert.Equal(new Vector3(3, 4, 0), aura.transform.position);
        Assert.Equal(4, aura.GetComponent<SpriteRenderer>().depth);

        // Ending the hang hides the aura, stops its animation and clears the hang time back to
        // zero.
        Push<StructLong>(S2C_ActionEnumEnum.S2C_ONLINE_AFK_END_RESP, null);
        Assert.False(aura.gameObject.activeSelf);
        Assert.False(aura.GetComponent<SpriteAnimation>().isPlaying);
        Assert.Equal(0f, Game.Instance._OnlineHangLastTime);
    }

    [Fact] // hang-6
    public void InfoShowsTheVipHoursAndTheNextTierAndTheCheckboxHidesItNextTime()
    {
        // The VIP response is pushed before the screen exists, so the screen reads the level from
        // game state when it opens.
        Push(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vip_level = 12 });
        GameObject ui = new GameObject("OnlineHangInfo");
        // Built inactive so every label and line is wired before the screen's activation code
        // runs.
        ui.SetActive(false);
        OnlineHangInfoUI info = ui.AddComponent<OnlineHangInfoUI>();
        foreach (string name in new[] { "cur", "curInfo", "VIP", "VIPInfo", "extend", "extendInfo", "top", "center", "bottom" })
        {
            Label(ui, name);
        }
        info.curLabel = ui.transform.Find("cur").GetComponent<UILabel>();
        info.curInfoLabel = ui.transform.Find("curInfo").GetComponent<UILabel>();
        info.VIPLabel = ui.transform.Find("VIP").GetComponent<UILabel>();
        info.VIPInfoLabel = ui.transform.Find("VIPInfo").GetComponent<UILabel>();
        info.extendLabel = ui.transform.Find("extend").GetComponent<UILabel>();
        info.extendInfoLabel = ui.transform.Find("extendInfo").GetComponent<UILabel>();
        info.topTipsLabel = ui.transform.Find("top").GetComponent<UILabel>();
        info.centerTipsLabel = ui.transform.Find("center").GetComponent<UILabel>();
        info.bottomTipsLabel = ui.transform.Find("bottom").GetComponent<UILabel>();
        info.cbox = Child(ui, "Check").AddComponent<UICheckbox>();
        info.cbox.checkSprite = Child(info.cbox.gameObject, "Mark").AddComponent<UISprite>();
        // Three rows of four progress marks; the test expects all marks of the first two rows
        // shown at this VIP level.
        info.ProcessLine1 = new GameObject[4];
        info.ProcessLine2 = new GameObject[4];
        info.ProcessLine3 = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            info.ProcessLine1[i] = Child(ui, "Line1_" + i);
            info.ProcessLine2[i] = Child(ui, "Line2_" + i);
            info.ProcessLine3[i] = Child(ui, "Line3_" + i);
        }
        // The screen only fills itself when this flag is set.
        Game.ShowOnlineHangInfo = true;
        ui.SetActive(true);
        EngineHost.Step();

        Assert.Equal("当前挂机", info.curLabel.text);
        Assert.Equal("可挂机8小时", info.curInfoLabel.text);
        Assert.Equal(new[] { true, true, true, true }, Array.ConvertAll(info.ProcessLine1, go => go.activeSelf));
        Assert.Equal("VIP3", info.VIPLabel.text);
        Assert.Equal("可挂机8小时", info.VIPInfoLabel.text);
        Assert.Equal("成为VIP3", info.topTipsLabel.text);
        Assert.Equal(new[] { true, true, true, true }, Array.ConvertAll(info.ProcessLine2, go => go.activeSelf));
        // The extend row is hidden and the checkbox starts unchecked.
        Assert.False(info.extendLabel.gameObject.activeSelf);
        Assert.False(info.cbox.checkSprite.gameObject.activeSelf);

        // Ticking the checkbox clears the flag so the screen is not shown next time, and shows the
        // tick mark.
        ui.SendMessage("OnActivate", true);
        Assert.False(Game.ShowOnlineHangInfo);
        Assert.True(info.cbox.checkSprite.gameObject.activeSelf);
        // The flag is static on Game, so it is set back to true for the tests that run after this
        // one.
        Game.ShowOnlineHangInfo = true;
    }
}
