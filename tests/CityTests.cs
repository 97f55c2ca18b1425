/*
 * Drives the city scene's UI behaviours inside the EngineHost test engine and checks what they
 * show, move, open or hide. The constructor resets the engine and the shared game singletons
 * before each test. Dispose fails the test if the engine recorded any error. Most tests first
 * register prefab factories by resource path. They then build a small hierarchy, either with
 * Main() or by hand, and trigger the code through server pushes, SendMessage or direct calls. Time
 * advances only through EngineHost.Step and EngineHost.Run, so every timed assertion depends on
 * how many of those calls come before it.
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

// city: the main UI's tips, tooltips, bulletin, panels, disconnect and payment boxes; level-up
// effect, experience bar, cross and button bars, generic buttons, city UI and battle HUD visibility.
public class CityTests : IDisposable
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// Each test gets a fresh instance, so this runs before every test and puts the engine, config,
    /// table data, local game data and role info into the same starting state. Later tests would
    /// otherwise see panels, prefs or levels left by earlier ones.
    /// </summary>
    public CityTests()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Root;
        Singleton<GameClientConfig_bw>.Instance.Init();
        ExlDataMgr.Instance.Init();
        Game.Instance.ClearLocalData_bw();
        Game.ClientRoleInfo = new StructRoleInfo();
    }

    public void Dispose()
    {
        // The errors are copied into a new list before Reset, so the assertion checks what was
        // recorded during the test and not whatever Reset leaves behind. The reset still happens
        // if the assertion then throws.
        List<Exception> errors = new List<Exception>(EngineHost.Errors);
        EngineHost.Reset();
        Assert.Empty(errors);
    }

    /// The first scene's Global, whose bundle manager loads the prefabs (its fade never ends here).
    static void GlobalObject()
    {
        // Builds the Global object with a bundle manager and a background sprite, because the
        // prefab loads used by the tests go through it.
        GameObject g = new GameObject("Global");
        g.AddComponent<BundleDownLoadControl>();
        UISprite bg = Child(g, "Bg").AddComponent<UISprite>();
        // A duration this large keeps the tween running through every Run count used in these
        // tests.
        bg.gameObject.AddComponent<TweenColor>().duration = 100000f;
        Add<Global>(g, x => x._BgSprite = bg);
        // One step lets Global's start-up logic run before any UI that loads prefabs is created.
        EngineHost.Step();
    }

    /// What a panel or object of the scene receives.
    class Receiver : MonoBehaviour
    {
        /// <summary>
        /// Records, in arrival order, each message a panel receives, so tests can compare the exact
        /// sequence. The method names must match the message names sent to the object.
        /// </summary>
        public List<string> Got = new List<string>();
        void GameGuangBo(string s) { Got.Add("GameGuangBo " + s); }
        void OnClose() { Got.Add("OnClose"); }
        void ShowData(object o) { Got.Add("ShowData " + o); }
    }

    /// <summary>
    /// Holds handles to the main UI hierarchy so tests can look under the right parent for spawned
    /// boxes and panels.
    /// </summary>
    class MainUI
    {
        public GameObject Root, Tips, Affiches, Disconnects, MainPanel;
        public UICommonCtrl Ctrl;
        public UIMainMgr_bw Mgr;
    }

    /// <summary>
    /// Builds UI Root (2D) with a Camera child carrying Camera and UICamera. Under it sits an
    /// Anchor with UICommonCtrl, and under that the MainUIPanel with UIMainMgr_bw, whose tip,
    /// announcement and disconnect parents are wired to sibling objects under the root.
    /// </summary>
    static MainUI Main()
    {
        // Global must exist before the manager starts, since the manager's prefab loads are
        // expected to go through it.
        GlobalObject();
        MainUI s = new MainUI();
        s.Root = new GameObject("UI Root (2D)");
        GameObject cam = Child(s.Root, "Camera");
        Camera camera = cam.AddComponent<Camera>();
        UICamera uiCamera = cam.AddComponent<UICamera>();
        s.Ctrl = Child(cam, "Anchor").AddComponent<UICommonCtrl>();
        s.MainPanel = Child(s.Ctrl.gameObject, "MainUIPanel");
        s.Tips = Child(s.Root, "Tips");
        s.Affiches = Child(s.Root, "Affiches");
        s.Disconnects = Child(s.Root, "Disconnect");
        s.Mgr = Add<UIMainMgr_bw>(s.MainPanel, m =>
        {
            m._TipBoxParent = s.Tips; m._TipBoxAfficheParent = s.Affiches; m._DisconnectParent = s.Disconnects;
            m._MainCamera = camera; m._UICamera = uiCamera; m._UIRoot = s.Root;
        });
        // The step lets the new manager initialise before the test sends it anything.
        EngineHost.Step();
        return s;
    }

    /// <summary>
    /// Registers a tip box factory for the given path, with a TipsMgr_bw whose label the tests
    /// read.
    /// </summary>
    static void TipPrefab(string path)
    {
        EngineHost.RegisterPrefab(path, () =>
        {
            GameObject box = new GameObject("TipBox");
            TipsMgr_bw t = box.AddComponent<TipsMgr_bw>();
            t._Label = Label(box, "Text");
            return box;
        });
    }

    /// <summary>
    /// Registers a panel factory whose Receiver records the messages sent to the opened panel.
    /// </summary>
    static void PanelPrefab(string path, string name)
    {
        EngineHost.RegisterPrefab(path, () =>
        {
            GameObject p = new GameObject(name);
            p.AddComponent<Receiver>();
            return p;
        });
    }

    [Fact] // city-1
    public void CentreTipsShowForAWhileAndAnnouncementsRollOneAfterAnother()
    {
        TipPrefab(UIMainMgr_bw._StrTipBox);
        TipPrefab(UIMainMgr_bw._StrTipBoxAffiche);
        MainUI s = Main();
        int finished = 0;
        // Counts how many times CenterTipsEndEvt is raised. After both runs below, the test
        // expects two.
        Game.CenterTipsEndDelegate onEnd = () => finished++;
        Game.Instance.CenterTipsEndEvt += onEnd;

        // One system tip goes to the Tips parent. Two announcements go to the Affiches parent,
        // where only the first is expected to show at once.
        Game.ShowSystemText(GCGameText_bw.GC_Text_9416);
        Game.MonitorAfficheDisplayCenter_bw(0, "全服双倍经验", 0);
        Game.MonitorAfficheDisplayCenter_bw(0, "今晚维护", 0);

        TipsMgr_bw tip = s.Tips.GetComponentInChildren<TipsMgr_bw>();
        TipsMgr_bw roll = s.Affiches.GetComponentInChildren<TipsMgr_bw>();
        Assert.Equal("请输入兑换码", tip._Label.text);
        // The tip's label is expected in the first common chat colour.
        Assert.Equal(ChatConfig_bw._commonColor[0], tip._Label.color);
        Assert.Equal("全服双倍经验", roll._Label.text);
        // After 95 units of run time, the tip has closed and the rolling box has moved on to the
        // second announcement while staying active.
        EngineHost.Run(95);
        Assert.False(tip.gameObject.activeSelf);
        Assert.Equal("今晚维护", roll._Label.text);
        Assert.True(roll.gameObject.activeSelf);
        EngineHost.Run(95);
        // The handler is removed before the assertions, so a failure cannot leave it attached to
        // the shared Game instance for later tests.
        Game.Instance.CenterTipsEndEvt -= onEnd;
        Assert.False(roll.gameObject.activeSelf);
        Assert.Equal(2, finished);

        Game.ShowSystemText(GCGameText_bw.GC_Text_9417);
        // The second tip reuses the same, now inactive, box and reactivates it instead of spawning
        // another one.
        Assert.Same(tip, s.Tips.GetComponentInChildren<TipsMgr_bw>());
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal("兑换码为8位", tip._Label.text);
    }

    [Fact] // city-2
    public void ItemAndLoginAwardTooltipsOpenBesideTheirSlotAndCloseWhenTouched()
    {
        // The tooltip prefab carries OnlyDestroyWhenTouchSelf_bw, which is what lets a click on
        // the tooltip remove it below.
        EngineHost.RegisterPrefab(UIMainMgr_bw._StrToolTipsUI, () =>
        {
            GameObject t = new GameObject("InfoTipsPanel_bw");
            t.AddComponent<ToolTipsMgr_bw>();
            t.AddComponent<OnlyDestroyWhenTouchSelf_bw>();
            Label(t, "Text");
            return t;
        });
        MainUI s = Main();
        GameObject bag = Child(s.Root, "Bag");
        ClientItemSeed item = new ClientItemSeed();
        item.InitData_bw(30011);

        // The tooltip is spawned under the bag. With position (10, 20, 0) and offset 50 it is
        // expected at (60, 20, 0), so only x is shifted by the offset.
        Game.MonitorItemTips_bw(bag, item, new Vector3(10, 20, 0), 50f);
        ToolTipsMgr_bw tip = bag.GetComponentInChildren<ToolTipsMgr_bw>();
        Assert.Equal(item.GetItemNameDoColored_bw(), tip._Label.text);
        Assert.Equal(new Vector3(60, 20, 0), tip.transform.localPosition);
        tip.gameObject.SendMessage("OnClick");
        EngineHost.Step();
        // Unity's overloaded equality makes a destroyed component compare equal to null. That is
        // why this uses == instead of Assert.Null, which would test the raw reference.
        Assert.True(tip == null);

        Game.MonitorLoginAwardTips_bw(bag, "连续登录3天", Vector3.zero, -30f);
        // Assert.Single also confirms the destroyed item tooltip is gone. From Vector3.zero, a -30
        // offset puts the new tooltip at x = -30.
        tip = Assert.Single(bag.GetComponentsInChildren<ToolTipsMgr_bw>());
        Assert.Equal("连续登录3天", tip._Label.text);
        Assert.Equal(-30f, tip.transform.localPosition.x);
    }

    [Fact] // city-3
    public void NewVersionOpensTheBulletinOnceAndALaterLoginOpensItsActivityTab()
    {
        PanelPrefab("PrefabN/UI/GameBulletin/GameBulletin", "GameBulletin");
        MainUI s = Main();
        // The stored key is built from the user id followed by CheckVersion. A stored value of 2
        // against a server version of 3 counts as a new version.
        Game.Instance._UserID = 77;
        PlayerPrefs.SetInt("77CheckVersion", 2);
        S2CCheckVersion version = new S2CCheckVersion { version = 3, title = "1.0.3版", text1 = "说明", text2 = "修复若干问题" };

        Push(S2C_ActionEnumEnum.S2C_CHECK_VERSION, version);
        Receiver panel = s.Ctrl.GetComponentInChildren<Receiver>();
        // The bulletin panel opens under the control anchor and receives only text2 through
        // GameGuangBo. The stored version then becomes 3.
        Assert.Equal(new[] { "GameGuangBo 修复若干问题" }, panel.Got);
        Assert.Equal(3, PlayerPrefs.GetInt("77CheckVersion"));
        Assert.True(Game.GbullMgr.CkVersion);
        // Pushing the same version again in the same session must not open a second bulletin.
        Push(S2C_ActionEnumEnum.S2C_CHECK_VERSION, version);
        Assert.Single(s.Ctrl.GetComponentsInChildren<Receiver>());

        // Clearing local data and reusing the user id simulates a later login. The stored version
        // is now equal to the server's, yet a second panel is still expected, CkVersion stays set
        // and ShowNewBillBoard is false.
        Game.Instance.ClearLocalData_bw();
        Game.Instance._UserID = 77;
        Push(S2C_ActionEnumEnum.S2C_CHECK_VERSION, version);
        Assert.Equal(2, s.Ctrl.GetComponentsInChildren<Receiver>().Length);
        Assert.True(Game.GbullMgr.CkVersion);
        Assert.False(Game.Instance.BillboardMgr.ShowNewBillBoard);
    }

    [Fact] // city-4
    public void PromotionBillboardAndPetButtonsOpenTheirPanels()
    {
        PanelPrefab("PrefabN/UI/Promotion/Promotion", "Promotion");
        PanelPrefab("PrefabN/UI/GameCity/Billboard", "Billboard");
        PanelPrefab("PrefabN/UI/Pet/Pet", "Pet");
        MainUI s = Main();

        s.Mgr.OnShowPromotionItemList();
        s.Mgr.OnShowBillBoardUI();
        // The first pet click comes before PanelPrefabPath and modifyList are set.
        s.Mgr.PetBtnOnclick();
        Game.PetanimalMgr.PanelPrefabPath = "PrefabN/UI/Pet/Pet";
        Game.PetanimalMgr.modifyList = new[] { "Pet", "PetEvolutionBtn" };
        s.Mgr.PetBtnOnclick();

        Receiver[] panels = s.Ctrl.GetComponentsInChildren<Receiver>();
        // Four button calls are made but only three panels are expected, one per prefab in call
        // order. Both pet fields are expected to be cleared afterwards.
        Assert.Equal(new[] { "Promotion(Clone)", "Billboard(Clone)", "Pet(Clone)" }, Array.ConvertAll(panels, p => p.gameObject.name));
        Assert.Equal(3, s.Ctrl.PanelCount);
        Assert.Null(Game.PetanimalMgr.PanelPrefabPath);
        Assert.Null(Game.PetanimalMgr.modifyList);
    }

    [Fact] // city-5
    public void LostConnectionShowsTheDisconnectPanel()
    {
        PanelPrefab(UIMainMgr_bw._StrDisconnect, "OnDisconnectUI");
        TipPrefab(UIMainMgr_bw._StrTipBox);
        MainUI s = Main();
        // Game's network client is initialised so there is a socket to connect.
        Game.Instance.InitGame_bw();
        Server server = new Server(new Scenario("{}"));
        // Port 0 lets the operating system choose a free port. The chosen port is what the client
        // connects to.
        int port = server.Start(0);
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)port, null);
        // Waits up to 500 tries of 10 ms for the connection before stopping the server.
        for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
        {
            Thread.Sleep(10);
        }

        server.Stop();
        // Stopping the server drops the connection. ProcessMsg is pumped so the client notices and
        // spawns the disconnect panel, with the same 500 by 10 ms limit.
        for (int i = 0; i < 500 && s.Disconnects.transform.childCount == 0; i++)
        {
            Game.ClientNetWork.ProcessMsg();
            Thread.Sleep(10);
        }

        // The socket is closed before the assertions, so a failing assertion does not leave it
        // open.
        Game.ClientNetWork.SocketClose();
        Assert.Equal("OnDisconnectUI(Clone)", s.Disconnects.transform.GetChild(0).name);
        Assert.True(s.Disconnects.transform.GetChild(0).gameObject.activeSelf);
        // Alongside the panel, a tip with text 36 is expected in the Tips parent.
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_36), s.Tips.GetComponentInChildren<TipsMgr_bw>()._Label.text);
    }

    [Fact] // city-6
    public void PaymentResultsShowABoxOnTheMainPanel()
    {
        EngineHost.RegisterPrefab(MessageBox.mMBPrefabPath, () =>
        {
            GameObject box = new GameObject("MessageBox");
            UIMessageBoxController c = box.AddComponent<UIMessageBoxController>();
            c.m_LabelMessage = Label(box, "Message");
            c.m_OkBtn = Child(box, "OkBtn").AddComponent<UIImageButton>();
            c.m_CancelBtn = Child(box, "CancelBtn").AddComponent<UIImageButton>();
            return box;
        });
        MainUI s = Main();

        // Each payment callback sent to the main panel is expected to add its own message box
        // under it, with the callback's string as the message, in the order sent.
        s.MainPanel.SendMessage("PaySuccessCallback", "支付成功");
        s.MainPanel.SendMessage("PayFailCallback", "支付取消");
        s.MainPanel.SendMessage("QiHoo360PayFailCallback", "360支付失败");

        UIMessageBoxController[] boxes = s.MainPanel.GetComponentsInChildren<UIMessageBoxController>();
        Assert.Equal(new[] { "支付成功", "支付取消", "360支付失败" }, Array.ConvertAll(boxes, b => b.m_LabelMessage.text));
    }

    [Fact] // city-8
    public void LevelUpPlaysTheEffectOnThePlayerUntilItEnds()
    {
        GlobalObject();
        EngineHost.RegisterAsset("SpecialEffect/Scene/t_secne_39", new SpriteAnimationClip { name = "t_secne_39", length = 0.5f });
        EngineHost.RegisterPrefab("PrefabN/GameCity/LevelUpEffect_bw", () =>
        {
            GameObject fx = new GameObject("LevelUpEffect_bw");
            fx.AddComponent<SpriteAnimation>();
            fx.AddComponent<SpriteRenderer>();
            fx.AddComponent<LevelUpEffect_bw>();
            return fx;
        });
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(40, 10, 0);
        // The player's renderer depth of 7 is the reference for the effect's depth checked below.
        player.AddComponent<SpriteRenderer>().depth = 7;
        PlayerLevelUpCtrl ctrl = new GameObject("City").AddComponent<PlayerLevelUpCtrl>();
        ctrl.CityPlayer = player.transform;
        Game.ClientRoleInfo.role_level = 4;

        // An experience push alone must not spawn the effect. Only the level push, from 4 to 5,
        // does.
        Push(S2C_ActionEnumEnum.S2C_EXP_RESP, new StructLong { value = 50 });
        Assert.Equal(0, ctrl.transform.childCount);
        Push(S2C_ActionEnumEnum.S2C_LEVEL_RESP, new StructLong { value = 5 });
        LevelUpEffect_bw fxNow = ctrl.GetComponentInChildren<LevelUpEffect_bw>();
        Assert.True(fxNow.GetComponent<SpriteAnimation>().isPlaying);
        EngineHost.Step();
        EngineHost.Step();
        // After two steps the effect sits on the player's position and is drawn at depth 6, one
        // below the player's 7.
        Assert.Equal(player.transform.position, fxNow.transform.position);
        Assert.Equal(6, fxNow.GetComponent<SpriteRenderer>().depth);
        // The clip is 0.5 long. After Run(20) the effect is expected to have deactivated itself.
        EngineHost.Run(20);
        Assert.False(fxNow.gameObject.activeSelf);
    }

    [Fact] // city-9
    public void ExperienceBarFillsByTheLevelsExperienceAndTicksSpreadOverIt()
    {
        GameObject bar = new GameObject("ExpBar");
        GameObject bg = Child(bar, "Background");
        // The background is 600 wide, and that width is expected to become the slider's
        // fullSize.x.
        bg.transform.localScale = new Vector3(600, 10, 1);
        UISlider slider = Child(bar, "Slider").AddComponent<UISlider>();
        slider.transform.localScale = new Vector3(0.5f, 1, 1);
        Add<ExpInfo_bw>(bar, e => { e._ExpSlider = slider; e._Background = bg; });
        GameObject[] lines = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            lines[i] = Child(bar, "Line" + (i + 1));
        }
        Add<ExpValue_bw>(Child(bar, "Ticks"), v =>
        {
            v._ExpObj = slider.gameObject; v._Background = bg;
            v._Line1 = lines[0]; v._Line2 = lines[1]; v._Line3 = lines[2]; v._Line4 = lines[3]; v._Line5 = lines[4];
            v._Line6 = lines[5]; v._Line7 = lines[6]; v._Line8 = lines[7]; v._Line9 = lines[8]; v._Line10 = lines[9];
        });
        Game.ClientRoleInfo.role_level = 2;
        Game.ClientRoleInfo.experience = 150;

        EngineHost.Step();

        // At level 2 with 150 experience the bar is half full. Raising the level to 3 with the
        // same experience halves it to 0.25, so the fill depends on the current level's
        // experience.
        Assert.Equal(0.5f, slider.sliderValue, 4);
        Assert.Equal(600f, slider.fullSize.x);
        // Only the first and last ticks are checked. Line1 at x 30 and Line10 at x 300 fit ten
        // equal steps of 30 over half of the 600 width, all at y 6.
        Assert.Equal(new Vector3(30, 6, 0), lines[0].transform.localPosition);
        Assert.Equal(new Vector3(300, 6, 0), lines[9].transform.localPosition);
        Game.ClientRoleInfo.role_level = 3;
        EngineHost.Step();
        Assert.Equal(0.25f, slider.sliderValue, 4);
    }

    [Fact] // city-10
    public void CrossButtonSlidesTheBarsOutAndBackMovesChatAndTurnsItsIcon()
    {
        GameObject ui = new GameObject("MainUIPanel");
        GameObject bar = Child(ui, "BtnBar");
        GameObject back = Child(ui, "BarBack");
        GameObject hide = Child(ui, "HideArea");
        hide.transform.localPosition = new Vector3(1000, -1000, 0);
        GameObject btn = Child(bar, "MallBtn");
        MainCrossBtnMgr_bw mgr = Add<MainCrossBtnMgr_bw>(bar, m => { m._BtnList = new[] { new CrossBtnGO_bw { _Btn = btn } }; m._HideArea = hide.transform; });
        // Opening MallBtn gives the bar one laid-out button. The bar's starting position (85, 0,
        // 1) below comes from that layout.
        mgr.OnGuideOpen("MallBtn");
        GameObject simple = Child(ui, "ChatSimple");
        ChatShowControl chat = Add<ChatShowControl>(Child(ui, "Chat"), c => { c.simpleUI = simple; c.MainUI = Child(ui, "ChatMain"); });
        GameObject cross = Child(ui, "Cross");
        GameObject icon = Child(cross, "Icon");
        CrossButtonMove_bw move = Add<CrossButtonMove_bw>(cross, c =>
        {
            c._ChatMgr = chat;
            c._DuraTime = 0.2f;
            c._NodeList = new[] { new CrossBtnMoveGO { _Mgr = mgr, _BackGoj = back, _DestPos = new Vector3(-20, 0, 0), _OutSidePos = new Vector3(0, 300, 0), _InSidePos = new Vector3(0, 100, 0) } };
        });
        Add<RotateCrossButton_bw>(cross, r => { r._Target = icon.transform; r._ClickV3 = new Vector3(0, 0, 45); });
        EngineHost.Step();

        // On the first click Inside turns false at once. The bar is still at its laid-out position
        // while the back object jumps to _OutSidePos.
        cross.SendMessage("OnClick");
        Assert.False(move.Inside);
        Assert.Equal(new Vector3(85, 0, 1), bar.transform.localPosition);
        Assert.Equal(new Vector3(0, 300, 0), back.transform.localPosition);
        // After Run(10) the bar has slid to _DestPos, the simple chat view has moved up to y 104,
        // and the icon has turned to the 45 degrees of _ClickV3.
        EngineHost.Run(10);
        Assert.Equal(new Vector3(-20, 0, 0), bar.transform.localPosition);
        Assert.Equal(new Vector3(-156, 104, 0), simple.transform.localPosition);
        Assert.Equal(45f, icon.transform.localRotation.eulerAngles.z, 2);

        // A second click reverses everything: Inside is true again, the bar returns to its layout
        // position, the back goes to _InSidePos, the chat returns to y 0 and the icon to 0
        // degrees.
        cross.SendMessage("OnClick");
        EngineHost.Run(10);
        Assert.True(move.Inside);
        Assert.Equal(new Vector3(85, 0, 1), bar.transform.localPosition);
        Assert.Equal(new Vector3(0, 100, 0), back.transform.localPosition);
        Assert.Equal(new Vector3(-156, 0, 0), simple.transform.localPosition);
        Assert.Equal(0f, icon.transform.localRotation.eulerAngles.z, 2);
    }

    [Fact] // city-11
    public void ButtonBarsLayOutTheOpenedButtonsAndHideTheOnesInTheCorner()
    {
        GameObject ui = new GameObject("MainUIPanel");
        GameObject hide = Child(ui, "HideArea");
        hide.transform.localPosition = new Vector3(1000, -1000, 0);
        GameObject bar = Child(ui, "CrossBar");
        GameObject mall = Child(bar, "MallBtn"), bag = Child(bar, "BagBtn"), pet = Child(bar, "PetBtn");
        MainCrossBtnMgr_bw cross = Add<MainCrossBtnMgr_bw>(bar, m =>
        {
            m._BtnList = new[] { new CrossBtnGO_bw { _Btn = mall }, new CrossBtnGO_bw { _Btn = bag }, new CrossBtnGO_bw { _Btn = pet } };
            m._HideArea = hide.transform;
        });
        GameObject side = Child(ui, "SideBar");
        GameObject task = Child(side, "TaskBtn"), active = Child(side, "ActiveBtn");
        SimpleBtnMgr_bw simple = Add<SimpleBtnMgr_bw>(side, m =>
        {
            m.dir = SimpleBtnMgr_bw.Direction.CrossBtn_E_Vertical;
            m._BtnList = new[] { new SimpleBtnGO_bw { _Btn = task, _Size = 60, _Space = 4 }, new SimpleBtnGO_bw { _Btn = active, _Size = 60, _Space = 4 } };
            m._RefreshNow = true;
        });
        // Before any guide opens them, every cross-bar button and the task button are inactive.
        // The active button already sits at y -34.
        Assert.Equal(new[] { false, false, false }, new[] { mall.activeSelf, bag.activeSelf, pet.activeSelf });
        Assert.False(task.activeSelf);
        Assert.Equal(-34f, active.transform.localPosition.y);

        // Pet is opened before Bag, but the layout below follows list order: Bag at x -42.5 and
        // Pet at x -132.5, 90 apart.
        bar.SendMessage("OnGuideOpen", "PetBtn");
        bar.SendMessage("OnGuideOpen", "BagBtn");
        side.SendMessage("OnGuideOpen", "TaskBtn");
        EngineHost.Step();

        Assert.Equal(new[] { false, true, true }, new[] { mall.activeSelf, bag.activeSelf, pet.activeSelf });
        Assert.Equal(-42.5f, bag.transform.localPosition.x);
        Assert.Equal(-132.5f, pet.transform.localPosition.x);
        // With the vertical side bar, opening TaskBtn takes y -34 and pushes ActiveBtn down 60, to
        // -94.
        Assert.Equal(new[] { -34f, -94f }, new[] { task.transform.localPosition.y, active.transform.localPosition.y });
        hide.transform.localPosition = new Vector3(-100, 0, 0);
        // Toggling enabled re-runs the cross bar's layout after the hide area moves to x -100. Bag
        // is then expected hidden while Pet stays shown.
        cross.enabled = false;
        cross.enabled = true;
        EngineHost.Step();
        Assert.False(bag.activeSelf);
        Assert.True(pet.activeSelf);
    }

    [Fact] // city-12
    public void GenericButtonsTogglePanelsAndLoadALevel()
    {
        GameObject bag = new GameObject("Bag");
        Receiver bagGot = bag.AddComponent<Receiver>();
        GameObject bagBtn = new GameObject("BagBtn");
        Add<OpenUICommon>(bagBtn, o => o.m_UI = bag);
        // The first click hides the open bag and sends it OnClose. The second click only
        // reactivates it.
        bagBtn.SendMessage("OnClick");
        Assert.False(bag.activeSelf);
        Assert.Equal(new[] { "OnClose" }, bagGot.Got);
        bagBtn.SendMessage("OnClick");
        Assert.True(bag.activeSelf);

        GameObject shop = new GameObject("Shop"), info = new GameObject("Info"), tab = new GameObject("Tab");
        Receiver infoGot = info.AddComponent<Receiver>();
        info.SetActive(false);
        GameObject multi = new GameObject("MultiBtn");
        Add<OpenMultiUI>(multi, o => { o.m_UnActives = new[] { bag }; o.m_Actives = new[] { info }; o.m_Reverses = new[] { shop, tab }; o.m_strMethodName = "ShowData"; });
        // Tab is made inactive after setup so that, as a reversed object, it turns on while Shop,
        // which starts active, turns off.
        tab.SetActive(false);
        // The click data 42 reaches the activated Info panel through m_strMethodName, and Bag is
        // deactivated.
        multi.SendMessage("OnClickWithData", 42);
        Assert.Equal(new[] { false, true, true, false }, new[] { bag.activeSelf, info.activeSelf, tab.activeSelf, shop.activeSelf });
        Assert.Equal(new[] { "ShowData 42" }, infoGot.Got);

        bool built = false;
        EngineHost.RegisterScene("GameCity", () => built = true);
        // OpenLevel is expected to load GameCity only after a step, which is when the registered
        // scene builder runs.
        Add<OpenLevel>(new GameObject("CityBtn"), o => { o.levelName = "GameCity"; o.state = GameClientStatus_bw.GC_GameCity; }).gameObject.SendMessage("OnClick");
        EngineHost.Step();
        Assert.Equal("GameCity", Application.loadedLevelName);
        Assert.True(built);
    }

    [Fact] // city-13
    public void CityUIHidesWhileAPanelIsOpen()
    {
        GameObject mainPanel = new GameObject("MainUIPanel");
        // GameCityMgr_bw is created before the panel is activated, since the panel's visibility
        // component works with the city manager.
        new GameObject("GameCity").AddComponent<GameCityMgr_bw>();
        GameObject panel = new GameObject("Mall");
        // The panel is inactive before SetPlayersVisible is added, so the next SetActive(true) is
        // the activation the component reacts to, hiding MainUIPanel. Deactivating the panel shows
        // it again.
        panel.SetActive(false);
        panel.AddComponent<SetPlayersVisible>();

        panel.SetActive(true);
        Assert.False(mainPanel.activeSelf);
        panel.SetActive(false);
        Assert.True(mainPanel.activeSelf);
    }

    [Fact] // city-14
    public void BattleHudFlagsShowAndHideTheirControls()
    {
        GameObject hud = new GameObject("Operate");
        GameObject stick = Child(hud, "Joystick"), attack = Child(hud, "Attack"), s1 = Child(hud, "Skill1"), s2 = Child(hud, "Skill2");
        PlayerOperateObejctMgr_bw m = Add<PlayerOperateObejctMgr_bw>(hud, x => { x._joystick = stick; x._normalAttack = attack; x._skillAttack1 = s1; x._skillAttack2 = s2; });

        m.SkillAttack2Enable = false;
        m.JoystickEnable = false;
        // No third skill object is wired, yet setting SkillAttack3Enable is expected to work and
        // read back false.
        m.SkillAttack3Enable = false;
        Assert.Equal(new[] { false, true, true, false }, new[] { stick.activeSelf, attack.activeSelf, s1.activeSelf, s2.activeSelf });
        Assert.False(m.SkillAttack3Enable);
        // Visible false deactivates the HUD and also clears the attack control's own active flag,
        // not just its parent's.
        m.Visible = false;
        Assert.False(hud.activeSelf);
        Assert.False(attack.activeSelf);
    }
}
