using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// activity: daily awards, the bulletin (notices, activities, gifts, codes), golden egg, god lamp, billboard.
// Server messages come through MsgProcessMgr_bw; requests are read at the server stand-in.
public class ActivityTests : IDisposable
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// Stays null unless the test called Connect; Dispose checks it to decide whether there is a
    /// socket to close and a server to stop.
    /// </summary>
    Server _Server;

    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts from the game state NewGame
    /// sets up.
    /// </summary>
    public ActivityTests()
    {
        NewGame();
    }

    public void Dispose()
    {
        // The errors are copied before the reset and asserted only at the end, so touches, engine,
        // socket and server are all cleaned up even when the assertion fails.
        List<Exception> errors = new List<Exception>(EngineHost.Errors);
        // Input.touches is shared static state; a test that fails between adding and clearing a
        // touch would leave it pressed for the next test.
        Input.touches.Clear();
        EngineHost.Reset();
        if (_Server != null)
        {
            // The client socket is closed before the server stops, and only when Connect ran.
            Game.ClientNetWork.SocketClose();
            _Server.Stop();
        }
        Assert.Empty(errors);
    }

    // the game's connection to a server stand-in that answers nothing
    void Connect()
    {
        _Server = ConnectServer();
    }

    // the requests the server has got, once there are n of them
    List<Server.Request> Sent(int n)
    {
        return WaitRequests(_Server, n);
    }

    static void TextTipPrefab()
    {
        // The tests that read a TextTip label (activity-7, activity-10, activity-18) register this
        // prefab first.
        EngineHost.RegisterPrefab("PrefabN/UI/TextTip", () =>
        {
            GameObject tip = new GameObject("TextTip");
            tip.AddComponent<UILabel>();
            tip.AddComponent<TextTip>();
            return tip;
        });
    }

    static UIAwardBox Box(GameObject parent)
    {
        // The assertions read reward popups from below the city hall, the egg root or the main
        // panel object; this returns the first UIAwardBox found there.
        return parent.GetComponentInChildren<UIAwardBox>();
    }

    static StructReward Reward(int type, long arg1)
    {
        return new StructReward { type = type, arg1 = arg1 };
    }

    /// <summary>
    /// reward_type names what the reply is about and canTake fills the list of award kinds still
    /// claimable; Daily(0, 1, 4), for example, is a reply of type 0 listing kinds 1 and 4.
    /// </summary>
    static S2CStructDrawDailyReward Daily(int type, params int[] canTake)
    {
        S2CStructDrawDailyReward r = new S2CStructDrawDailyReward { reward_type = type, daily_reward = new S2CStructDailyReward() };
        r.daily_reward.reward_type.AddRange(canTake);
        return r;
    }

    // a sprite animation that plays once: two frames, then the object is hidden again
    static GameObject EffectPrefab(string path)
    {
        // The atlas holds exactly the two frames fx1 and fx2 and loop is off, so the animation
        // ends by itself; activity-2 runs five frames before expecting the claim request that
        // follows it.
        return EngineHost.RegisterPrefab(path, () =>
        {
            GameObject fx = new GameObject("Effect");
            UIAtlas atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
            atlas.spriteList.Add(new UIAtlas.Sprite { name = "fx1" });
            atlas.spriteList.Add(new UIAtlas.Sprite { name = "fx2" });
            fx.AddComponent<UISprite>().atlas = atlas;
            fx.AddComponent<UISpriteAnimation>().loop = false;
            return fx;
        });
    }

    #region 每日奖励
    /// <summary>
    /// Handles to the daily-award objects: the button, its glow, the popup (Kuang) with its panel,
    /// list and background, and the city hall below which reward popups appear.
    /// </summary>
    class AwardScene
    {
        public GameObject City, Btn, Glow, Kuang, Panel, List, Bg;
        public AwardUI_New Award;
    }

    /// <summary>
    /// The 960x640 screen with an orthographic size of 320, half the 640-pixel height, makes one
    /// world unit one pixel, so the touch positions in activity-1 are plain pixel positions.
    /// </summary>
    static AwardScene Awards()
    {
        AwardScene s = new AwardScene();
        Screen.SetResolution(960, 640, true);
        GameObject uiRoot = new GameObject("UI Root (2D)");
        Camera cam = Child(uiRoot, "Camera").AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 320;
        Add<UIMainMgr_bw>(Child(uiRoot, "MainUIPanel"), m => { m._MainCamera = cam; m._UIRoot = uiRoot; m._UICamera = cam.gameObject.AddComponent<UICamera>(); });
        s.City = new GameObject("CityHall");
        GameObject root = new GameObject("Award");
        s.Btn = Child(root, "AwardBtn");
        s.Glow = Child(root, "AwardGlow");
        s.Kuang = Child(root, "Award_New");
        s.Panel = Child(s.Kuang, "Panel");
        s.List = Child(s.Panel, "List");
        s.Bg = Child(s.Panel, "Bg");
        // Each award unit is a name label, a gift sprite, a parent for effects, and a
        // UIButtonMessage so that a click on the unit calls award_Click.
        GameObject unit = EngineHost.RegisterPrefab("test/AwardUnit", () =>
        {
            GameObject u = new GameObject("Unit");
            Award_unit au = u.AddComponent<Award_unit>();
            au.award_name = Label(u, "Name");
            au.award_libao = Child(u, "Libao").AddComponent<UISprite>();
            au.E_ffectParent = Child(u, "FxParent").transform;
            u.AddComponent<UIButtonMessage>().functionName = "award_Click";
            return u;
        });
        // The animation played when an award is claimed; AwardUI_New gets it as D_ZhuEffect.
        GameObject fx = EffectPrefab("test/AwardFx");
        Add<CreatAward>(root, c => { c.Award_Btn = s.Btn; c.Effect = s.Glow; c.obj = s.Kuang; });
        Add<CloseAwardkuang>(s.Kuang, c => { c.hide_object = s.Panel; c.backgroud = s.Bg; c.moveobj = s.Panel.transform; });
        // AwardUI_New shares the button and glow with CreatAward and is given the city hall, below
        // which claim results appear as a UIAwardBox.
        s.Award = Add<AwardUI_New>(s.Kuang, a =>
        {
            a.Award_list = s.List; a.Bg_img = s.Bg; a.perfer_unit = unit; a.Award_Btn = s.Btn; a.Effect = s.Glow;
            a.D_ZhuEffect = fx; a._CityHall = s.City;
        });
        Button(s.Btn, root, "creat_award");
        return s;
    }

    [Fact] // activity-1
    public void DailyAwardButtonGlowsWhenSomethingIsClaimableAndOpensTheList()
    {
        // Connect comes first so the requests the screen sends on its first step reach the server.
        Connect();
        AwardScene s = Awards();
        EngineHost.Step();
        // Before any reply nothing is claimable, so the button and the popup stay hidden.
        Assert.False(s.Btn.activeSelf);
        Assert.False(s.Kuang.activeSelf);

        // A type -1 reply listing kinds 1 and 4 as claimable shows the button and its glow.
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(-1, 1, 4));
        Assert.True(s.Btn.activeSelf);
        Assert.True(s.Glow.activeSelf);
        // The click asks with 0, and the type 0 reply that follows fills the list.
        s.Btn.SendMessage("OnClick");
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(0, 1, 4));

        Assert.True(s.Kuang.activeSelf);
        // One unit per claimable kind, in the order given: kind 1 shows as the level gift and kind
        // 4 as the VIP gift, whose awardType is 4.
        Assert.Equal(2, s.List.transform.childCount);
        Award_unit first = s.List.transform.GetChild(0).GetComponent<Award_unit>();
        Award_unit vip = s.List.transform.GetChild(1).GetComponent<Award_unit>();
        Assert.Equal(new[] { "等级礼包", "VIP礼包" }, new[] { first.award_name.text, vip.award_name.text });
        Assert.Equal(4, vip.awardType);
        // The second unit sits at (-102, -100) in the list, and the background is scaled to (0.7,
        // 0.5, 1).
        Assert.Equal(new Vector3(-102, -100, 0), vip.transform.localPosition);
        Assert.Equal(new Vector3(0.7f, 0.5f, 1), s.Bg.transform.localScale);
        // Two requests of the daily-award kind: -1 sent after the first step, then 0 from the
        // click.
        List<Server.Request> sent = Sent(2);
        Assert.Equal(new[] { -1, 0 }, sent.ConvertAll(r => Body<StructInt>(r).value));
        Assert.All(sent, r => Assert.Equal(C2S_ActionEnumEnum.C2S_GET_DAILY_REWARD_REQ, r.MsgId));

        // A touch at the screen centre (480, 320) lands on the panel and leaves it open.
        Input.touches.Add(new Touch { position = new Vector2(480, 320) });
        EngineHost.Step();
        Assert.True(s.Panel.activeSelf);
        // The touch is released and a frame stepped before the second touch, which lands outside
        // the panel at (100, 100) and hides it.
        Input.touches.Clear();
        EngineHost.Step();
        Input.touches.Add(new Touch { position = new Vector2(100, 100) });
        EngineHost.Step();
        Assert.False(s.Panel.activeSelf);
    }

    [Fact] // activity-2
    public void ClaimingADailyAwardPlaysTheEffectThenAsksAndShowsTheReward()
    {
        Connect();
        AutoMessageBoxPrefab();
        AwardScene s = Awards();
        EngineHost.Step();
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(0, 1, 4));
        GameObject vip = s.List.transform.GetChild(1).gameObject;

        // Clicking the VIP unit sends nothing at once: only the start-up request is there until
        // five frames have run, then the request for kind 4 follows.
        vip.SendMessage("OnClick");
        Assert.Single(Sent(1));
        EngineHost.Run(5);
        List<Server.Request> sent = Sent(2);
        Assert.Equal(4, Body<StructInt>(sent[1]).value);

        // A type 4 reply with one reward of type 2 and amount 500, which the box shows as 500
        // gold; only kind 1 stays claimable.
        S2CStructDrawDailyReward reply = Daily(4, 1);
        reply.rewards.Add(Reward(2, 500));
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, reply);
        Assert.Equal("VIP礼包", Box(s.City).m_labelTitle.text);
        Assert.Equal("VIP礼包, 获得: 500金币", Box(s.City).m_labelAwardContent.text);
        // After a step the claimed VIP unit is gone and only the level gift remains.
        EngineHost.Step();
        Assert.Equal("等级礼包", s.List.GetComponentInChildren<Award_unit>().award_name.text);
        Assert.Single(s.List.GetComponentsInChildren<Award_unit>());

        // Role level 9 and honor 500 are set before the replies of type 1 and 3 whose box texts
        // are checked; with no rewards in a reply nothing follows "获得: ".
        Game.ClientRoleInfo.role_level = 9;
        Game.ClientRoleInfo.honor = 500;
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(1));
        EngineHost.Step();
        Assert.Equal("9级礼包, 获得: ", Box(s.City).m_labelAwardContent.text);
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(3));
        EngineHost.Step();
        Assert.Equal("称号骑士, 获得: ", Box(s.City).m_labelAwardContent.text);
    }
    #endregion

    #region 公告栏
    /// <summary>
    /// Handles to the bulletin: the notice, activity, reward-row and gift containers, the code
    /// entry, the draw button, and EffectGb, the glow checked in activity-7.
    /// </summary>
    class BulletinScene
    {
        public GameObject City, Affiche, Acts, ActList, Gifts, GiftList, Entry, DrawBt, Glow;
        public GameBulletinUI UI;
    }

    /// <summary>
    /// Rows for all four lists share this shape: a label, a button label, a FaGuang highlight
    /// sprite and a button bound to CSendMsg; function is what a click on the row itself calls,
    /// empty for activity and reward rows.
    /// </summary>
    static GameObject RowPrefab(string path, string function)
    {
        return EngineHost.RegisterPrefab(path, () =>
        {
            GameObject row = new GameObject("Row");
            GB_GameBulletin b = row.AddComponent<GB_GameBulletin>();
            b.Label = Label(row, "Label");
            b.ImgBtnLab = Label(row, "BtnLabel");
            b.FaGuang = Child(row, "FaGuang").AddComponent<UISprite>();
            b.Comm_Bt = Child(row, "Btn").AddComponent<UIImageButton>();
            Button(b.Comm_Bt.gameObject, row, "CSendMsg");
            row.AddComponent<UIButtonMessage>().functionName = function;
            row.AddComponent<UIDragObject>();
            return row;
        });
    }

    /// <summary>
    /// Builds the bulletin with four BattleItemCell slots for gift items, room for eight notice
    /// rows in GBBullArray, and the draw and entry buttons bound to DrawgoBt and ReceiveBt.
    /// </summary>
    static BulletinScene Bulletin()
    {
        BulletinScene s = new BulletinScene();
        s.City = new GameObject("CityHall");
        s.Glow = new GameObject("EffectGb");
        GameObject root = new GameObject("GameBulletin");
        s.Affiche = Child(root, "Affiche");
        s.Acts = Child(root, "Activities");
        s.ActList = Child(root, "ActivityAwards");
        s.Gifts = Child(root, "Gifts");
        s.GiftList = Child(root, "GiftList");
        s.Entry = Child(root, "Entry");
        s.DrawBt = Child(root, "DrawBt");
        GameObject notice = RowPrefab("test/NoticeRow", "ClickGameBulletin");
        GameObject act = RowPrefab("test/ActivityRow", "");
        GameObject award = RowPrefab("test/AwardRow", "");
        GameObject gift = RowPrefab("test/GiftRow", "AwardGift");
        BattleItemCell[] cells = new BattleItemCell[4];
        for (int i = 0; i < 4; i++)
        {
            cells[i] = Child(s.Gifts, "Cell" + i).AddComponent<BattleItemCell>();
        }
        s.UI = Add<GameBulletinUI>(root, u =>
        {
            u.Label_Entry = Label(s.Entry, "Input");
            u.Update_Bulletin = Label(root, "NoticeTitle");
            u.Update_content = Label(root, "NoticeContent");
            u.Activity_name = Label(root, "ActName");
            u.Activity_time = Label(root, "ActTime");
            u.Activity_rule = Label(root, "ActRule");
            u.Award_Tex1 = Label(s.Gifts, "Tex1");
            u.Award_Tex2 = Label(s.Gifts, "Tex2");
            u.Award_Tex3 = Label(s.Gifts, "Tex3");
            u.DrawgoAwardBt = s.DrawBt;
            u.GB_Entry = s.Entry;
            u.GBAffiche_xiangqing = s.Affiche;
            u.GB_GameBulletinPrefab = notice;
            u.GBActivity_xiangqing = s.Acts;
            u.GB_ExcitingActivitiesPrefab = act;
            u.GBActivity_List = s.ActList;
            u.GB_ActivityAwardPrefab = award;
            u._CityHall = s.City;
            u.GBAward_xiangqing = s.GiftList;
            u.GB_AwardPrefab = gift;
            u.GBBullArray = new GameObject[8];
            u.Itemplu = cells;
            u.GbGifts = s.Gifts;
        });
        Button(s.DrawBt, root, "DrawgoBt");
        Button(s.Entry, root, "ReceiveBt");
        return s;
    }

    /// <summary>
    /// Picks a row by child index; activity-5 shows that the on-screen position can differ from it
    /// once rows are sorted.
    /// </summary>
    static GB_GameBulletin Row(GameObject list, int i)
    {
        return list.transform.GetChild(i).GetComponent<GB_GameBulletin>();
    }

    /// <summary>
    /// Each reward id r gets one type 2 reward of 100 * r, so reward 2 is the 200 gold seen in
    /// activity-7; title and content become name + "说明" and name + "规则", shown as the activity's
    /// name and rule.
    /// </summary>
    static StructActivityInfo Activity(int id, string name, params int[] rewardIds)
    {
        StructActivityInfo a = new StructActivityInfo
        {
            activityId = id, activityName = name, title = name + "说明", content = name + "规则",
            beginTime = "2026-12-01 00:00:00", endTime = "2026-12-31 23:59:59", longEndTime = long.MaxValue / 2,
        };
        foreach (int r in rewardIds)
        {
            StructActivityRewardInfo info = new StructActivityRewardInfo { rewardId = r, desc = "奖励" + r };
            info.rewards.Add(Reward(2, 100 * r));
            a.activityRewards.Add(info);
        }
        return a;
    }

    // the server's activity list: activity 7 with rewards 1 (taken), 2 (claimable), 3 (not yet)
    static void SevenDayActivity()
    {
        S2CActivitys acts = new S2CActivitys();
        acts.activitys.Add(Activity(7, "冲级", 1, 2, 3));
        StructActivityRewards state = new StructActivityRewards { activityId = 7 };
        state.rewards.Add(new StructActivityReward { rewardId = 1, rewardState = 2 });
        state.rewards.Add(new StructActivityReward { rewardId = 2, rewardState = 1 });
        state.rewards.Add(new StructActivityReward { rewardId = 3, rewardState = 0 });
        acts.activityRewards.Add(state);
        Push(S2C_ActionEnumEnum.S2C_SYN_SYS_ACTIVITY_RESP, acts);
    }

    [Fact] // activity-3
    public void BulletinOpensWithTheVersionNoticeFirstAndAsksForDailyAwards()
    {
        Connect();
        // The version message is pushed before the bulletin exists; the rows checked below come
        // from it all the same.
        Push(S2C_ActionEnumEnum.S2C_CHECK_VERSION, new S2CCheckVersion { version = 3, title = "1.0.3版", text1 = "版本说明", text2 = "修复若干问题" });
        BulletinScene s = Bulletin();
        EngineHost.Step();

        // Three notices: the version notice, titled from the message and with Id -1, ahead of the
        // two standing ones, and it starts highlighted.
        Assert.Equal(3, s.Affiche.transform.childCount);
        Assert.Equal(new[] { "1.0.3版", "版本更新", "活动预告" }, new[] { Row(s.Affiche, 0).Label.text, Row(s.Affiche, 1).Label.text, Row(s.Affiche, 2).Label.text });
        Assert.Equal(-1, Row(s.Affiche, 0).Id);
        Assert.True(Row(s.Affiche, 0).FaGuang.gameObject.activeSelf);
        Assert.False(Row(s.Affiche, 2).FaGuang.gameObject.activeSelf);
        // The third row sits at y -120, two rows below the first.
        Assert.Equal(new Vector3(0, -120, 0), Row(s.Affiche, 2).transform.localPosition);
        // text1 and text2 of the version message fill the title and content labels.
        Assert.Equal("版本说明", s.UI.Update_Bulletin.text);
        Assert.Equal("修复若干问题", s.UI.Update_content.text);
        // Opening the bulletin also asks for daily awards with -1.
        Server.Request r = Assert.Single(Sent(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_GET_DAILY_REWARD_REQ, r.MsgId);
        Assert.Equal(-1, Body<StructInt>(r).value);
    }

    [Fact] // activity-3 as the main UI opens it on a new version (city-3)
    public void BulletinOpenedForANewVersionShowsTheVersionNoticeOnce()
    {
        // The Global object, UI root and UICommonCtrl anchor stand for the main UI, which opens
        // the bulletin from the prefab path registered below when a newer version arrives.
        Singleton<GameClientConfig_bw>.Instance.Init();
        GameObject g = new GameObject("Global");
        g.AddComponent<BundleDownLoadControl>();
        UISprite fade = Child(g, "Bg").AddComponent<UISprite>();
        // A 100000-second tween keeps the Global fade sprite mid-fade for the whole test.
        fade.gameObject.AddComponent<TweenColor>().duration = 100000f;
        Add<Global>(g, x => x._BgSprite = fade);
        GameObject uiRoot = new GameObject("UI Root (2D)");
        Camera cam = Child(uiRoot, "Camera").AddComponent<Camera>();
        UICommonCtrl ctrl = Child(uiRoot, "Anchor").AddComponent<UICommonCtrl>();
        Add<UIMainMgr_bw>(Child(ctrl.gameObject, "MainUIPanel"), m => { m._MainCamera = cam; m._UIRoot = uiRoot; m._UICamera = cam.gameObject.AddComponent<UICamera>(); });
        EngineHost.RegisterPrefab("PrefabN/UI/GameBulletin/GameBulletin", () => Bulletin().UI.gameObject);
        EngineHost.Step();
        // User 5's stored version is 1, below the pushed version 2.
        Game.Instance._UserID = 5;
        PlayerPrefs.SetInt("5CheckVersion", 1);

        Push(S2C_ActionEnumEnum.S2C_CHECK_VERSION, new S2CCheckVersion { version = 2, title = "1.0.2版", text1 = "版本说明", text2 = "新增活动" });
        EngineHost.Step();

        // The bulletin is found under the UICommonCtrl anchor; its version notice appears once,
        // first and highlighted, beside the two standing notices.
        GameBulletinUI ui = ctrl.GetComponentInChildren<GameBulletinUI>();
        GameObject affiche = ui.GBAffiche_xiangqing;
        Assert.Equal(3, affiche.transform.childCount);
        Assert.Equal("1.0.2版", Row(affiche, 0).Label.text);
        Assert.Equal(new[] { "版本更新", "活动预告" }, new[] { Row(affiche, 1).Label.text, Row(affiche, 2).Label.text });
        Assert.Equal("新增活动", ui.Update_content.text);
        Assert.True(Row(affiche, 0).FaGuang.gameObject.activeSelf);
    }

    [Fact] // activity-4
    public void ClickingANoticeShowsItsTextAndMovesTheHighlight()
    {
        BulletinScene s = Bulletin();
        EngineHost.Step();
        // With no version message there are two standing notices, the first selected.
        Assert.Equal(2, s.Affiche.transform.childCount);
        Assert.Equal("更新内容", s.UI.Update_Bulletin.text);
        Assert.True(Row(s.Affiche, 0).FaGuang.gameObject.activeSelf);

        // The content label is moved off its origin so the click below can be seen to reset it to
        // zero.
        s.UI.Update_content.transform.localPosition = new Vector3(0, 90, 0);
        // Clicking the second notice shows its title and text and moves the FaGuang highlight from
        // the first row to it.
        Row(s.Affiche, 1).gameObject.SendMessage("OnClick");

        Assert.Equal("周末活动", s.UI.Update_Bulletin.text);
        Assert.Equal("双倍经验", s.UI.Update_content.text);
        Assert.Equal(Vector3.zero, s.UI.Update_content.transform.localPosition);
        Assert.True(Row(s.Affiche, 1).FaGuang.gameObject.activeSelf);
        Assert.False(Row(s.Affiche, 0).FaGuang.gameObject.activeSelf);
    }

    [Fact] // activity-5
    public void ActivitiesShowTheFirstOneWithClaimableRewardsSortedFirst()
    {
        // Two activities: 冲级 from the list message, and the online activity with id -1 whose only
        // reward is claimable.
        SevenDayActivity();
        Push(S2C_ActionEnumEnum.S2C_DAY_ONLINE_ACTIVITY, Activity(-1, "在线有礼", 1));
        S2CDayOnlineRewards states = new S2CDayOnlineRewards();
        states.rewards.Add(new StructActivityReward { rewardId = 1, rewardState = 1 });
        Push(S2C_ActionEnumEnum.S2C_DAY_ONLINE_REWARD, states);
        BulletinScene s = Bulletin();
        EngineHost.Step();

        Assert.Equal(2, s.Acts.transform.childCount);
        Assert.Equal("冲级", Row(s.Acts, 0).Label.text);
        Assert.Equal("冲级说明", s.UI.Activity_name.text);
        // The time label shows the begin and end dates as year, month and day, wrapped in a green
        // colour tag.
        Assert.Equal("[00d500]2026年12月01日-2026年12月31日[-]", s.UI.Activity_time.text);
        Assert.Equal("冲级规则", s.UI.Activity_rule.text);
        // Child order follows rewards 1, 2, 3; only the claimable one has an enabled button, and
        // sorting puts it on top at y 0 with the others 84 apart below it, the taken one first.
        GB_GameBulletin taken = Row(s.ActList, 0), claimable = Row(s.ActList, 1), later = Row(s.ActList, 2);
        Assert.Equal(new[] { "已领取", "领取", "领取" }, new[] { taken.ImgBtnLab.text, claimable.ImgBtnLab.text, later.ImgBtnLab.text });
        Assert.Equal(new[] { false, true, false }, new[] { taken.Comm_Bt.enable, claimable.Comm_Bt.enable, later.Comm_Bt.enable });
        Assert.Equal(new[] { -84f, 0f, -168f }, new[] { taken.transform.localPosition.y, claimable.transform.localPosition.y, later.transform.localPosition.y });
        Assert.False(Row(s.Acts, 1).FaGuang.gameObject.activeSelf);

        // Selecting the online activity replaces the reward list with its single row, Id -1, and
        // moves the list to (200, -25).
        Row(s.Acts, 1).gameObject.SendMessage("OnClick");
        Assert.Equal("在线有礼说明", s.UI.Activity_name.text);
        Assert.Equal(new Vector3(200, -25, 0), s.ActList.transform.localPosition);
        GB_GameBulletin online = Assert.Single(s.ActList.GetComponentsInChildren<GB_GameBulletin>());
        Assert.Equal(-1, online.Id);
        Assert.True(online.Comm_Bt.enable);
        Assert.False(Row(s.Acts, 0).FaGuang.gameObject.activeSelf);
    }

    [Fact] // activity-6
    public void RewardButtonsAskForTheRewardOfTheirKindOfActivity()
    {
        Connect();
        GameObject row = RowPrefab("test/Row", "");
        // Each pair is an activity Id and an AwardId; each row hangs under its own new List object
        // and its button is clicked at once.
        int[][] rows = { new[] { -1, 5 }, new[] { -2, 3 }, new[] { 7, 2 } };
        foreach (int[] r in rows)
        {
            GB_GameBulletin b = NGUITools.AddChild(new GameObject("List"), row).GetComponent<GB_GameBulletin>();
            b.Id = r[0];
            b.AwardId = r[1];
            b.Comm_Bt.gameObject.SendMessage("OnClick");
        }

        // Id -1 asks for the online reward and Id -2 for the login reward, both with the AwardId
        // as value; Id 7 asks for an activity reward carrying both ids.
        List<Server.Request> sent = Sent(3);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_GET_DAY_ONLINE_REWARD_REQ, C2S_ActionEnumEnum.C2S_COMMON_REWARD_LOGIN_REQ, C2S_ActionEnumEnum.C2S_GET_SYS_ACTIVITY_REWARD_REQ },
            sent.ConvertAll(r => r.MsgId));
        Assert.Equal(5, Body<StructInt>(sent[0]).value);
        Assert.Equal(3, Body<StructInt>(sent[1]).value);
        C2SStructGetActivityReward act = Body<C2SStructGetActivityReward>(sent[2]);
        Assert.Equal(new[] { 7, 2 }, new[] { act.activity_id, act.reward_id });
    }

    [Fact] // activity-7
    public void ClaimResultMarksTheRowTakenShowsTheRewardAndResorts()
    {
        AutoMessageBoxPrefab();
        TextTipPrefab();
        SevenDayActivity();
        BulletinScene s = Bulletin();
        EngineHost.Step();
        // An empty daily reply, so no daily gift is claimable when the glow is checked at the end.
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(0));
        GB_GameBulletin claimable = Row(s.ActList, 1);

        // The server reports reward 2 of activity 7 as taken, state 2.
        Push(S2C_ActionEnumEnum.S2C_GET_SYS_ACTIVITY_REWARD_RESP, new S2CGetActivityReward { activityId = 7, rewardId = 2, rewardState = 2 });

        Assert.Equal("已领取", claimable.ImgBtnLab.text);
        Assert.False(claimable.Comm_Bt.enable);
        Assert.Equal(2, claimable.AwardType);
        // The row turns taken with AwardType 2, its TextTip reads 领取成功, and the box below the city
        // hall shows 200 gold for reward 2.
        Assert.Equal("领取成功", claimable.Comm_Bt.GetComponentInChildren<TextTip>().GetComponent<UILabel>().text);
        Assert.Equal("活动奖励", Box(s.City).m_labelTitle.text);
        Assert.Equal("恭喜获得金币*[cc8c14]200[-]", Box(s.City).m_labelAwardContent.text);
        // With nothing claimable left, reward 1 moves back to y 0 and the just-taken reward 2 to y
        // -84.
        Assert.Equal(new[] { 0f, -84f }, new[] { Row(s.ActList, 0).transform.localPosition.y, claimable.transform.localPosition.y });
        Assert.False(s.Glow.activeSelf);
        // The manager's stored state for the second reward of the first activity follows the
        // reply.
        Assert.Equal(2, Game.GbullMgr.GBActAwardListsz[0].rewards[1].rewardState);
    }

    [Fact] // activity-5, activity-7: the login activity
    public void LoginActivityOffersTodaysRewardAndMarksItTakenOnTheReply()
    {
        AutoMessageBoxPrefab();
        TextTipPrefab();
        // A count entry with id 12 at 2 and the day's login-award count at 0; with these, the
        // second of the three login rewards is the one offered.
        Game.Instance._DataCountList = new List<StructCount> { new StructCount { id = 12, count = 2 } };
        Game.Instance._DayCountInfoList = new List<StructDayCount> { new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_OnlineLoginAward, count = 0 } };
        GameObject glow = new GameObject("Glow");
        // GBEffect on a stand-alone button lights its glow when the login activity arrives.
        Add<GBEffect>(new GameObject("BulletinBtn"), e => e.Gbeffect = glow);
        EngineHost.Step();
        Assert.False(glow.activeSelf);

        Push(S2C_ActionEnumEnum.S2C_CONTINUE_LOGIN_ACTIVITY, Activity(0, "登录有礼", 1, 2, 3));
        Assert.True(glow.activeSelf);
        BulletinScene s = Bulletin();
        EngineHost.Step();
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(-1));

        // Day 2 alone is enabled, sorted to y 0 with days 1 and 3 at -84 and -168, and carries Id
        // -2, the login kind from activity-6.
        GB_GameBulletin day1 = Row(s.ActList, 0), day2 = Row(s.ActList, 1), day3 = Row(s.ActList, 2);
        Assert.Equal("登录有礼说明", s.UI.Activity_name.text);
        Assert.Equal(new[] { false, true, false }, new[] { day1.Comm_Bt.enable, day2.Comm_Bt.enable, day3.Comm_Bt.enable });
        Assert.Equal(new[] { -84f, 0f, -168f }, new[] { day1.transform.localPosition.y, day2.transform.localPosition.y, day3.transform.localPosition.y });
        Assert.Equal(-2, day2.Id);

        // The login reply for reward 2 marks the row taken, shows 200 gold, and records 2 as the
        // day's login reward id.
        Push(S2C_ActionEnumEnum.S2C_COMMON_REWARD_LOGIN_RESP, new StructInt { value = 2 });
        Assert.Equal("已领取", day2.ImgBtnLab.text);
        Assert.False(day2.Comm_Bt.enable);
        Assert.Equal("恭喜获得金币*[cc8c14]200[-]", Box(s.City).m_labelAwardContent.text);
        Assert.Equal(2, Game.GbNewActivity.DayLoginRewardId);

        // With the day's login-award count now 1, a rebuilt bulletin shows reward 2 as already
        // taken, still on top at y 0.
        Game.Instance._DayCountInfoList[0].count = 1;
        BulletinScene again = Bulletin();
        EngineHost.Step();
        GB_GameBulletin taken = Array.Find(again.ActList.GetComponentsInChildren<GB_GameBulletin>(), b => b.AwardId == 2);
        Assert.Equal("已领取", taken.ImgBtnLab.text);
        Assert.Equal(0f, taken.transform.localPosition.y);
    }

    [Fact] // activity-8
    public void RewardTooltipListsTheRewardsTwoALine()
    {
        // Activity 7 whose reward 2 carries three rewards: 200 gold from Activity, then 300 of
        // type 1 and 20 of type 4, which the tip shows as experience and honor.
        S2CActivitys acts = new S2CActivitys();
        StructActivityInfo a = Activity(7, "冲级", 2);
        a.activityRewards[0].rewards.Add(Reward(1, 300));
        a.activityRewards[0].rewards.Add(Reward(4, 20));
        acts.activitys.Add(a);
        Push(S2C_ActionEnumEnum.S2C_SYN_SYS_ACTIVITY_RESP, acts);
        // The tip is read back from below this AwardTips object.
        GameObject tips = new GameObject("AwardTips");
        GameObject line = EngineHost.RegisterPrefab("test/TipLine", () => { GameObject l = new GameObject("Line"); l.AddComponent<UILabel>(); return l; });
        GameObject tipPrefab = EngineHost.RegisterPrefab("test/Tip", () =>
        {
            GameObject t = new GameObject("Tip");
            GBTipLabel tl = t.AddComponent<GBTipLabel>();
            tl.bg = Child(t, "Bg").AddComponent<UISprite>();
            tl.labObj = line;
            return t;
        });
        // The row's Id 7 and AwardId 2 pick the activity and reward whose list the icon's tip
        // shows.
        GameObject row = new GameObject("Row");
        row.AddComponent<GB_GameBulletin>().Id = 7;
        row.GetComponent<GB_GameBulletin>().AwardId = 2;
        GameObject icon = Child(row, "Icon");
        Add<GBTipAward>(icon, t => t.AwardTipPrefab = tipPrefab);
        EngineHost.Step();

        icon.SendMessage("OnClick");

        GBTipLabel tip = tips.GetComponentInChildren<GBTipLabel>();
        UILabel[] lines = tip.GetComponentsInChildren<UILabel>();
        Assert.Equal(new[] { "金币*[cc8c14]200[-]", "经验*[cc8c14]300[-]", "荣誉*[cc8c14]20[-]" }, Array.ConvertAll(lines, l => l.text));
        // Two lines a row at x 10 and 180, rows 30 apart from y 60 down; three lines make two
        // rows, and the background is 340 by 90.
        Assert.Equal(new Vector3(10, 60, 0), lines[0].transform.localPosition);
        Assert.Equal(new Vector3(180, 60, 0), lines[1].transform.localPosition);
        Assert.Equal(new Vector3(10, 30, 0), lines[2].transform.localPosition);
        Assert.Equal(new Vector3(340, 90, 0), tip.bg.transform.localScale);
    }

    [Fact] // activity-9
    public void DailyGiftsListTheClaimableGiftsAndClaimTheChosenOne()
    {
        Connect();
        AutoMessageBoxPrefab();
        BulletinScene s = Bulletin();
        EngineHost.Step();
        // Gift kinds 2 and 4 claimable: the draw button shows and the gift list gets two rows, the
        // first tagged with a red [奖励] and selected.
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(-1, 2, 4));

        Assert.True(s.DrawBt.activeSelf);
        Assert.Equal(2, s.GiftList.transform.childCount);
        Assert.Equal("[ff0000][奖励][-]竞技礼包", Row(s.GiftList, 0).Label.text);
        Assert.Equal("竞技场排名奖励", s.UI.Award_Tex1.text);
        // GiftType follows the selected row, kind 2 at first.
        Assert.Equal(2, s.UI.GiftType);
        // Selecting the VIP row swaps the description, moves the highlight off the first row and
        // hides the first item cell.
        Row(s.GiftList, 1).gameObject.SendMessage("OnClick");
        Assert.Equal("VIP每日奖励", s.UI.Award_Tex1.text);
        Assert.False(Row(s.GiftList, 0).FaGuang.gameObject.activeSelf);
        Assert.False(s.UI.Itemplu[0].gameObject.activeSelf);
        // Drawing asks for the selected kind, 4.
        s.DrawBt.SendMessage("OnClick");

        // The type 4 reply with 800 gold shows in the box and leaves one gift row, since only kind
        // 2 stays claimable.
        S2CStructDrawDailyReward reply = Daily(4, 2);
        reply.rewards.Add(Reward(2, 800));
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, reply);
        Assert.Equal("VIP礼包, 获得: 金币*[cc8c14]800[-]", Box(s.City).m_labelAwardContent.text);
        Assert.Equal(1, s.GiftList.transform.childCount);
        // -1 from start-up and 4 from the draw button; the 0 and -1 come after the reply.
        List<Server.Request> sent = Sent(4);
        Assert.Equal(new[] { -1, 4, 0, -1 }, sent.ConvertAll(r => Body<StructInt>(r).value));

        // At level 5 the level gift, kind 1, lists 500 gold in Award_Tex3, followed by ", ".
        Game.ClientRoleInfo.role_level = 5;
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(-1, 1));
        Assert.Equal("金币*[cc8c14]500[-], ", s.UI.Award_Tex3.text);
    }

    [Fact] // activity-10
    public void RedeemCodeMustHaveEightCharactersAndShowsWhatItGave()
    {
        Connect();
        AutoMessageBoxPrefab();
        TextTipPrefab();
        BulletinScene s = Bulletin();
        EngineHost.Step();
        List<string> prompts = new List<string>();
        // Collects the texts of centre prompts, where the entry's errors appear.
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, c) => prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;

        // Empty and three-character codes each raise one prompt; only the eight-character code
        // reaches the server.
        s.UI.Label_Entry.text = "";
        s.Entry.SendMessage("OnClick");
        s.UI.Label_Entry.text = "ABC";
        s.Entry.SendMessage("OnClick");
        s.UI.Label_Entry.text = "ABCD1234";
        s.Entry.SendMessage("OnClick");
        S2CUseSerial got = new S2CUseSerial();
        got.rewards.Add(Reward(2, 1000));
        Push(S2C_ActionEnumEnum.S2C_SERIAL_NO_RESP, got);

        // Detached before the assertions so the handler is gone even if one of them fails.
        Game.Instance.DisplayPromptCenterEvt -= onPrompt;
        Assert.Equal(new[] { "请输入兑换码", "兑换码为8位" }, prompts);
        // The first request is the daily-award request from start-up; the second carries the code
        // as a string.
        List<Server.Request> sent = Sent(2);
        Assert.Equal(C2S_ActionEnumEnum.C2S_SERIAL_NO_REQ, sent[1].MsgId);
        Assert.Equal("ABCD1234", Body<StructString>(sent[1]).value);
        // The serial reply shows under the box title 激活码, tips 领取成功 on the entry, and clears the
        // entry to a single space.
        Assert.Equal("激活码", Box(s.City).m_labelTitle.text);
        Assert.Equal("兑换成功, 获得金币*[cc8c14]1000[-]", Box(s.City).m_labelAwardContent.text);
        Assert.Equal("领取成功", s.Entry.GetComponentInChildren<TextTip>().GetComponent<UILabel>().text);
        Assert.Equal(" ", s.UI.Label_Entry.text);
    }

    [Fact] // activity-11
    public void TabsShowOnePanelAndMoveTheOthersAside()
    {
        GameObject gifts = new GameObject("Gifts"), acts = new GameObject("Acts"), affiche = new GameObject("Affiche");
        GB_SwitchLabels[] tabs = new GB_SwitchLabels[3];
        string[] names = { "GBGifts", "GBActivity", "GBAffiche" };
        for (int i = 0; i < 3; i++)
        {
            string n = names[i];
            // Each tab's object is named after the panel it opens and is given all three panels.
            tabs[i] = Add<GB_SwitchLabels>(new GameObject(n), t => { t.GBGifts = gifts; t.GBActivity = acts; t.GBAffiche = affiche; t.name = n; });
        }

        // The chosen panel becomes active at (0, 0, -15); gifts move to x 1480 when activities are
        // chosen, and activities to x -1480 when notices are chosen, each inactive.
        tabs[1].gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { false, true, false }, new[] { gifts.activeSelf, acts.activeSelf, affiche.activeSelf });
        Assert.Equal(new Vector3(1480, 0, -15), gifts.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, -15), acts.transform.localPosition);
        tabs[2].gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { false, false, true }, new[] { gifts.activeSelf, acts.activeSelf, affiche.activeSelf });
        Assert.Equal(new Vector3(-1480, 0, -15), acts.transform.localPosition);
        tabs[0].gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { true, false, false }, new[] { gifts.activeSelf, acts.activeSelf, affiche.activeSelf });
    }

    [Fact] // activity-12
    public void BulletinGlowIsOnWhileAGiftOrAnActivityRewardIsClaimable()
    {
        Connect();
        GameObject glow = new GameObject("Glow");
        Add<GBEffect>(new GameObject("BulletinBtn"), e => e.Gbeffect = glow);
        Assert.False(glow.activeSelf);
        // On its first step GBEffect asks for daily awards with 0.
        EngineHost.Step();
        Assert.Equal(0, Body<StructInt>(Assert.Single(Sent(1))).value);

        // The glow follows the daily reply: on while a gift kind is listed and off for an empty
        // list, but on again with an empty list once the seven-day activity has a claimable
        // reward.
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(0, 3));
        Assert.True(glow.activeSelf);
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(0));
        Assert.False(glow.activeSelf);
        SevenDayActivity();
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(0));
        Assert.True(glow.activeSelf);
    }

    [Fact] // activity-12, gamehub-18: a reward newly claimable, the mail list
    public void NewActivityRewardLightsTheBulletinAndTheMailListFillsTheMailbox()
    {
        GameObject glow = new GameObject("Glow");
        Add<GBEffect>(new GameObject("BulletinBtn"), e => e.Gbeffect = glow);
        EngineHost.Step();
        // A new claimable reward for activity 8 lights the glow, and an empty daily reply
        // afterwards leaves it on.
        StructActivityRewards state = new StructActivityRewards { activityId = 8 };
        state.rewards.Add(new StructActivityReward { rewardId = 1, rewardState = 1 });
        S2CNewActivityReward fresh = new S2CNewActivityReward();
        fresh.activityRewards.Add(state);
        Push(S2C_ActionEnumEnum.S2C_NEW_SYS_ACTIVITY_REWARD, fresh);
        Assert.True(glow.activeSelf);
        Push(S2C_ActionEnumEnum.S2C_GET_DAILY_REWARD_RESP, Daily(0));
        Assert.True(glow.activeSelf);

        S2CMailList list = new S2CMailList();
        // The list repeats mail 1; the mailbox keeps it once, and the single mail 3 goes in front.
        list.mails.AddRange(new[] { new StructMail { mailId = 1 }, new StructMail { mailId = 2 }, new StructMail { mailId = 1 } });
        Push(S2C_ActionEnumEnum.S2C_BUG_LIST, list);
        Push(S2C_ActionEnumEnum.S2C_BUG_SINGLE, new StructMail { mailId = 3 });
        Assert.Equal(new[] { 3, 1, 2 }, Game.InforMgr.InforListzs.ConvertAll(m => m.mailId));
    }
    #endregion

    #region 砸金蛋
    /// <summary>
    /// Handles to the golden-egg panel: root, explanation, smash animation, prize grid, manager and
    /// the three eggs.
    /// </summary>
    class EggScene
    {
        public GameObject Root, Explain, Anim, Grid;
        public EggUIManager UI;
        public EggButton[] Eggs = new EggButton[3];
    }

    static GameObject ItemCell(string name)
    {
        GameObject cell = new GameObject(name);
        cell.AddComponent<ItemInfoEx_bw>();
        Child(cell, "Icon").AddComponent<ItemImageInfoData_bw>();
        Label(cell, "Count");
        return cell;
    }

    /// <summary>
    /// Registers the prize, next-multiplier and multiplier prefabs at their PrefabN/UI/GoldEgg
    /// paths, then builds three eggs 100 apart with _index 1 to 3 and three money labels with
    /// m_UpperLimitToCut 100000.
    /// </summary>
    static EggScene Eggs()
    {
        EggScene s = new EggScene();
        EngineHost.RegisterPrefab("PrefabN/UI/GoldEgg/eggEncourageItem", () => ItemCell("EggItem"));
        EngineHost.RegisterPrefab("PrefabN/UI/GoldEgg/eggNextEncourageNum", () =>
        {
            GameObject n = new GameObject("Next");
            Child(n, "item2").AddComponent<UISprite>();
            return n;
        });
        EngineHost.RegisterPrefab("PrefabN/UI/GoldEgg/eggX3Prefab", () =>
        {
            GameObject x = new GameObject("Multi");
            Child(x, "Num").AddComponent<UISprite>();
            return x;
        });
        GameObject cell = EngineHost.RegisterPrefab("test/PrizeItem", () =>
        {
            GameObject c = ItemCell("Prize");
            c.AddComponent<UIDragObject>();
            return c;
        });
        s.Root = new GameObject("GoldEgg");
        GameObject eggs = Child(s.Root, "Eggs");
        GameObject fx = Child(s.Root, "Effect");
        s.Anim = Child(fx, "Anim");
        s.Anim.AddComponent<UISpriteAnimation>();
        s.Anim.SetActive(false);
        s.Explain = Child(s.Root, "Explain");
        s.Grid = Child(s.Root, "Grid");
        s.Grid.AddComponent<UIGrid>();
        Gold[] money = new Gold[3];
        for (int i = 0; i < 3; i++)
        {
            UILabel l = Label(s.Root, "Money" + i);
            money[i] = Add<Gold>(l.gameObject, g => { g.Lbl_Gold = l; g.m_UpperLimitToCut = 100000; });
        }
        s.UI = Add<EggUIManager>(s.Root, m =>
        {
            m._allKickTxt = Label(s.Root, "AllKick");
            m._title = Label(s.Root, "Title");
            m._explainTitle = Label(s.Explain, "ExplainTitle");
            m._explainInfo = Label(s.Explain, "ExplainInfo");
            m._explainCloseTxt = Label(s.Explain, "Close");
            m._dymond = money[0]; m._ticket = money[1]; m._Gold = money[2];
            m._EncourageGrid = s.Grid;
            m._eggEncourageItem = cell;
            m._ExplainUI = s.Explain;
            m.m_Effect = fx;
            m._animation = s.Anim;
            m._EggArray = s.Eggs;
        });
        for (int i = 0; i < 3; i++)
        {
            GameObject egg = Child(eggs, "Egg" + (i + 1));
            egg.transform.localPosition = new Vector3(100 * i, 0, 0);
            int index = i + 1;
            s.Eggs[i] = Add<EggButton>(egg, b =>
            {
                b._FullImg = Child(egg, "Full"); b._BrokenImg = Child(egg, "Broken"); b._index = index; b._main = s.UI; b.m_Effect = fx;
            });
        }
        return s;
    }

    [Fact] // activity-19
    public void EggPanelShowsMoneySmashedEggsPrizesAndTheNextMultiplier()
    {
        // Money of 30, 12 and 9000 and an egg refresh count of 3 for the day; position 1 in the
        // smash list is the second egg.
        Game.ClientRoleInfo.crystal = 30;
        Game.ClientRoleInfo.ticket = 12;
        Game.ClientRoleInfo.gold = 9000;
        Game.Instance._DayCountInfoList = new List<StructDayCount> { new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_EggRefreshCount, count = 3 } };
        Game.Instance.EggMgr.Init();
        Game.Instance.EggMgr.AddEggSmashList(1);
        EggScene s = Eggs();
        EngineHost.Step();

        Assert.Equal(new[] { "30", "12", "9000" }, new[] { s.UI._dymond.Lbl_Gold.text, s.UI._ticket.Lbl_Gold.text, s.UI._Gold.Lbl_Gold.text });
        Assert.Equal("一键砸蛋", s.UI._allKickTxt.text);
        // The second egg shows broken and counts as smashed, while the first is whole.
        Assert.False(s.Eggs[1]._FullImg.activeSelf);
        Assert.True(s.Eggs[1]._BrokenImg.activeSelf);
        Assert.True(s.Eggs[1]._bSmashed);
        Assert.False(s.Eggs[0]._bSmashed);
        // The prize grid names its cells item000 and item001, and the second holds item 30012; the
        // next multiplier reads cheng3.
        Assert.Equal(new[] { "item000", "item001" }, new[] { s.Grid.transform.GetChild(0).name, s.Grid.transform.GetChild(1).name });
        Assert.Equal(30012, s.Grid.transform.GetChild(1).GetComponent<ItemInfoEx_bw>().GetItemProtoInfo_bw().GetExlRowField(ExlField_Item.ItemID));
        UISprite next = Array.Find(s.Root.GetComponentsInChildren<UISprite>(), x => x.gameObject.name == "item2");
        Assert.Equal("cheng3", next.spriteName);
        Assert.False(s.Explain.activeSelf);
        s.UI.ShowExplainUI();
        Assert.True(s.Explain.activeSelf);
        s.UI.CloseExplainUI();
        Assert.False(s.Explain.activeSelf);
    }

    [Fact] // activity-20
    public void SmashingAsksForOneEggOrAllLeftAndResetsWhenAllAreBroken()
    {
        Connect();
        Game.Instance.EggMgr.Init();
        // The first egg, position 0, is already smashed.
        Game.Instance.EggMgr.AddEggSmashList(0);
        EggScene s = Eggs();
        EngineHost.Step();

        // Three requests result in all: a knock for index 3, a knock for the still-whole indexes 2
        // and 3, and, once all eggs are set smashed, a refresh; the click on the second egg comes
        // while the manager waits for the server.
        s.Eggs[2].gameObject.SendMessage("OnClick");
        s.Eggs[1].gameObject.SendMessage("OnClick");
        Assert.True(s.UI._bInWaitDataFromServer);
        s.UI.SmashAllEggImi();
        foreach (EggButton egg in s.Eggs)
        {
            egg.SetSmashed(true, false);
        }
        s.UI.SmashAllEggImi();

        List<Server.Request> sent = Sent(3);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_KNOCK_EGG_REQ, C2S_ActionEnumEnum.C2S_KNOCK_EGG_REQ, C2S_ActionEnumEnum.C2S_REFRESH_EGG_REQ }, sent.ConvertAll(r => r.MsgId));
        Assert.Equal(new long[] { 3 }, Body<StructLongs>(sent[0]).values);
        Assert.Equal(new long[] { 2, 3 }, Body<StructLongs>(sent[1]).values);
    }

    [Fact] // activity-21
    public void EggResultPutsThePrizeOnTheEggAndRefreshRestoresTheEggs()
    {
        AutoMessageBoxPrefab();
        Game.Instance.EggMgr.Init();
        EggScene s = Eggs();
        EngineHost.Step();
        // One prize on egg index 1, the first egg, with times 2, and a next multiple of 3.
        S2CStructKnockEggResp got = new S2CStructKnockEggResp { multiple = 3 };
        got.item_counts.Add(new StructEggItemCount { index = 1, item_id = 30011, count = 1, times = 2 });

        // The animation starts at once; the prize is checked after 20 frames.
        Push(S2C_ActionEnumEnum.S2C_KNOCK_EGG_RESP, got);
        Assert.True(s.Anim.activeSelf);
        EngineHost.Run(20);

        // Index 1 is stored as position 0 in the smash list, and the box shows the prize as 5000
        // gold.
        Assert.True(s.Eggs[0]._bSmashed);
        Assert.False(s.Eggs[0]._FullImg.activeSelf);
        Assert.Equal(new List<int> { 0 }, Game.Instance.EggMgr._eggSmashedList);
        Assert.Equal("砸蛋获得: 金币[ffd205]5000[-]", Box(s.Root).m_labelAwardContent.text);
        UISprite[] sprites = s.Root.GetComponentsInChildren<UISprite>();
        // The egg gets a multiplier sprite cheng2 from times 2 and the next multiplier reads
        // cheng3 from multiple 3; waiting is over.
        Assert.Contains(sprites, x => x.gameObject.name == "Num" && x.spriteName == "cheng2");
        Assert.Contains(sprites, x => x.gameObject.name == "item2" && x.spriteName == "cheng3");
        Assert.False(s.UI._bInWaitDataFromServer);

        // The refresh reply empties the smash list, restores the eggs and removes their multiplier
        // sprites.
        Push(S2C_ActionEnumEnum.S2C_REFRESH_EGG_RESP, new StructInt());
        EngineHost.Step();
        Assert.Empty(Game.Instance.EggMgr._eggSmashedList);
        Assert.True(s.Eggs[0]._FullImg.activeSelf);
        Assert.False(s.Eggs[0]._bSmashed);
        Assert.DoesNotContain(s.Root.GetComponentsInChildren<UISprite>(), x => x.gameObject.name == "Num");
    }
    #endregion

    #region 神灯
    class LampScene
    {
        public UILampMain UI;
        public UILampExp Exp;
        public GameObject Fx;
    }

    static GameObject LabelButton(GameObject parent, string name)
    {
        GameObject b = Child(parent, name);
        b.AddComponent<UIImageButton>();
        Label(b, "Label");
        return b;
    }

    /// <summary>
    /// Builds the lamp panel: an experience slider with three point labels, an effect object with a
    /// sprite animation, and the buttons and labels UILampMain fills.
    /// </summary>
    static LampScene Lamp()
    {
        LampScene s = new LampScene();
        GameObject root = new GameObject("Lamp");
        GameObject expGo = Child(root, "Exp");
        s.Exp = Add<UILampExp>(expGo, e =>
        {
            e.m_ExpSlider = Child(expGo, "Slider").AddComponent<UISlider>();
            e.m_expPoint0 = Label(expGo, "P0"); e.m_expPoint1 = Label(expGo, "P1"); e.m_expPoint2 = Label(expGo, "P2");
        });
        s.Fx = Child(root, "Fx");
        Child(s.Fx, "Anim").AddComponent<UISpriteAnimation>();
        s.UI = Add<UILampMain>(root, m =>
        {
            m.m_AchieveBtn = LabelButton(root, "Achieve"); m.m_VowBtn = LabelButton(root, "Vow"); m.m_callFriend = LabelButton(root, "Call");
            m.m_gold = Label(root, "Gold"); m.m_getGoldTxt = Label(root, "GetGold"); m.m_infoTxt = Label(root, "Info"); m.m_title = Label(root, "Title");
            m.m_lampExp = s.Exp; m.m_timeData = Label(root, "Time"); m.m_cdTxt = Label(root, "CD"); m.m_Effect = s.Fx;
        });
        return s;
    }

    [Fact] // activity-22
    public void LampPanelAsksForItsDataAndShowsItsTexts()
    {
        // Connect first so the info request sent on the first step is seen.
        Connect();
        LampScene s = Lamp();
        EngineHost.Step();

        Assert.Equal(C2S_ActionEnumEnum.C2S_GODLAMP_INFO_REQ, Assert.Single(Sent(1)).MsgId);
        Assert.Equal("神灯", s.UI.m_title.text);
        Assert.Equal("向神灯许愿可获得奖励", s.UI.m_infoTxt.text);
        Assert.Equal("许愿", s.UI.m_VowBtn.GetComponentInChildren<UILabel>().text);
        Assert.Equal("召唤好友", s.UI.m_callFriend.GetComponentInChildren<UILabel>().text);
        // Until data arrives both buttons are disabled, gold reads 0, and the effect and the
        // cooldown text are hidden.
        Assert.False(s.UI.m_VowBtn.GetComponent<UIImageButton>().enable);
        Assert.False(s.UI.m_AchieveBtn.GetComponent<UIImageButton>().enable);
        Assert.Equal("0", s.UI.m_gold.text);
        Assert.False(s.Fx.activeSelf);
        Assert.False(s.UI.m_cdTxt.gameObject.activeSelf);
    }

    [Fact] // activity-23
    public void LampExpMoneyAndCallCooldownRefreshThePanel()
    {
        LampScene s = Lamp();
        EngineHost.Step();

        // The data string is the experience, then point:state pairs: with 35 experience the slider
        // stands at 35/60, point 10 (state 1) shows 已领取, point 30 (state 0 but reached) 可领取, and
        // the unreached 60 its number.
        Push(S2C_ActionEnumEnum.S2C_GODLAMP_INFO_RESP, new S2CStructGodLampInfo { data = "35;10:1,30:0,60:0", money = 1200 });
        Assert.Equal(35f / 60f, s.Exp.m_ExpSlider.sliderValue, 4);
        Assert.True(s.UI.m_VowBtn.GetComponent<UIImageButton>().enable);
        Assert.Equal(new[] { "已领取", "可领取", "60" }, new[] { s.Exp.m_expPoint0.text, s.Exp.m_expPoint1.text, s.Exp.m_expPoint2.text });
        // Gold 1200 shows and the collect button turns on.
        Assert.Equal("1200", s.UI.m_gold.text);
        Assert.True(s.UI.m_AchieveBtn.GetComponent<UIImageButton>().enable);

        // A 3590-second cooldown swaps the call button for the cooldown text, which reads 01:00:00
        // after a step; 0 swaps them back.
        Push(S2C_ActionEnumEnum.S2C_GODLAMP_CALL_FRIENDS_CD_RESP, new StructInt { value = 3590 });
        Assert.False(s.UI.m_callFriend.activeSelf);
        Assert.True(s.UI.m_cdTxt.gameObject.activeSelf);
        EngineHost.Step();
        Assert.Equal("01:00:00", s.UI.m_timeData.text);
        Push(S2C_ActionEnumEnum.S2C_GODLAMP_CALL_FRIENDS_CD_RESP, new StructInt { value = 0 });
        EngineHost.Step();
        Assert.True(s.UI.m_callFriend.activeSelf);
        Assert.False(s.UI.m_cdTxt.gameObject.activeSelf);

        // With every point taken the vow button turns off and the slider is full.
        Push(S2C_ActionEnumEnum.S2C_GODLAMP_INFO_RESP, new S2CStructGodLampInfo { data = "60;10:1,30:1,60:1" });
        Assert.False(s.UI.m_VowBtn.GetComponent<UIImageButton>().enable);
        Assert.Equal(1f, s.Exp.m_ExpSlider.sliderValue);
    }

    [Fact] // activity-24
    public void LampButtonsSendTheirRequests()
    {
        Connect();
        AutoMessageBoxPrefab();
        // The vow's reward box appears below this MainUIPanel object, where Box looks for it.
        GameObject main = new GameObject("MainUIPanel");
        LampScene s = Lamp();
        EngineHost.Step();
        Push(S2C_ActionEnumEnum.S2C_GODLAMP_INFO_RESP, new S2CStructGodLampInfo { data = "0;10:0,30:0,60:0", money = 500 });

        // After collecting, gold reads 0; the vow reply of 100 experience lights the effect and
        // fills the box; calling friends sends a long 0.
        s.UI.sendAchieve();
        s.UI.sendVow();
        S2CStructGodLampRewards vow = new S2CStructGodLampRewards();
        vow.rewards.Add(Reward(1, 100));
        Push(S2C_ActionEnumEnum.S2C_GODLAMP_VOW_RESP, vow);
        s.UI.sendCallFriend();

        Assert.Equal("0", s.UI.m_gold.text);
        Assert.True(s.Fx.activeSelf);
        // The info request from start-up comes first, then one request per button in the order
        // pressed.
        List<Server.Request> sent = Sent(4);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_GODLAMP_INFO_REQ, C2S_ActionEnumEnum.C2S_GODLAMP_GET_MONEY_REQ, C2S_ActionEnumEnum.C2S_GODLAMP_VOW_REQ, C2S_ActionEnumEnum.C2S_GODLAMP_CALL_FRIENDS_REQ },
            sent.ConvertAll(r => r.MsgId));
        Assert.Equal(0, Body<StructLong>(sent[3]).value);
        Assert.Equal("获得奖励： [aaaa00]经验[-]x100\n", Box(main).m_labelAwardContent.text);
    }
    #endregion

    #region 排行榜
    /// <summary>
    /// Builds the ranking panel: three type tabs, three info buttons with text, three column
    /// labels, the own-rank label, a grid fed from the ChartsInfo prefab and a selection menu.
    /// </summary>
    static ChartsUIMgr_bw Charts()
    {
        GameObject root = new GameObject("Charts");
        GameObject row = EngineHost.RegisterPrefab("test/ChartsInfo", () =>
        {
            GameObject r = new GameObject("ChartsInfo");
            r.AddComponent<UIDragObject>();
            ChartsInfo_bw c = r.AddComponent<ChartsInfo_bw>();
            c._RankIcon = Child(r, "Icon").AddComponent<UISprite>();
            c._RankLbl = Label(r, "Rank");
            c._NameLbl = Label(r, "Name");
            c._LevelLbl = Label(r, "Level");
            c._CareerLbl = Label(r, "Career");
            c._Selected = Child(r, "Selected").AddComponent<UISprite>();
            return r;
        });
        GameObject tabs = Child(root, "Tabs");
        GameObject infos = Child(root, "Infos");
        return Add<ChartsUIMgr_bw>(root, m =>
        {
            m._TabBtn1 = Child(tabs, "Tab1").AddComponent<UIRadioButton>();
            m._TabBtn2 = Child(tabs, "Tab2").AddComponent<UIRadioButton>();
            m._TabBtn3 = Child(tabs, "Tab3").AddComponent<UIRadioButton>();
            m._InfoBtnList = new UIRadioButton[3];
            m._BtnTextList = new UIButtonText[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject b = Child(infos, "Info" + i);
                m._InfoBtnList[i] = b.AddComponent<UIRadioButton>();
                m._BtnTextList[i] = b.AddComponent<UIButtonText>();
                Label(b, "Text");
            }
            m._LabelTextList = new[] { Label(root, "Col0"), Label(root, "Col1"), Label(root, "Col2") };
            m._RoleRankInfo = Label(root, "MyRank");
            m._GridObj = Child(root, "Grid");
            m._GridObj.AddComponent<UIGrid>();
            m._InfoPrefab = row;
            m._objSelectMenu = Child(root, "Menu");
            m._objSelectMenu.AddComponent<ChartsSmallMenu>();
            m._objMsgContainer = Child(root, "Msg");
        });
    }

    static StructRankingInfo Rank(int ranking, long roleId, string name, int profession, int data)
    {
        return new StructRankingInfo { ranking = ranking, roleId = roleId, roleName = name, profession = profession, rankData = data };
    }

    // a ranking type from the server: its tabs with columns and infos (the first info is the player's own rank)
    static void Rankings(int type, string date, params StructRankingTab[] tabs)
    {
        S2CRankingList list = new S2CRankingList { type = type, date = date };
        list.tabs.AddRange(tabs);
        Push(S2C_ActionEnumEnum.S2C_RANKING, list);
    }

    /// <summary>
    /// Every tab gets the two columns 排名 and 名字, so the third column label stays blank.
    /// </summary>
    static StructRankingTab Tab(string name, params StructRankingInfo[] infos)
    {
        StructRankingTab tab = new StructRankingTab { name = name };
        tab.columns.AddRange(new[] { "排名", "名字" });
        tab.infos.AddRange(infos);
        return tab;
    }

    /// <summary>
    /// The date a ranking list carries to count as today's, in the server's China time.
    /// </summary>
    static string Today()
    {
        return Game.Instance.CInfo.ServerTime.GetServerChinaTime().ToString("yyyy-MM-dd");
    }

    [Fact] // activity-13
    public void RankingTabAsksForItsListUntilTodaysListCameThenShowsItsPages()
    {
        Connect();
        ChartsUIMgr_bw charts = Charts();
        EngineHost.Step();
        // Only the first type tab is shown at the start.
        Assert.False(charts._TabBtn2.gameObject.activeSelf || charts._TabBtn3.gameObject.activeSelf);

        // Clicking tab 1 asks for list type 1; a list with an old date makes it ask again.
        charts._TabBtn1.SendMessage("OnClick");
        Rankings(1, "2000-01-01", Tab("等级榜"));
        Assert.Equal(new[] { 1, 1 }, Sent(2).ConvertAll(r => Body<StructInt>(r).value));
        Assert.All(_Server.Received(), r => Assert.Equal(C2S_ActionEnumEnum.C2S_RANKING_REQ, r.MsgId));

        // Today's list asks for nothing more, two requests in all; its two tabs name the first two
        // info buttons, the first checked and the third blank and hidden.
        Rankings(1, Today(), Tab("等级榜"), Tab("战力榜"));
        Assert.Equal(new[] { "等级榜", "战力榜", "" }, Array.ConvertAll(charts._BtnTextList, b => b.GetComponentsInChildren<UILabel>(true)[0].text));
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(charts._InfoBtnList, b => b.gameObject.activeSelf));
        Assert.True(charts._InfoBtnList[0].check);
        Assert.Equal(2, _Server.Received().Count);
    }

    [Fact] // activity-14
    public void RankingPageShowsColumnsOwnRankAndTwentyRows()
    {
        Charts();
        EngineHost.Step();
        // Tab 1's first info is the player's rank 7; the other two fill the grid in order, padded
        // with empty rows to 20.
        Rankings(1, Today(), Tab("等级榜", Rank(7, 5, "Me", 1, 30), Rank(1, 11, "Bo", 0, 50), Rank(6, 12, "Cy", 2, 40)), Tab("战力榜", Rank(0, 5, "Me", 1, 30)));
        ChartsUIMgr_bw charts = (ChartsUIMgr_bw)UnityEngine.Object.FindObjectOfType(typeof(ChartsUIMgr_bw));

        Assert.Equal(new[] { "排名", "名字", "" }, Array.ConvertAll(charts._LabelTextList, l => l.text));
        Assert.Equal("[b48215]排名[-] 7", charts._RoleRankInfo.text);
        ChartsInfo_bw[] rows = charts._GridObj.GetComponentsInChildren<ChartsInfo_bw>(true);
        Assert.Equal(20, rows.Length);
        // Rank 1 gets the crown sprite huangguan_2, an orange name and 战士 for profession 0; rank 6
        // gets huangguan_5 and 法师 for profession 2; empty rows hide the icon and show no text.
        Assert.Equal("huangguan_2/1/Bo/50/战士", rows[0]._RankIcon.spriteName + "/" + rows[0]._RankLbl.text + "/" + rows[0]._NameLbl.text + "/" + rows[0]._LevelLbl.text + "/" + rows[0]._CareerLbl.text);
        Assert.Equal(new Color(1f, 103f / 255, 12f / 255), rows[0]._NameLbl.color);
        Assert.Equal("huangguan_5/法师", rows[1]._RankIcon.spriteName + "/" + rows[1]._CareerLbl.text);
        Assert.False(rows[2]._RankIcon.gameObject.activeSelf);
        Assert.Equal("", rows[2]._NameLbl.text + rows[2]._RankLbl.text);

        // Tab 2's own rank 0 reads 排名不变, and the grid still has 20 children.
        charts._InfoBtnList[1].SendMessage("OnClick");
        Assert.Equal("排名不变", charts._RoleRankInfo.text);
        Assert.Equal(20, charts._GridObj.transform.childCount);
    }

    [Fact] // activity-15
    public void RankingRowSelectsItselfOpensTheMenuAndTheServersEquipmentOpensThePanel()
    {
        ChartsUIMgr_bw charts = Charts();
        GameObject equip = Child(charts.gameObject, "OtherRoleEquip");
        // The equipment panel with no item slots and a font on its name label.
        FriendEquipMgr_bw panel = Add<FriendEquipMgr_bw>(equip, f =>
        {
            f._ItemList = new ItemInfoEx_bw[0];
            f._RoleAvatar = Child(equip, "Avatar").AddComponent<RoleAvatar_bw>();
            f._LevelLabel = Label(equip, "Level");
            f._NameLabel = Label(equip, "Name");
            f._NameLabel.font = new GameObject("Font").AddComponent<UIFont>();
            f._LifeLabel = Label(equip, "Life");
            f._StrLabel = Label(equip, "Str");
            f._IntLabel = Label(equip, "Int");
            f._StuntLabel = Label(equip, "Stunt");
        });
        charts._objOtherRoleEquip = equip;
        EngineHost.Step();
        // Panel and menu start hidden.
        Assert.False(equip.activeSelf || charts._objSelectMenu.activeSelf);
        Rankings(1, Today(), Tab("等级榜", Rank(7, 5, "Me", 1, 30), Rank(1, 11, "Bo", 0, 50), Rank(2, 12, "Cy", 2, 40)));
        ChartsInfo_bw[] rows = charts._GridObj.GetComponentsInChildren<ChartsInfo_bw>(true);

        // Clicking a row selects it and deselects the one before; the click on row 5, an empty
        // padding row, leaves the menu 75 above row 1.
        rows[0].SendMessage("OnClick");
        rows[1].SendMessage("OnClick");
        rows[5].SendMessage("OnClick");
        Assert.Equal(new[] { false, true }, new[] { rows[0]._Selected.enabled, rows[1]._Selected.enabled });
        Assert.True(charts._objSelectMenu.activeSelf);
        Assert.Equal(rows[1].transform.localPosition.y + 75, charts._objSelectMenu.transform.localPosition.y);

        // The server's equipment reply for role 12 opens the panel with that role's name and
        // profession.
        Push(S2C_ActionEnumEnum.S2C_FRIEND_EQUIP_LIST_RESP, new S2CStructFriendEquipInfo { roleId = 12, roleName = "Cy", profession = 2, level = 40 });
        Assert.True(equip.activeSelf);
        Assert.Equal("Cy", panel._NameLabel.text);
        Assert.Equal(2, panel._RoleAvatar.Profession);
    }
    #endregion

    #region 摇钱树
    /// <summary>
    /// Four Gold labels, an unchecked box reporting to the tree's object, and the labels and
    /// buttons GoldenAppleTree fills.
    /// </summary>
    static GoldenAppleTree AppleTree()
    {
        GameObject root = new GameObject("GoldenAppleTree");
        Gold[] gold = new Gold[4];
        for (int i = 0; i < 4; i++)
        {
            UILabel l = Label(root, "Gold" + i);
            gold[i] = Add<Gold>(l.gameObject, g => g.Lbl_Gold = l);
        }
        GameObject cb = Child(root, "CheckBox");
        return Add<GoldenAppleTree>(root, t =>
        {
            t.m_DymondToMoney = gold[0]; t.m_Money = gold[1]; t.m_MoneyToStone = gold[2]; t.m_Stone = gold[3];
            t.m_D2MNum = Label(root, "D2MNum");
            t.m_M2SNum = Label(root, "M2SNum");
            t.m_CB = Add<UICheckbox>(cb, c => { c.checkSprite = Child(cb, "Check").AddComponent<UISprite>(); c.startsChecked = false; c.eventReceiver = root; });
            t.m_Title = Label(root, "Title");
            t.m_WantShake = Label(root, "WantShake");
            t.m_Info = Child(root, "Info");
            t.m_VIPTishi = Label(root, "VipTip");
            t.m_EarnTiShi = Child(root, "Earn");
            t.m_Baoji = Child(root, "Baoji");
            t.m_Effect = Child(root, "Effect");
            t.m_Effect.AddComponent<UISprite>();
            t.m_Effect.AddComponent<UISpriteAnimation>();
            t.m_GetMoney = Child(root, "GetMoney").AddComponent<UIButtonText>();
            t.m_GetStone = Child(root, "GetStone").AddComponent<UIButtonText>();
            Label(t.m_GetMoney.gameObject, "Text");
            Label(t.m_GetStone.gameObject, "Text");
            t.m_LeftNeed = Label(root, "LeftNeed"); t.m_LeftGet = Label(root, "LeftGet");
            t.m_RightNeed = Label(root, "RightNeed"); t.m_RightGet = Label(root, "RightGet");
        });
    }

    // level 10 (Apple row: 500 gold, 30 feats a use), VIP 5 (ten at once), 20 uses a day: 2 gold and 5 feat uses made
    static void AppleDay()
    {
        Game.ClientRoleInfo.role_level = 10;
        Push(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vip_level = 5 });
        Game.Instance._DayCountInfoList = new List<StructDayCount> { new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_LianJin, count = 2 } };
        Game.Instance.MaxAppleTreeDayCount = 20;
        Game.Instance.CurAppleTreeExploitDayCount = 5;
    }

    /// <summary>
    /// Joins, in this order, the texts of m_D2MNum, m_DymondToMoney, m_Money, m_M2SNum,
    /// m_MoneyToStone and m_Stone.
    /// </summary>
    static string Costs(GoldenAppleTree t)
    {
        return string.Join("/", t.m_D2MNum.text, t.m_DymondToMoney.Lbl_Gold.text, t.m_Money.Lbl_Gold.text, t.m_M2SNum.text, t.m_MoneyToStone.Lbl_Gold.text, t.m_Stone.Lbl_Gold.text);
    }

    [Fact] // activity-16
    public void AlchemyPanelShowsUsesLeftCostsAndYieldsOnceOrTenTimes()
    {
        AppleDay();
        GoldenAppleTree tree = AppleTree();
        EngineHost.Step();
        Assert.Equal("摇钱树/我要摇钱/摇金币/需要钻石", tree.m_Title.text + "/" + tree.m_WantShake.text + "/" + tree.m_GetMoney.GetComponentInChildren<UILabel>().text + "/" + tree.m_LeftNeed.text);
        Assert.True(tree.m_CB.gameObject.activeSelf && tree.m_Info.activeSelf);
        Assert.False(tree.m_VIPTishi.gameObject.activeSelf);
        // 20 uses less 2 gold uses and 5 feat uses give 18 and 15 left; one use costs 6 for 500
        // gold, or 10 for 30 feats.
        Assert.Equal("18/6/500/15/10/30", Costs(tree));

        // Checking the box shows ten at once: 94 for 5000 gold, 100 for 300 feats, with the uses
        // left unchanged.
        tree.m_CB.SendMessage("OnClick");
        Assert.Equal("18/94/5000/15/100/300", Costs(tree));

        // With all 20 uses spent, clicking again shows the VIP tip in place of the info.
        Game.Instance._DayCountInfoList[0].count = 20;
        Game.Instance.CurAppleTreeExploitDayCount = 20;
        tree.m_CB.SendMessage("OnClick");
        Assert.Equal("VIP可增加摇树次数", tree.m_VIPTishi.text);
        Assert.True(tree.m_VIPTishi.gameObject.activeSelf);
        Assert.False(tree.m_Info.activeSelf);
    }

    [Fact] // activity-17
    public void AlchemyAsksTheServerOnceOrAfterTheTenTimesBox()
    {
        Connect();
        MessageBoxPrefab();
        AppleDay();
        GoldenAppleTree tree = AppleTree();
        EngineHost.Step();

        // One gold and one feat shake go straight to the server with 1; with the box checked the
        // gold shake first asks in a message box, and its OK sends 10.
        tree.SendMessage("OnClickD2M");
        tree.SendMessage("OnClickM2S");
        tree.m_CB.SendMessage("OnClick");
        tree.SendMessage("OnClickD2M");
        UIMessageBoxController box = tree.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("摇了94次，获得金币5000", box.m_LabelMessage.text);
        box.m_OkBtn.SendMessage("OnClick");

        List<Server.Request> sent = Sent(3);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_GOLD_APPLE_MONEY_REQ, C2S_ActionEnumEnum.C2S_GOLD_APPLE_EXPLOIT_REQ, C2S_ActionEnumEnum.C2S_GOLD_APPLE_MONEY_REQ },
            sent.ConvertAll(r => r.MsgId));
        Assert.Equal(new[] { 1, 1, 10 }, sent.ConvertAll(r => Body<StructInt>(r).value));
    }

    [Fact] // activity-18
    public void AlchemyResultRefreshesTipsTheYieldAndRepeatsTheCrit()
    {
        TextTipPrefab();
        AppleDay();
        GoldenAppleTree tree = AppleTree();
        EngineHost.Step();

        // The reply shows 28 uses left, tips +500 gold and, with crit_count 2, shows the crit
        // label and the effect.
        Push(S2C_ActionEnumEnum.S2C_GOLD_APPLE_MONEY_RESP, new S2CStructGoldenApple { max_count = 30, money_use_count = 3, exploit_use_count = 5, money = 500, crit_count = 2 });
        Assert.Equal("28", tree.m_D2MNum.text);
        Assert.Equal("[ffff00]金币[-]  [00ff00]+500[-]", tree.m_EarnTiShi.GetComponentInChildren<UILabel>().text);
        Assert.True(tree.m_Baoji.activeSelf && tree.m_Effect.activeSelf);
        // 14 frames in, the crit label is scaled up; 16 more frames hide it.
        EngineHost.Run(14);
        Assert.True(tree.m_Baoji.transform.localScale.x > 1f);
        EngineHost.Run(16);
        Assert.False(tree.m_Baoji.activeSelf);

        // The feat reply adds its tip as a second label and shows no crit.
        Push(S2C_ActionEnumEnum.S2C_GOLD_APPLE_EXPLOIT_RESP, new S2CStructGoldenApple { max_count = 30, money_use_count = 3, exploit_use_count = 6, exploit = 30 });
        Assert.Equal("[ffff00]功勋[-]  [00ff00]+30[-]", tree.m_EarnTiShi.GetComponentsInChildren<UILabel>()[1].text);
        Assert.False(tree.m_Baoji.activeSelf);
    }

    [Fact] // activity-18
    public void AlchemyHiddenAndShownAgainTipsOnceAResult()
    {
        TextTipPrefab();
        AppleDay();
        GoldenAppleTree tree = AppleTree();
        EngineHost.Step();
        Push(S2C_ActionEnumEnum.S2C_GOLD_APPLE_MONEY_RESP, new S2CStructGoldenApple { max_count = 30, money_use_count = 3, exploit_use_count = 5, money = 500, crit_count = 2 });
        // hidden and shown again, the tree tips the next result once
        tree.gameObject.SetActive(false);
        tree.gameObject.SetActive(true);

        Push(S2C_ActionEnumEnum.S2C_GOLD_APPLE_MONEY_RESP, new S2CStructGoldenApple { max_count = 30, money_use_count = 4, exploit_use_count = 5, money = 700 });
        Assert.Single(tree.m_EarnTiShi.GetComponentsInChildren<UILabel>(), l => l.text.Contains("+700"));
    }
    #endregion

    [Fact] // activity-25
    public void BillboardButtonAppearsWithTextAndThePanelShowsIt()
    {
        GameObject btn = new GameObject("BillBoardBtn");
        // The button starts hidden.
        Add<BillboardDisplay>(new GameObject("MainUI"), d => d.BillBoardBtn = btn);
        Assert.False(btn.activeSelf);
        // With ShowNewBillBoard set, setting text shows the button; the panel shows the text on
        // creation and clears the flag; empty text hides the button again.
        Game.Instance.BillboardMgr.ShowNewBillBoard = true;

        Game.Instance.BillboardMgr.text = "周末双倍";
        Assert.True(btn.activeSelf);
        GameObject panel = new GameObject("Billboard");
        UILabel text = Label(panel, "Text");
        Add<BillboardUI>(panel, u => u._text = text);

        Assert.Equal("周末双倍", text.text);
        Assert.False(Game.Instance.BillboardMgr.ShowNewBillBoard);
        Game.Instance.BillboardMgr.text = "";
        Assert.False(btn.activeSelf);
    }
}
