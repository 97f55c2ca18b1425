/*
 * Drives the game's battle code end to end inside the engine host. Each test builds the scene
 * objects and prefabs the code expects, feeds server replies through Push, steps frames, and then
 * checks UI text, sprites, positions and the requests a local Server received. The constructor
 * starts a new game with a level-1 role and collects center prompts into _Prompts. Dispose undoes
 * that, resets the host, closes the client socket before stopping any Server, and fails the test
 * if the host recorded errors. Helpers come in layers: W, Add and the prefab registrars build
 * objects; Connect, Sent and Request talk to the Server; StartBattle, BattleScene and EnterCopy
 * bring a battle up at increasing depth. Sent and Request read _Server, so a test must call
 * Connect before using either.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EasyMotion2D;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// battle: campaign progress, chapter map, copy window, stamina; battle scene start, spawn, camera, disconnect; HUD; beast; guide.
public class BattleTests : IDisposable
{
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// Set only by Connect. It stays null in tests that never connect, and Dispose relies on that
    /// null to skip closing the socket and stopping the server.
    /// </summary>
    Server _Server;
    /// <summary>
    /// The text of every center prompt shown during the test, in the order shown, so a test can
    /// assert the exact sequence of warnings.
    /// </summary>
    readonly List<string> _Prompts = new List<string>();
    /// <summary>
    /// Kept in a field so Dispose can remove the same delegate the constructor added. A second
    /// lambda would not compare equal, and the handler would stay attached to Game.Instance.
    /// </summary>
    readonly Game.DisplayPromptCenterDelegate _OnPrompt;

    /// <summary>
    /// xUnit creates a new instance for each test, so this runs before every test. It starts a
    /// fresh game, sets normal rather than elite battle mode, and subscribes the prompt collector.
    /// </summary>
    public BattleTests()
    {
        NewGame();
        // Level 1 passes copy level gates by default. The copy-entry test lowers it to 0 to hit
        // the gate and then raises it to pass.
        Game.ClientRoleInfo = new StructRoleInfo { role_level = 1 };
        BattleUIMain_bw.NormalBattle = true;
        _OnPrompt = (id, txt, color) => _Prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += _OnPrompt;
    }

    /// <summary>
    /// Runs after every test, including a failing one.
    /// </summary>
    public void Dispose()
    {
        // Touches are static input state. Leaving them would press the joystick or a button in the
        // next test.
        Input.touches.Clear();
        Game.Instance.DisplayPromptCenterEvt -= _OnPrompt;
        // The errors are copied before Reset, so the final assertion sees what this test recorded
        // whatever Reset does with the list.
        List<Exception> errors = new List<Exception>(EngineHost.Errors);
        EngineHost.Reset();
        // The client's socket is closed before the server stops. The disconnect test shows that a
        // server stopping under a live connection opens the disconnect panel; closing first keeps
        // that from happening during cleanup.
        if (_Server != null)
        {
            Game.ClientNetWork.SocketClose();
            _Server.Stop();
        }
        // Returning the status to unknown stops one test's scene flow from carrying into the next.
        Game.Instance.CurStatus = GameClientStatus_bw.GC_Unknown;
        // Asserted last, so all the cleanup above completes even when this fails.
        Assert.Empty(errors);
    }

    // the game's connection to a server stand-in that answers nothing
    void Connect()
    {
        // An empty scenario gives the server nothing of its own to answer, so every reply comes
        // from Push. Start is given 0 and returns the port it actually listens on, which the
        // client then dials.
        _Server = new Server(new Scenario("{}"));
        int port = _Server.Start(0);
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)port, null);
        // Polls for up to 5 seconds (500 × 10 ms) and does not fail on timeout. A connection that
        // never comes shows up later, when Sent or Request find no request.
        for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
        {
            Thread.Sleep(10);
        }
    }

    // the last request the server got, with its message id
    int Sent(out StructInt body)
    {
        // Waits up to 2 seconds (200 × 10 ms) for any request to arrive. If none does, Count - 1
        // is -1 and the list indexer throws.
        for (int i = 0; i < 200 && _Server.Received().Count == 0; i++)
        {
            Thread.Sleep(10);
        }
        // Only the newest request is returned, so a test must call this right after the action it
        // expects to send.
        Server.Request r = _Server.Received()[_Server.Received().Count - 1];
        // Every body is read as StructInt. An empty body gives null, as with the stamina purchase,
        // whose body the caller ignores.
        body = r.Body.Length > 0 ? BuildMessage_bw.PbDeSerialize<StructInt>(new MemoryStream(r.Body)) : null;
        return r.MsgId;
    }

    /// <summary>
    /// Creates a named child of parent that carries one T. The name is how code that finds children
    /// by name reaches it, as Sprite does with "Sprite" and "Background".
    /// </summary>
    static T W<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    /// Adds a script with its inspector fields set before its Awake, as a scene or prefab holds them.
    static T Add<T>(GameObject go, Action<T> inspector) where T : Component
    {
        go.SetActive(false);
        T c = go.AddComponent<T>();
        inspector(c);
        // The object always ends active, even if it was inactive before the call.
        go.SetActive(true);
        return c;
    }

    static void Passed(int copy, int star)
    {
        Push(S2C_ActionEnumEnum.S2C_COPY_OUT_RESP, new S2CStructCopyPassed { copy_id = copy, star = star });
    }

    // MessageBox's prefab: the text and the OK button
    static void MessageBoxPrefab()
    {
        EngineHost.RegisterPrefab(MessageBox.mMBPrefabPath, () =>
        {
            GameObject box = new GameObject("MessageBox");
            UIMessageBoxController c = box.AddComponent<UIMessageBoxController>();
            c.m_LabelMessage = W<UILabel>(box, "Message");
            c.m_OkBtn = W<UIImageButton>(box, "OkBtn");
            c.m_CancelBtn = W<UIImageButton>(box, "CancelBtn");
            // UIButtonMessage forwards the OK button's OnClick to the box as OnClickOK. That is
            // why tests press OK by sending OnClick to m_OkBtn. The cancel button gets no
            // forwarder.
            UIButtonMessage ok = c.m_OkBtn.gameObject.AddComponent<UIButtonMessage>();
            ok.target = box;
            ok.functionName = "OnClickOK";
            return box;
        });
    }

    // the first scene's Global, whose bundle manager loads the UI prefabs (its fade never ends here)
    internal static void GlobalObject()
    {
        GameObject g = new GameObject("Global");
        g.AddComponent<BundleDownLoadControl>();
        UISprite bg = W<UISprite>(g, "Bg");
        // A 100000-second duration keeps the background tween running through every frame a test
        // steps.
        bg.gameObject.AddComponent<TweenColor>().duration = 100000f;
        // _BgSprite has to be set before Global's Awake, which Add provides.
        Add<Global>(g, x => x._BgSprite = bg);
        // One step runs Global's first frame, so its start-up work is done before the caller goes
        // on.
        EngineHost.Step();
    }

    // the copy window: difficulty buttons (Sprite and Background inside), count label, auto-fight button
    static void WindowPrefab()
    {
        EngineHost.RegisterPrefab("PrefabN/UI/BattleMap/BattleMapWindow", () =>
        {
            GameObject go = new GameObject("BattleMapWindow");
            BattleMapFlagWindow w = go.AddComponent<BattleMapFlagWindow>();
            w.mBattleName = W<UILabel>(go, "Name");
            GameObject[] btns = new GameObject[4];
            // Each of the four buttons gets a BoxCollider, which the window turns off to disable
            // the button, plus the two sprite children that Sprite reads. Index 3 becomes the
            // auto-fight button.
            for (int i = 0; i < 4; i++)
            {
                btns[i] = W<BoxCollider>(go, "Btn" + i).gameObject;
                W<UISprite>(btns[i], "Sprite");
                W<UISlicedSprite>(btns[i], "Background");
            }
            w.mEasyBtn = btns[0];
            w.mNormalBtn = btns[1];
            w.mDiffcultBtn = btns[2];
            w.AutoFightBtn = btns[3];
            w.m_Count = W<UILabel>(go, "Count");
            w.mAutoFight = W<UILabel>(go, "AutoFight");
            return go;
        });
    }

    static BattleMapFlagWindow Window()
    {
        WindowPrefab();
        // AddChild instantiates the prefab under a fresh "UI" object. The window comes back
        // uninitialised, so callers call Init before reading its buttons.
        return NGUITools.AddChild(new GameObject("UI"), (GameObject)Resources.Load("PrefabN/UI/BattleMap/BattleMapWindow")).GetComponent<BattleMapFlagWindow>();
    }

    static string Sprite(GameObject btn, string child = "Sprite")
    {
        // Find returns null for a missing child, so a wrong name fails with a
        // NullReferenceException rather than an assertion message.
        return btn.transform.Find(child).GetComponent<UISprite>().spriteName;
    }

    // the battle object the HUD calls back; the main UI panel the guide opens buttons on
    class Battle : MonoBehaviour
    {
        /// <summary>
        /// Records, in order, each message received and each button name the guide opens.
        /// </summary>
        public List<string> Got = new List<string>();
        /// <summary>
        /// These private methods are reached only by name through Unity's SendMessage, so their
        /// names must match what the HUD and the guide send.
        /// </summary>
        void BattleBegin() { Got.Add("BattleBegin"); }
        void OpenBottomVertical(string btn) { Got.Add(btn); }
        void OpenBottomHorizontal(string btn) { Got.Add(btn); }
    }

    // the chapter map: pages of BattleUI under the page slider, copy flags and their pages from prefabs
    static BattleUIMain_bw Map(BattleCrossUI_bw cross)
    {
        // The item and copy-flag prefabs are registered under the resource paths the map loads
        // them from. The page prefab uses a test path and is handed over directly as
        // _battleUIPrefab.
        EngineHost.RegisterPrefab("PrefabN/UI/BattleMap/BattleMapItem", () =>
        {
            GameObject item = new GameObject("BattleMapItem");
            item.AddComponent<BattleMapItemCtrl>();
            item.AddComponent<UIDragObject>();
            return item;
        });
        EngineHost.RegisterPrefab("PrefabN/UI/BattleMap/BattleCopy", () =>
        {
            GameObject go = new GameObject("BattleCopy");
            SceneFlag f = go.AddComponent<SceneFlag>();
            f.mWaikuangSprite = W<UISprite>(go, "Frame");
            f.mYuanqiuSprite = W<UISprite>(go, "Ball");
            f.mChibangSprite = W<UISprite>(go, "Wings");
            // Two digit sprites and three star objects. The chapter map test reads Num0 and all
            // three stars.
            f.mNumSprites = new[] { W<UISprite>(go, "Num0"), W<UISprite>(go, "Num1") };
            f.m_Stars = new[] { W<UISprite>(go, "Star0").gameObject, W<UISprite>(go, "Star1").gameObject, W<UISprite>(go, "Star2").gameObject };
            f.mBossTx = W<UITexture>(go, "Boss");
            f.mSceneNameLabel = W<UILabel>(go, "Name");
            return go;
        });
        GameObject page = EngineHost.RegisterPrefab("Test/BattleUI", () =>
        {
            GameObject p = new GameObject("BattleUI");
            BattleUI ui = p.AddComponent<BattleUI>();
            ui.m_BattleMap = W<UITexture>(p, "Map");
            ui.mStars = W<UILabel>(p, "Stars");
            ui.mStarSprite = W<UISprite>(p, "StarSprite");
            ui.m_boxEffect = W<UISprite>(p, "BoxEffect").gameObject;
            ui.m_btnBox = W<UIImageButton>(p, "Box");
            ui.mUIGrid = W<UIGrid>(p, "Grid").gameObject;
            return p;
        });
        GameObject root = new GameObject("BattleMap");
        // Every link is set before Awake. cross may be null, as in the tests that only read a page
        // and never touch the chapter title or stamina label.
        return Add<BattleUIMain_bw>(root, m =>
        {
            m._battleUIPrefab = page;
            m._pageSliderMgr = root.AddComponent<UIPageSliderMgr_bw>();
            m._battleUIParent = root.AddComponent<UIPanel>();
            m._battleBtnBefore = W<UIImageButton>(root, "Before").gameObject;
            m._battleBtnNext = W<UIImageButton>(root, "Next").gameObject;
            m._battleCrossUI = cross;
        });
    }

    static GameObject MoneyDropPrefab()
    {
        // Returns the registered prefab object that MoneyDrop_bw clones. The number renderer and
        // image renderer sit on separate children.
        return EngineHost.RegisterPrefab("Test/MoneyDrop", () =>
        {
            GameObject go = new GameObject("MoneyDrop");
            MoneyDropData_bw data = go.AddComponent<MoneyDropData_bw>();
            GameObject num = new GameObject("Num");
            num.transform.parent = go.transform;
            data._numRender = num.AddComponent<BitmapFontTextRenderer>();
            GameObject img = new GameObject("Img");
            img.transform.parent = go.transform;
            data._imgRender = img.AddComponent<BitmapFontTextRenderer>();
            return go;
        });
    }

    // GameCopy rows: chapter 1 easy 1101 -> 1102 (-> chapter 2 easy 2101), normal 1201 on 1101;
    // elite chapter 100: hero 10101 on 1101 -> hero 10102 on 1102
    [Fact] // battle: campaign progress BattleSysMgr keeps for the map
    public void PassedCopiesOpenTheNextCopiesChaptersAndHeroCopies()
    {
        BattleSystemManager sys = Game.BattleSysMgr;
        // A new game has only chapter 1 open, and within it only the first easy copy.
        Assert.Equal(new List<int> { 1 }, sys.OpenedBattleList);
        Assert.Equal(new List<int> { 1101 }, sys.GetBattleOpenCopyList_bw(1));
        // 1201 is the normal-difficulty copy attached to 1101. 1201 itself has no harder copy, so
        // the lookup gives -1.
        Assert.Equal(1201, sys.FindNormalCopy_bw(1101));
        Assert.Equal(-1, sys.FindDiffCopy_bw(1201));

        // Passing 1101 with 3 stars records it as the copy whose stars changed. It opens its
        // successor 1102 and its normal copy 1201, and it also opens elite chapter 100.
        Push(S2C_ActionEnumEnum.S2C_COPY_OUT_RESP, new S2CStructCopyPassed { copy_id = 1101, star = 3 });
        Assert.True(sys.IfCopyPassed_bw(1101));
        Assert.Equal(3, sys.GetCopy_bw(1101).CopyStar);
        Assert.Equal(1101, sys.UpdateSceneStar);
        Assert.Equal(new List<int> { 1101 }, sys.GetBattlePassCopyList_bw(1));
        Assert.Equal(new List<int> { 1102, 1201 }, sys.GetBattleOpenCopyList_bw(1));
        Assert.Equal(new List<int> { 1, 100 }, sys.OpenedBattleList);
        Assert.Empty(sys.GetBattleShowHeroCopyList());

        // Passing 1102 opens chapter 2 through 2101. The last normal chapter becomes 2, the last
        // elite chapter stays 100, and hero copy 10102, which sits on 1102, is listed.
        Push(S2C_ActionEnumEnum.S2C_COPY_OUT_RESP, new S2CStructCopyPassed { copy_id = 1102, star = 2 });
        Assert.Equal(new List<int> { 1, 2, 100 }, sys.OpenedBattleList);
        Assert.Equal(2, sys.LastBattleId);
        Assert.Equal(100, sys.LastEliteBattleId);
        Assert.Equal(new List<int> { 10102 }, sys.GetBattleShowHeroCopyList());
        // The same pass also makes quest 1002 finishable.
        Assert.True(Game.QuestMgr.GetQuest(1002).TestQuestCanFinish_bw());
    }

    [Fact] // battle: chapter chest state BattleUI reads
    public void ChapterRewardNoticeAndTakingItSetTheChestState()
    {
        List<StructChapterReward> given = null;
        // Captures the reward list the game raises when a chapter reward is taken.
        Game.GetCopyAwardDelegate onAward = r => given = r;
        Game.Instance.GetCopyAwardEvt += onAward;

        // The notify for chapter 1 sets its chest state to 1, the state the map draws as a glowing
        // chest.
        Push(S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_NOTIFY_RESP, new StructInt { value = 1 });
        Assert.Equal(1, Game.BattleSysMgr.BattleCopyAwardList[1]);
        // hasReward 0 in the reply drops the state back to 0, and the single reward entry reaches
        // the event handler.
        S2CStructChapterReward taken = new S2CStructChapterReward { chapterId = 1, hasReward = 0 };
        taken.chapterReward.Add(new StructChapterReward());
        Push(S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_RESP, taken);

        Game.Instance.GetCopyAwardEvt -= onAward;
        Assert.Equal(0, Game.BattleSysMgr.BattleCopyAwardList[1]);
        Assert.Single(given);
    }

    [Fact] // battle-19: money drop
    public void MoneyRisesOverTheActorFadesAndIsReused()
    {
        MoneyDrop_bw drop = new GameObject("MoneyDropMgr").AddComponent<MoneyDrop_bw>();
        drop._moneyDropPrefab = MoneyDropPrefab();
        GameObject body = new GameObject("Player");
        body.transform.position = new Vector3(500, 100, 0);
        ActorObjectPojo_bw actor = new ActorObjectPojo_bw(body, 1);
        // The drop reads the actor's player data as well as its body position. With the body at
        // (500, 100) and B_Att 2, the number starts at (280, 310).
        actor._moveMgr.PlayerPojo = new PlayerPojo_bw { B_Att = 2 };

        drop.MoneyDropPlay_bw(1250, actor, Color.yellow, Color.red);
        MoneyDropData_bw shown = (MoneyDropData_bw)UnityEngine.Object.FindObjectOfType(typeof(MoneyDropData_bw));
        Assert.Equal("1250", shown._numRender.text);
        Assert.Equal(new Vector3(280, 310, 0), shown.transform.position);
        // Thirty frames later the number has risen more than 15 units and faded below 0.6 alpha.
        // Forty frames after that, both the object and its renderer are hidden.
        EngineHost.Run(30);
        Assert.True(shown.transform.position.y > 325);
        Assert.True(shown._numRender.color.a < 0.6f);
        EngineHost.Run(40);
        Assert.False(shown.gameObject.activeSelf);
        Assert.False(shown._numRender.visible);

        // A second play reuses the hidden instance: the same object comes back active with the new
        // amount instead of a new clone.
        drop.MoneyDropPlay_bw(7, actor, Color.yellow, Color.red);
        Assert.True(shown.gameObject.activeSelf);
        Assert.Equal("7", shown._numRender.text);
    }

    [Fact] // battle-1
    public void ChapterMapShowsEachPassedCopyWithItsStarsWingsAndTheChestGlow()
    {
        // Copy 1101 is passed with 3 stars and its normal copy 1201 with 2, and then chapter 1's
        // chest notify arrives, so the page shows the glow.
        Passed(1101, 3);
        Passed(1201, 2);
        Push(S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_NOTIFY_RESP, new StructInt { value = 1 });

        // The page is built when the map is added. This test reads the first page's first flag,
        // which belongs to 1101.
        BattleUI page = Map(null).GetComponentInChildren<BattleUI>();
        SceneFlag flag = page.GetComponentInChildren<SceneFlag>();
        Assert.Equal(1, page.mBattleID);
        Assert.Equal("平原", flag.mSceneNameLabel.text);
        Assert.Equal("erjikuang", flag.mWaikuangSprite.spriteName);
        Assert.Equal("chibang", flag.mChibangSprite.spriteName);
        Assert.Equal("yi", flag.mNumSprites[0].spriteName);
        Assert.Equal("xingxing", flag.m_Stars[0].GetComponent<UISprite>().spriteName);
        Assert.Equal("xingxing2", flag.m_Stars[1].GetComponent<UISprite>().spriteName);
        // The third star object is deactivated rather than given a sprite.
        Assert.False(flag.m_Stars[2].activeSelf);
        Assert.Equal("1/9", page.mStars.text);
        Assert.True(page.m_boxEffect.activeSelf);
    }

    [Fact] // battle-2
    public void TurningPagesAndSwitchingToEliteRebuildTheMap()
    {
        Passed(1101, 3);
        Passed(1102, 1);
        GameObject ui = new GameObject("CrossUI");
        BattleCrossUI_bw cross = Add<BattleCrossUI_bw>(ui, c =>
        {
            c.mBattleName = W<UILabel>(ui, "Name");
            c.mTili = W<UILabel>(ui, "Tili");
            c.EliteLab = W<UILabel>(ui, "Elite");
        });
        BattleUIMain_bw main = Map(cross);
        // The back-reference is set after Add, so after the cross UI's Awake but before the step
        // that runs the first frame of both objects.
        cross._battleUIMain = main;
        // With 1101 and 1102 passed, chapter 2 is open, and the map starts on that last page.
        // Before is enabled, Next is not, and the chapter 2 page holds no flags.
        EngineHost.Step();
        // Passing true includes inactive pages, so both pages stay in the array after one is
        // hidden.
        BattleUI[] pages = main.GetComponentsInChildren<BattleUI>(true);
        Assert.Equal("第二章", cross.mBattleName.text);
        Assert.True(main._battleBtnBefore.GetComponent<UIImageButton>().enable);
        Assert.False(main._battleBtnNext.GetComponent<UIImageButton>().enable);
        Assert.Empty(pages[1].GetComponentsInChildren<SceneFlag>());

        // Turning back deactivates the chapter 2 page and shows chapter 1's flags for 1101 and
        // 1102, in that order. The second flag's ball sprite is hidden.
        main.MapBefore();
        Assert.Equal("第一章", cross.mBattleName.text);
        Assert.False(pages[1].gameObject.activeSelf);
        SceneFlag[] flags = pages[0].GetComponentsInChildren<SceneFlag>();
        Assert.Equal(new[] { 1101, 1102 }, Array.ConvertAll(flags, f => f.mSceneID));
        Assert.False(flags[1].mYuanqiuSprite.gameObject.activeSelf);

        // Switching to elite rebuilds the map on chapter 100 with hero copies 10101 and 10102, and
        // their frame sprite differs from the normal copies' frame.
        cross.SendMessage("NormalAndEliteChange");
        EngineHost.Step();
        Assert.Equal("普通", cross.EliteLab.text);
        BattleUI elite = main.GetComponentInChildren<BattleUI>();
        Assert.Equal(100, elite.mBattleID);
        flags = elite.GetComponentsInChildren<SceneFlag>();
        Assert.Equal(new[] { 10101, 10102 }, Array.ConvertAll(flags, f => f.mSceneID));
        Assert.Equal("sanjikuang", flags[0].mWaikuangSprite.spriteName);
    }

    [Fact] // battle-3
    public void StaminaFollowsTheServerAndBuyingAsksForTheDiamondCost()
    {
        Connect();
        MessageBoxPrefab();
        // Energy 30, no day counts used and VIP level 1 set the purchase price the dialog states.
        Game.ClientRoleInfo.energy = 30;
        Game.Instance._DayCountInfoList = new List<StructDayCount>();
        Game.VipMgr.SetVipLevel_bw(1);
        GameObject ui = new GameObject("CrossUI");
        BattleCrossUI_bw cross = Add<BattleCrossUI_bw>(ui, c =>
        {
            c.mTili = W<UILabel>(ui, "Tili");
            c.EliteLab = W<UILabel>(ui, "Elite");
            // The sprite for the buy button is drawn on its Bg child.
            c.BuyTiliBtn = W<BoxCollider>(ui, "Buy").gameObject;
            W<UISprite>(c.BuyTiliBtn, "Bg");
        });
        EngineHost.Step();
        Assert.Equal("30/" + GamePlayerConfig_bw.RoleMaxStrength, cross.mTili.text);
        Assert.Equal("anniua", Sprite(cross.BuyTiliBtn, "Bg"));
        // The energy reply updates the label at once, without a frame step. The maximum comes from
        // GamePlayerConfig_bw.
        Push(S2C_ActionEnumEnum.S2C_ENERGY_RESP, new StructLong { value = 45 });
        Assert.Equal("45/" + GamePlayerConfig_bw.RoleMaxStrength, cross.mTili.text);

        // Buying opens a MessageBox under CrossUI. Pressing OK sends the buy request, whose body
        // the test ignores.
        cross.SendMessage("BuyTiliHandler_bw");
        UIMessageBoxController box = ui.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("花费20钻石购买体力？", box.m_LabelMessage.text);
        box.m_OkBtn.SendMessage("OnClick");
        StructInt none;
        Assert.Equal(C2S_ActionEnumEnum.C2S_ENERGY_BUY_REQ, Sent(out none));
    }

    [Fact] // battle-4
    public void ClickingTheGlowingChestAsksForTheRewardThenShowsIt()
    {
        Connect();
        // The award box prefab. The reward text is written to its Content label.
        EngineHost.RegisterPrefab("PrefabN/UI/Common/AutoMessageBox", () =>
        {
            GameObject box = new GameObject("AutoMessageBox");
            box.AddComponent<UIFade>();
            UIAwardBox award = box.AddComponent<UIAwardBox>();
            award.m_labelTitle = W<UILabel>(box, "Title");
            award.m_labelAwardContent = W<UILabel>(box, "Content");
            award.m_labelAutoCloseDesc = W<UILabel>(box, "CloseDesc");
            return box;
        });
        Passed(1101, 3);
        Push(S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_NOTIFY_RESP, new StructInt { value = 1 });
        BattleUI page = Map(null).GetComponentInChildren<BattleUI>();

        // Clicking the glowing chest requests chapter 1's reward. The page then waits for the
        // reply rather than changing at once.
        page.SendMessage("OnClickBox");
        StructInt chapter;
        Assert.Equal(C2S_ActionEnumEnum.C2S_CHAPTER_REWARD_REQ, Sent(out chapter));
        Assert.Equal(1, chapter.value);
        S2CStructChapterReward taken = new S2CStructChapterReward { chapterId = 1 };
        taken.chapterReward.Add(new StructChapterReward());
        taken.chapterReward[0].rewards.Add(new StructReward { type = 1, arg1 = 500 });
        // The reply carries one reward of type 1 with amount 500. It turns the glow off and opens
        // the award box under the page with the reward line.
        Push(S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_RESP, taken);
        Assert.False(page.m_boxEffect.activeSelf);
        Assert.Equal("获得奖励： [aaaa00]经验[-]x500\n", page.GetComponentInChildren<UIAwardBox>().m_labelAwardContent.text);
    }

    [Fact] // battle-5
    public void ClickingACopyFlagWarnsOfAFullBagAndOpensTheCopyWindow()
    {
        // The flag opens the copy window through Global's bundle manager, so Global must exist
        // first.
        GlobalObject();
        WindowPrefab();
        Passed(1101, 3);
        BattleUI page = Map(null).GetComponentInChildren<BattleUI>();

        // One click does three things: it raises the prompt, records 1101 as the current scene,
        // and opens the copy window as a child of the page at z -60.
        page.GetComponentInChildren<SceneFlag>().SendMessage("OnClick");
        Assert.Equal(new[] { "背包已满" }, _Prompts);
        Assert.Equal(1101, Game.CurSceneAttrInfo.ID);
        BattleMapFlagWindow window = page.GetComponentInChildren<BattleMapFlagWindow>();
        Assert.Equal("平原", window.mBattleName.text);
        Assert.Equal(-60f, window.transform.localPosition.z);
    }

    [Fact] // battle-6
    public void DifficultyButtonsOpenWithThePassedCopiesAndChooseTheCopy()
    {
        Passed(1101, 3);
        BattleMapFlagWindow w = Window();
        // With 1101 passed, the easy and normal buttons are usable. The difficult button is
        // disabled at its collider and shown through its Background sprite.
        w.Init(1101, "平原");
        Assert.Equal("kunnan_6", Sprite(w.mEasyBtn));
        Assert.Equal("kunnan_9", Sprite(w.mNormalBtn));
        Assert.False(w.mDiffcultBtn.GetComponent<BoxCollider>().enabled);
        Assert.Equal("kunnan_10", Sprite(w.mDiffcultBtn, "Background"));
        Assert.Equal("anniua", Sprite(w.AutoFightBtn, "Background"));

        // Choosing normal swaps the selected sprites between the easy and normal buttons. It also
        // disables the auto-fight button's collider and changes its background sprite.
        w.SendMessage("GogoBattleNormal");
        Assert.Equal("kunnan_8", Sprite(w.mEasyBtn));
        Assert.Equal("kunnan_6", Sprite(w.mNormalBtn));
        Assert.Equal("huise", Sprite(w.AutoFightBtn, "Background"));
        Assert.False(w.AutoFightBtn.GetComponent<BoxCollider>().enabled);
    }

    [Fact] // battle-7: the reply goes through Loading to the battle scene
    public void EnteringACopyNeedsItsLevelThenAsksTheServerWithASpinner()
    {
        GlobalObject(); // the start's Global, whose bundle manager the Loading scene uses
        // The role gets beast data for the battle scene. Its level is set explicitly below.
        Game.ClientRoleInfo = new StructRoleInfo { beast = new StructPetInformation() };
        LoadingScene();
        // BattleScene is registered as an empty scene, because this test only checks that loading
        // reaches it.
        EngineHost.RegisterScene("BattleScene", () => new GameObject("BattleScene"));
        Connect();
        GameObject camera = new GameObject("Camera");
        // LittleLoading is the spinner, which appears as a child of the Camera object while the
        // enter request is out.
        LittleLoading.prefab = EngineHost.RegisterPrefab("PrefabN/UI/LittleLoading/LittleLoading", () => new GameObject("LittleLoading"));
        Passed(1101, 3);
        BattleMapFlagWindow w = Window();
        w.Init(1101, "平原");
        w.SendMessage("GogoBattleNormal");
        // Level 0 fails the copy's level requirement. The result is only a prompt, and no spinner
        // is added to the camera.
        Game.ClientRoleInfo.role_level = 0;
        w.SendMessage("EnterScene");
        Assert.Equal(new[] { "等级达到1级才能进入" }, _Prompts);
        Assert.Equal(0, camera.transform.childCount);

        Game.ClientRoleInfo.role_level = 1;
        // At level 1 the chosen normal copy 1201 becomes current with battle level 2. The enter
        // request carries 1201, and the spinner is shown.
        w.SendMessage("EnterScene");
        Assert.Equal(1201, Game.CurSceneAttrInfo.ID);
        Assert.Equal(2, Game.CurSceneAttrInfo.BattleLevel);
        StructInt copy;
        Assert.Equal(C2S_ActionEnumEnum.C2S_COPY_ENTER_REQ, Sent(out copy));
        Assert.Equal(1201, copy.value);
        Assert.Equal(1, camera.transform.childCount);

        // The reply echoes the request body. Twenty frames let Loading pass on to BattleScene,
        // which leaves battle type 0 and copy 1201 current.
        Push(S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP, copy);
        EngineHost.Run(20);
        Assert.Equal("BattleScene", Application.loadedLevelName);
        Assert.Equal(0, Game.CurSceneAttrInfo.BattleType);
        Assert.Equal(1201, Game.CurSceneAttrInfo.ID);
    }

    [Fact] // battle-8
    public void EliteCopyShowsTodaysTriesAndBuysMore()
    {
        Connect();
        MessageBoxPrefab();
        Game.VipMgr.SetVipLevel_bw(1);
        // The hero-copy counts start empty and the current scene is 10101 before Init, so the
        // count label starts at 0 of 3.
        Game.Instance._HeroCopyCountInfoList = new List<StructCount>();
        Game.CurSceneAttrInfo.ID = 10101;
        BattleMapFlagWindow w = Window();
        // The third argument opens the window in elite mode, where the daily count label and the
        // reset purchase apply.
        w.Init(10101, "平原(英雄)", true);
        Assert.Equal("今日挑战次数\n(0/3)", w.m_Count.text);
        S2CStructCopyDayCount counts = new S2CStructCopyDayCount();
        counts.copy_day_count.Add(new StructCount { id = 10101, count = 1 });
        // A daily count for 10101 updates the open window without reopening it, and 1 of 3 tries
        // is now used.
        Push(S2C_ActionEnumEnum.S2C_COPY_DAILY_COUNT, counts);
        Assert.Equal("今日挑战次数\n(1/3)", w.m_Count.text);

        // In elite mode the auto-fight button offers a reset of the count for diamonds. OK sends
        // the copy id 10101 in the request.
        w.SendMessage("AutoFightClick");
        UIMessageBoxController box = w.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("花费10钻石重置副本次数？", box.m_LabelMessage.text);
        box.m_OkBtn.SendMessage("OnClick");
        StructInt copy;
        Assert.Equal(C2S_ActionEnumEnum.C2S_BUY_COPY_DAILY_COUNT_REQ, Sent(out copy));
        Assert.Equal(10101, copy.value);
        // At VIP 1 one reset is still allowed before the purchase. The server's buy reply uses it
        // up.
        Assert.True(Game.VipMgr.CanBuyScene());
        Push(S2C_ActionEnumEnum.S2C_BUY_COPY_DAILY_COUNT, new StructInt { value = 10101 });
        Assert.False(Game.VipMgr.CanBuyScene());
    }

    [Fact] // battle-9
    public void DemonInfoFillsItsLabelsAndAClickMovesTheMarker()
    {
        GameObject go = new GameObject("Demon");
        CDemonInfo info = go.AddComponent<CDemonInfo>();
        info.m_posTxt = W<UILabel>(go, "Pos");
        info.m_monsterName = W<UILabel>(go, "Monster");
        info.m_number = W<UILabel>(go, "Number");
        info.m_itemName = W<UILabel>(go, "Item");
        info.m_exp = W<UILabel>(go, "Exp");
        info.m_title = W<UILabel>(go, "Title");
        // The bag-size reply supplies the number label. SetData puts its five strings into their
        // labels in argument order.
        Push(S2C_ActionEnumEnum.S2C_ADD_LIFESTONE_BAG_SIZE_RESP, new StructInt { value = 6 });
        info.SetData("3-1", "骷髅王", "魔晶", "120", "魔神");
        Assert.Equal("3-1|骷髅王|魔晶|120|魔神|6", string.Join("|", info.m_posTxt.text, info.m_monsterName.text,
            info.m_itemName.text, info.m_exp.text, info.m_title.text, info.m_number.text));

        DemonClick spot = W<DemonClick>(go, "Spot");
        spot.transform.localPosition = new Vector3(40, 20, 0);
        spot.m_currentPosImg = W<UISprite>(go, "Marker").transform;
        // The click moves the marker to the spot's local position shifted 5 down on y, so (40, 20)
        // gives (40, 15).
        spot.SendMessage("OnClick");
        Assert.Equal(new Vector3(40, 15, 0), spot.m_currentPosImg.localPosition);
    }

    [Fact] // battle-20
    public void ReadyClipPlaysThenCallsTheBattleAndGoTextShowsUntilStopped()
    {
        GlobalObject();
        // A one-second clip registered under the path the ready effect loads it from.
        EngineHost.RegisterAsset("SpecialEffect/Scene/t_secne_06", new SpriteAnimationClip { name = "t_secne_06", length = 1f });
        Battle battle = new GameObject("Battle").AddComponent<Battle>();
        GameObject go = new GameObject("Ready");
        SpriteAnimation anim = go.AddComponent<SpriteAnimation>();
        BattlePlayReady_bw ready = go.AddComponent<BattlePlayReady_bw>();
        ready._messageTarget = battle.gameObject;

        // The message name passed in is sent to _messageTarget once the clip ends. It has not been
        // sent after 25 frames, but it has by 35.
        ready.BattleReadyPlay_bw("BattleBegin");
        Assert.True(anim.isPlaying);
        EngineHost.Run(25);
        Assert.Empty(battle.Got);
        EngineHost.Run(10);
        Assert.Equal(new[] { "BattleBegin" }, battle.Got);

        GameObject goText = new GameObject("GO");
        goText.AddComponent<Animation>();
        BitmapFontTextRenderer render = goText.AddComponent<BitmapFontTextRenderer>();
        BattlePlayGOText_bw go2 = goText.AddComponent<BattlePlayGOText_bw>();
        // The GO text starts inactive. Playing activates the object and its renderer and marks it
        // working; stopping clears all three again.
        goText.SetActive(false);
        go2.GOTextPlay();
        Assert.True(goText.activeSelf && render.visible && go2.Working);
        go2.GOTextStop();
        Assert.False(goText.activeSelf || render.visible || go2.Working);
    }

    [Fact] // battle-21
    public void TopCountersSpellTimeAndKillsInTheDigitFontAndTheMessageLineShows()
    {
        // A camera at y 100 with a screen height of 640 places the inactive counters at y 380 once
        // they show.
        GameObject cam = new GameObject("Camera2D");
        cam.transform.position = new Vector3(0, 100, 0);
        cam.AddComponent<Camera2D>().screenHeight = 640;
        GameObject top = new GameObject("PlayText");
        top.SetActive(false);
        BattlePlayText_bw counters = top.AddComponent<BattlePlayText_bw>();
        counters._battlePlayNumRender = W<BitmapFontTextRenderer>(top, "Num");
        counters._battlePlayTextRender = W<BitmapFontTextRenderer>(top, "Text");
        counters._battlePlayTimeRender = W<BitmapFontTextRenderer>(top, "Time");

        // 83.5 seconds are written in the digit font as the asserted string, and showing the time
        // also activates the counters' object.
        counters.BattlePlayTimeDisplay_bw(83.5f);
        Assert.Equal("01c23d50", counters._battlePlayTimeRender.text);
        Assert.True(top.activeSelf);
        Assert.Equal(380f, top.transform.position.y);
        // Showing the attack count hides the timer renderer. The number and text renderers take
        // their digit-font strings for 12 and 3.
        counters.BattlePlayAttackDisplay_bw(12);
        counters.SetBattlePlayAttackNum_bw(3);
        Assert.Equal("adkbc", counters._battlePlayNumRender.text);
        Assert.Equal("a", counters._battlePlayTextRender.text);
        Assert.False(counters._battlePlayTimeRender.visible);

        GameObject line = new GameObject("Message");
        BattlePlayMessage_bw msg = line.AddComponent<BattlePlayMessage_bw>();
        msg._battlePlayMsg = W<UILabel>(line, "Label");
        // The message line starts inactive and activates when a message is shown.
        line.SetActive(false);
        msg.BattlePlayMsgDisplay("首领出现");
        Assert.True(line.activeSelf);
        Assert.Equal("首领出现", msg._battlePlayMsg.text);
    }

    static void Touch(float x, float y)
    {
        // Adds a touch at screen pixels (x, y) to the static touch list. It stays there until a
        // test removes it or Dispose clears the list.
        Input.touches.Add(new Touch { position = new Vector2(x, y) });
    }

    [Fact] // battle-17
    public void JoystickTakesForceAndDirectionFromTheNearestTouchInRange()
    {
        // With _uiRootScale 1, the pixel numbers below apply without scaling.
        CameraSetupMgr_bw._uiRootScale = 1f;
        GameObject go = new GameObject("Joystick");
        JoystickAlignConfig_bw align = go.AddComponent<JoystickAlignConfig_bw>();
        // Anchored left and bottom at (96, 128) pixels, the joystick lands at viewport (0.1, 0.2).
        // Those ratios fit a 960 by 640 screen, which the HUD positions also use.
        align._alignType = GUITextureDrawType_bw.LEFT | GUITextureDrawType_bw.BOTTOM;
        align._textureDrawX = 96;
        align._textureDrawY = 128;
        Joystick_bw stick = go.AddComponent<Joystick_bw>();
        EngineHost.Step();
        Assert.Equal(new Vector3(0.1f, 0.2f, 0), go.transform.position);

        // The touch at (700, 500) is out of range. The touch at (126, 168) is offset (30, 40) from
        // the centre (96, 128), a length of 50, so the direction is (0.6, 0.8) and the force is
        // 2500, the squared length.
        Touch(700, 500);
        Touch(126, 168);
        EngineHost.Step();
        Assert.Equal(2500f, stick.Force, 2);
        Assert.Equal(0.6f, stick.Position.x, 4);
        Assert.Equal(0.8f, stick.Position.y, 4);
        // Lifting the touch drops the force to 0, while the last direction is kept.
        Input.touches.RemoveAt(1);
        EngineHost.Step();
        Assert.Equal(0f, stick.Force);
        Assert.Equal(0.6f, stick.Position.x, 4);
    }

    [Fact] // battle-18
    public void AttackButtonIsDownOnTheFirstFrameOfAPressAndIgnoresPressesWhileCooling()
    {
        CameraSetupMgr_bw._uiRootScale = 1f;
        GameObject go = new GameObject("Attack");
        // Viewport (0.9, 0.2) is pixel (864, 128), so the touch at (870, 130) lands on the button.
        go.transform.position = new Vector3(0.9f, 0.2f, 0);
        AttackBtn_bw btn = go.AddComponent<AttackBtn_bw>();
        btn._backTx2D = new Texture2D(100, 100);
        Touch(870, 130);
        EngineHost.Step();
        // Down is true only on the first frame of a press. Press stays true while the touch is
        // held.
        Assert.True(btn.Press && btn.Down);
        EngineHost.Step();
        Assert.True(btn.Press);
        Assert.False(btn.Down);

        // Setting both cooldowns clears Press on the next frame even though the touch is still
        // held. Once CurrentCoolDownTime is back to 0, the held touch reads as Down again, that
        // is, as a new press.
        btn.SetCoolDown_bw(0.5f);
        btn.SetPublicCoolDown_bw(3f);
        EngineHost.Step();
        Assert.False(btn.Press);
        EngineHost.Run(15);
        Assert.Equal(0f, btn.CurrentCoolDownTime);
        EngineHost.Step();
        Assert.True(btn.Down);
    }

    [Fact] // battle-22
    public void BeastStandsBehindItsOwnerAndRunsAfterHim()
    {
        GameObject near = new GameObject("NearMap");
        near.AddComponent<MoveArea_bw>().TopMax = 500;
        near.AddComponent<NearMapArea_bw>();
        GameObject owner = new GameObject("Player");
        owner.transform.position = new Vector3(300, 100, 0);
        owner.AddComponent<ActionMgr_bw>();
        GameObject go = new GameObject("Beast");
        go.AddComponent<ActionMgr_bw>();
        BeastMgr_bw beast = go.AddComponent<BeastMgr_bw>();

        // Init places the beast 60 behind its owner on x at the same y: an owner at (300, 100)
        // puts it at (240, 100). Its depth tracks y: 900 at y 100, 850 at y 150.
        beast.Init(owner, 2);
        Assert.Equal(new Vector3(240, 100, 0), go.transform.position);
        Assert.Equal(900, beast.Action.SpriteRender.depth);
        Assert.True(beast.Visible);
        // Moving the owner switches the beast to running on the next frame. Within 90 frames it
        // stands again at the same 60 offset, (540, 150).
        owner.transform.position = new Vector3(600, 150, 0);
        EngineHost.Step();
        Assert.Equal(EBeastState.E_RUN, beast.CurrState);
        EngineHost.Run(90);
        Assert.Equal(EBeastState.E_STAND, beast.CurrState);
        Assert.Equal(new Vector3(540, 150, 0), go.transform.position);
        Assert.Equal(850, beast.Action.SpriteRender.depth);

        // a beast without an owner stands and its frames go on
        GameObject alone = new GameObject("Beast2");
        alone.AddComponent<ActionMgr_bw>();
        // With no owner, Init has to leave the beast standing. The check is five frames that raise
        // no engine error.
        alone.AddComponent<BeastMgr_bw>().Init(null, 2);
        EngineHost.Run(5);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact] // battle-23
    public void AcceptingAGuidedQuestOpensItsButtonThenTheNpcDialog()
    {
        Game.Instance.InitData_bw();
        GameObject main = new GameObject("MainUIPanel");
        // MainUIPanel carries UICommonCtrl and the Battle recorder. The recorder takes the
        // OpenBottomVertical and OpenBottomHorizontal messages, so each button the guide opens
        // appears in Got.
        main.AddComponent<UICommonCtrl>();
        Battle opened = main.AddComponent<Battle>();
        GuidePopUp_bw shown = null;
        BeginnerGuideMgr.OnShowBeginnerGuideDialog onDialog = pop => shown = pop;
        Game.GuideMgr.ShowBeginnerGuideDialog += onDialog;

        // Accepting quest 1001 opens PetBtn through the panel and raises the beginner dialog. The
        // handler captures the dialog before it is removed.
        Push(S2C_ActionEnumEnum.S2C_MISSION_GET_RESP, new StructInt { value = 1001 });
        Game.GuideMgr.ShowBeginnerGuideDialog -= onDialog;
        Assert.Equal(new[] { "PetBtn" }, opened.Got);
        Assert.True(Game.GuideMgr.CheckBtnActived_bw("PetBtn"));
        Assert.Equal("跟我来", shown.Text);
        Assert.True(Game.GuideMgr.ShowGuideDialog);
    }

    [Fact] // battle-25
    public void GuideOpensTheButtonsAndTabsOfTheQuestsTaken()
    {
        Game.Instance.InitData_bw();
        S2CStructMissions story = new S2CStructMissions();
        // Quest 1001 is accepted and 1003 is not. With these states, InitOpenedButton opens BagBtn
        // and then SkillBtn, and PetBtn stays closed.
        story.missions.Add(new StructMissionState { mission_id = 1001, state = (int)QuestStatus_bw.Accepted, level = 1 });
        story.missions.Add(new StructMissionState { mission_id = 1003, state = (int)QuestStatus_bw.UnAccept, level = 1 });
        Push(S2C_ActionEnumEnum.S2C_MISSION_STATE, story);
        Battle opened = new GameObject("MainUIPanel").AddComponent<Battle>();
        Game.GuideMgr.InitOpenedButton();
        Assert.Equal(new[] { "BagBtn", "SkillBtn" }, opened.Got);
        Assert.False(Game.GuideMgr.CheckBtnActived_bw("PetBtn"));

        // InitTabBtnInPanel finds the panel by name, so the object carries the clone's name. TabA
        // stays enabled and gets its radio sprite; TabB is disabled at both its collider and its
        // button.
        GameObject panel = new GameObject("SkillUp3(Clone)");
        BoxCollider tabA = W<BoxCollider>(panel, "TabA");
        UIRadioButton radio = tabA.gameObject.AddComponent<UIRadioButton>();
        BoxCollider tabB = W<BoxCollider>(panel, "TabB");
        UIImageButton image = tabB.gameObject.AddComponent<UIImageButton>();
        Game.GuideMgr.InitTabBtnInPanel("SkillUp3(Clone)");
        Assert.True(tabA.enabled);
        Assert.Equal("biaoqian", radio.UnactiveSprite);
        Assert.False(tabB.enabled);
        Assert.False(image.enable);
    }

    [Fact] // battle-24
    public void ArenaLossLeavesAHintTheCityShowsOnceItIsUp()
    {
        GuideTests.HintBoxPrefab();
        GameObject hall = new GameObject("GameHallUI(Clone)");
        // An arena end with result 2 leaves a hint pending. The guide manager's Update runs by
        // hand after each engine step.
        Push(S2C_ActionEnumEnum.S2C_PVAI_END_RESP, new S2CStructPvaiEnd { result = 2 });
        for (int i = 0; i < 60; i++)
        {
            EngineHost.Step();
            Game.GuideMgr.Update();
            // At frame 30 no hint has shown because no city exists yet. Creating GameCityMgr_bw
            // then lets the later frames show the hint under the hall.
            if (i == 30)
            {
                Assert.Null(hall.GetComponentInChildren<UIBeginnerGuideHint_bw>());
                new GameObject("City").AddComponent<GameCityMgr_bw>();
            }
        }
        UIBeginnerGuideHint_bw shown = hall.GetComponentInChildren<UIBeginnerGuideHint_bw>();
        Assert.Equal("提示", shown._TitleLbl.text);
        Assert.Equal("打开背包换上更好的装备", shown._RewardTxt.text);
    }

    [Fact] // guide: a copy entered, then passed for the first time, opens its hero copy's tip in the hall
    public void FirstPassOfAnEnteredCopyShowsItsHeroCopyInTheHall()
    {
        GuideTests.HintBoxPrefab();
        EngineHost.RegisterPrefab("PrefabN/UI/OpenSpecialCopy", () =>
        {
            GameObject tip = new GameObject("OpenSpecialCopy");
            tip.AddComponent<UIFade>();
            tip.AddComponent<OpenSpecialCopyUI>()._NameLabel = W<UILabel>(tip, "Name");
            return tip;
        });
        // Copy 1101 is entered and then passed for the first time, and that sequence triggers the
        // tip. The hall and city exist before the 30 frames in which the guide shows it.
        Game.CurSceneAttrInfo.ID = 1101;
        Push(S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP, new StructInt { value = 1101 });
        Passed(1101, 3);
        GameObject hall = new GameObject("GameHallUI(Clone)");
        new GameObject("City").AddComponent<GameCityMgr_bw>();
        for (int i = 0; i < 30; i++)
        {
            EngineHost.Step();
            Game.GuideMgr.Update();
        }

        Assert.Equal("平原(英雄)", hall.GetComponentInChildren<OpenSpecialCopyUI>()._NameLabel.text);
    }

    // the request of this id the server got
    Server.Request Request(int id)
    {
        // Unlike Sent, this looks for one message id, so other requests sent in between do not
        // hide it. After 2 seconds with no match, Find returns null.
        for (int i = 0; i < 200 && !_Server.Received().Exists(r => r.MsgId == id); i++)
        {
            Thread.Sleep(10);
        }
        return _Server.Received().Find(r => r.MsgId == id);
    }

    // role 7 in copy's battle (1101 has no orders), its fight attributes answered
    BattleMgr_bw StartBattleWithPlayer(int copy)
    {
        Game.ClientRoleInfo.role_id = 7;
        // The Camera2D is created before the battle manager, so it already exists on the manager's
        // first frame.
        new GameObject("Camera2D").AddComponent<Camera2D>();
        BattleMgr_bw battle = StartBattle(new AudioClip(), copy);
        // The reply answers the fight-attribute request sent on that first frame. Once it arrives,
        // role 7 joins the battle as the main player.
        Push(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { blood = 100 });
        return battle;
    }

    // copy 1101 entered: its map and music, the music player, then the battle manager's first frame
    BattleMgr_bw StartBattle(AudioClip music, int copy = 1101)
    {
        Connect();
        GlobalObject();
        // Registered under the names that the copies used here load for their music and map. The
        // map only needs a MoveArea_bw.
        EngineHost.RegisterAsset("music", music);
        EngineHost.RegisterPrefab("map", () => new GameObject("Map").AddComponent<MoveArea_bw>().gameObject);
        new GameObject("MusicGameObject").AddComponent<MusicChoose_bw>();
        Game.CurSceneAttrInfo.ID = copy;
        Game.CurSceneAttrInfo.BattleType = 0;
        BattleMgr_bw battle = new GameObject("BattleMgr").AddComponent<BattleMgr_bw>();
        // One step runs the battle manager's first frame. That frame sends the fight-attribute
        // request, starts the copy music and loads the map.
        EngineHost.Step();
        return battle;
    }

    [Fact] // battle-10
    public void BattleSceneAsksForThePlayerPlaysTheCopyMusicAndLoadsItsMap()
    {
        AudioClip music = new AudioClip();
        StartBattle(music);
        MusicChoose_bw player = GameObject.Find("MusicGameObject").GetComponent<MusicChoose_bw>();
        StructInt none;
        // Sent returns the newest request, which here is the one from the first frame.
        Assert.Equal(C2S_ActionEnumEnum.C2S_ROLE_FIGHT_ATTR_REQ, Sent(out none));
        Assert.Same(music, player.GetComponent<AudioSource>().clip);
        Assert.True(player.GetComponent<AudioSource>().loop);
        Assert.NotNull(GameObject.Find("Map(Clone)"));
    }

    [Fact] // battle-14
    public void LostConnectionInBattleOpensTheDisconnectPanelAndClearsTheScene()
    {
        BattleMgr_bw battle = StartBattle(new AudioClip());
        Game.Instance.InitGame_bw();
        List<string> opened = new List<string>();
        Game.OpenUIPanelDelegate onOpen = (attr, name) => opened.Add(name);
        Game.Instance.OpenUIPanelEvt += onOpen;
        // Stopping the server drops the connection. ProcessMsg is pumped by hand every 10 ms for
        // up to 5 seconds, until the game asks for a panel.
        _Server.Stop();
        for (int i = 0; i < 500 && opened.Count == 0; i++)
        {
            Game.ClientNetWork.ProcessMsg();
            Thread.Sleep(10);
        }
        Game.Instance.OpenUIPanelEvt -= onOpen;
        // One more step lets the scene clear-out run, after which the map clone is gone.
        EngineHost.Step();
        Assert.Contains("disconnect", opened);
        Assert.Null(GameObject.Find("Map(Clone)"));

        // Destroying the battle manager restores the time scale to 1 even when it was 0.
        Time.timeScale = 0f;
        UnityEngine.Object.Destroy(battle.gameObject);
        EngineHost.Step();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact] // battle-12
    public void MonsterTheServerSpawnsJoinsTheEnemiesOfItsOrder()
    {
        BattleMgr_bw battle = StartBattle(new AudioClip());
        // Monster 101 joins order 1 as actor 5. Monster id 999 is refused and leaves no actor 6.
        Assert.True(battle.AddBattleBeforMonsterMessage_bw(101, 1, 5, new Vector3(400, 200, 0), 0, 1, 1f));
        ActorObjectPojo_bw monster = battle.GetActorObject_bw(5);
        Assert.True(monster.Valid);
        Assert.Equal(1, monster.BattleSceneOrderId);
        Assert.False(battle.AddBattleBeforMonsterMessage_bw(999, 1, 6, Vector3.zero, 0, 1, 1f));
        Assert.Null(battle.GetActorObject_bw(6));
    }

    [Fact] // battle-15
    public void CameraFollowsTheActorItIsPutOnAndBattlePrefabsLoadOnce()
    {
        BattleMgr_bw battle = StartBattle(new AudioClip());
        battle.BattlePause_bw();
        GameObject camera = new GameObject("Camera2D");
        battle.AddBattleBeforMonsterMessage_bw(101, 1, 5, new Vector3(400, 200, 0), 0, 1, 1f);
        ActorObjectPojo_bw monster = battle.GetActorObject_bw(5);
        monster._gameObject.transform.position = new Vector3(400, 200, 0);
        // Attached to the monster, the camera moves to its x on the next step, which is 400.
        battle.AddCameraMgr_bw(monster);
        EngineHost.Step();
        Assert.Equal(400f, camera.transform.position.x);
        // After detaching, moving the monster to 700 leaves the camera at 400.
        battle.RmCameraMgr_bw(monster);
        EngineHost.Step();
        monster._gameObject.transform.position = new Vector3(700, 200, 0);
        EngineHost.Step();
        Assert.Equal(400f, camera.transform.position.x);
        // This battle has no friendly actor, so none can be picked.
        Assert.Null(battle.GetRandomFriendActor_bw());

        // The goods prefab is loaded on the first request and then kept. Registering the path
        // again does not change what later calls return.
        GameObject goods = EngineHost.RegisterPrefab("PrefabN/BattlePlayer/Goods_bw", () => new GameObject("Goods"));
        Assert.Same(goods, battle.GetBattleGoodsPrefab_bw());
        EngineHost.RegisterPrefab("PrefabN/BattlePlayer/Goods_bw", () => new GameObject("Other"));
        Assert.Same(goods, battle.GetBattleGoodsPrefab_bw());
    }

    // the battle scene: the music player, cameras, name plates' panel and the battle manager with its
    // auto-fight button, summary and damage numbers (and what more sets); map "map" is 400 wide.
    // 60 frames a second: PlayerAIMgr_bw re-checks an attack every 30 ms and only walks to its target between checks
    internal static void BattleScene(Action<BattleMgr_bw> more = null)
    {
        // One engine step is 1/60 s, so 60 frames make a second.
        EngineHost.FixedStep = 1f / 60f;
        GlobalObject();
        LoadingScene();
        // The map's RightMax is 400, the right edge of walking.
        EngineHost.RegisterPrefab("map", () => Add<MoveArea_bw>(new GameObject("Map"), a => a.RightMax = 400).gameObject);
        GameObject num = EngineHost.RegisterPrefab("Test/DamageNum", () => new GameObject("Num").AddComponent<BitmapFontTextRenderer>().gameObject);
        // The scene factory runs when Loading opens BattleScene. It builds the objects the battle
        // manager reads when it wakes.
        EngineHost.RegisterScene("BattleScene", () =>
        {
            new GameObject("MusicGameObject").AddComponent<MusicChoose_bw>();
            new GameObject("Camera2D").AddComponent<Camera2D>().gameObject.AddComponent<Camera>();
            new GameObject("Camera").AddComponent<Camera>();
            new GameObject("PanelDisplayName");
            GameObject mgr = new GameObject("BattleMgr");
            // Add sets every link before the battle manager's Awake.
            Add<BattleMgr_bw>(mgr, b =>
            {
                b._autoFightGo = new GameObject("AutoFight");
                // The auto-fight object's click is routed to OnClickAutoFight_bw on the manager,
                // which is why tests toggle auto-fight by sending OnClick to _autoFightGo.
                Button(b._autoFightGo, mgr, "OnClickAutoFight_bw");
                b._summaryUINew = Add<BattleSummaryUI_bw>(new GameObject("Summary"), u => u._killLabel = W<UILabel>(u.gameObject, "Kills"));
                // The summary starts hidden. Tests treat it becoming active as the sign that the
                // copy has ended.
                b._summaryUINew.gameObject.SetActive(false);
                b._damageNum = Add<DamageNum_bw>(new GameObject("DamageNum"), d => d._damgeNumPrefab = num);
                b._playerOperateUI = Hud();
                // more runs inside the same Add callback, so any links it sets are also in place
                // before Awake.
                if (more != null)
                {
                    more(b);
                }
            });
        });
    }

    // the battle HUD: the joystick at (96, 128) on the screen, the attack button at (864, 128), skill buttons 1..4 at y 320, x 864 to 576
    static PlayerOperateObejctMgr_bw Hud()
    {
        GameObject hud = new GameObject("PlayerOperate");
        return Add<PlayerOperateObejctMgr_bw>(hud, u =>
        {
            // The joystick sits at viewport (0.1, 0.2), pixel (96, 128) on the 960 by 640 screen.
            u._joystick = Child(hud, "Joystick");
            u._joystick.transform.position = new Vector3(0.1f, 0.2f, 0);
            u._joystick.AddComponent<Joystick_bw>();
            u._normalAttack = HudButton(hud, 0.9f, 0.2f);
            u._skillAttack1 = HudButton(hud, 0.9f, 0.5f);
            u._skillAttack2 = HudButton(hud, 0.8f, 0.5f);
            u._skillAttack3 = HudButton(hud, 0.7f, 0.5f);
            u._skillAttack4 = HudButton(hud, 0.6f, 0.5f);
        });
    }

    static GameObject HudButton(GameObject hud, float x, float y)
    {
        GameObject go = Child(hud, "Button");
        go.transform.position = new Vector3(x, y, 0);
        // Each button gets its own 100 by 100 back texture, as in the attack button test.
        go.AddComponent<AttackBtn_bw>()._backTx2D = new Texture2D(100, 100);
        return go;
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineHost.Step();
            // Game.Instance.Update runs after every engine step. The scene-driven battle tests
            // advance time only through this pair.
            Game.Instance.Update();
        }
    }

    // the joystick pushed right until the first monster of the order stands (c101: its 101s at the map's left edge), then released
    static void WalkIn(BattleMgr_bw battle)
    {
        // (146, 128) is 50 pixels right of the joystick centre (96, 128), a full push to the
        // right. The player walks for up to 300 frames, until an enemy stands.
        Touch(146, 128);
        for (int i = 0; i < 300 && battle._enemyList.Count == 0; i++)
        {
            Frames(1);
        }
        // Releasing the touch and stepping one more frame leave the player standing.
        Input.touches.Clear();
        Frames(1);
    }

    // the copy entered by the copy-enter reply; role 7 of profession 1 and its fight attributes
    BattleMgr_bw EnterCopy(int copy, long fight = 10)
    {
        Connect();
        BattleScene();
        // The role is replaced whole: id 7, profession 1, name Ann and level 9, which the name
        // plate shows as "Lv.9 Ann".
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 7, profession = 1, role_name = "Ann", role_level = 9, beast = new StructPetInformation() };
        Game.CurSceneAttrInfo.ID = copy;
        // The enter reply takes the game through Loading into the registered BattleScene. The loop
        // steps up to 100 times until the manager exists.
        Push(S2C_ActionEnumEnum.S2C_COPY_ENTER_RESP, new StructInt { value = copy });
        for (int i = 0; i < 100 && BattleMgr_bw.Instance == null; i++)
        {
            EngineHost.Step();
        }
        // fight becomes common_fight, the player's hit in the copy comments: 10 by default, and
        // 1000 to kill 103 in one blow.
        Push(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { blood = 100, common_fight = fight });
        EngineHost.Step();
        return BattleMgr_bw.Instance;
    }

    // c102: order 1 two 104 (life 20); order 2 boss 105 (life 30) and two 101; the player hits 10
    [Fact] // battle-11/13/16
    public void TwoOrderCopyWonByAutoFightReportsKillsStarsBossAndComboThenLeadsToTheCity()
    {
        BattleMgr_bw battle = EnterCopy(102);
        // The 30 money the player carries is what the copy-out request reports.
        battle._mainPlayerObject._anyMoney = 30;
        battle._autoFightGo.SendMessage("OnClick");
        // Up to 6000 frames, 100 seconds at 60 per second, are allowed for the summary to show.
        for (int i = 0; i < 6000 && !battle._summaryUINew.gameObject.activeSelf; i++)
        {
            EngineHost.Step();
            Game.Instance.Update();
        }
        C2SStructCopyOut sent = Body<C2SStructCopyOut>(Request(C2S_ActionEnumEnum.C2S_COPY_OUT_REQ));
        // The won copy reports result 1, 3 stars, boss 105 and money 30, and auto-fight is
        // switched off.
        Assert.Equal(new[] { 102, 1, 3, 105, 30 }, new[] { sent.copy_id, sent.result, sent.star, sent.boss_id, sent.money });
        Assert.False(battle._autoFightGo.activeSelf);
        Assert.InRange(sent.max_combo, 5, 7);
        // The kills by monster are two 104s from order 1, boss 105, and two 101s from order 2.
        // Their sum of 5 is the summary's kill label.
        Assert.Equal("101:2 104:2 105:1", string.Join(" ", sent.monsters.OrderBy(m => m.monster_id).Select(m => m.monster_id + ":" + m.count)));
        Assert.Equal("5", battle._summaryUINew._killLabel.text);
        // Clicking the summary sets GameCity as the next scene.
        battle._summaryUINew.SendMessage("OnClick");
        Assert.Equal("GameCity", Game.NextScene);
    }

    // c103: blood goods 300 along, then 103 (life 1000) hitting 30 every 2 s
    [Fact] // battle-16
    public void HitsTakeLifeAndShowTheirNumberAndBelowEightyPercentAutoFightGoesForBlood()
    {
        BattleMgr_bw battle = EnterCopy(103);
        battle._autoFightGo.SendMessage("OnClick");
        GameObject player = battle._mainPlayerObject._gameObject;
        List<string> shown = new List<string>();
        // Frames run until the player stands at (300, 0, 0), where the blood goods lie, for at
        // most 900. Every frame collects the text of each digit-font renderer in the scene.
        for (int i = 0; i < 900 && player.transform.position != new Vector3(300, 0, 0); i++)
        {
            EngineHost.Step();
            Game.Instance.Update();
            foreach (BitmapFontTextRenderer r in UnityEngine.Object.FindObjectsOfType(typeof(BitmapFontTextRenderer)))
            {
                shown.Add(r.text);
            }
        }
        Assert.Equal(battle._goodsList[0].transform.position, player.transform.position);
        // One hit of 30 out of 100 life leaves 0.7, below 0.8, and that sends auto-fight to the
        // goods instead of the monster.
        Assert.Equal(0.7f, battle._mainPlayerObject._beAttackMgr.GetLifePercent_bw(), 3);
        Assert.True(battle._enemyList.Values.Single()._beAttackMgr.Life < 1000);
        Assert.Contains("da", shown);
        Assert.Contains("ba", shown);
    }

    // c103: goods 201 beside 103 (life 1000) in its one order; the player hits 1000
    [Fact] // battle-13
    public void CopyWhoseOrderHoldsGoodsIsWonWhenItsMonstersDie()
    {
        BattleMgr_bw battle = EnterCopy(103, 1000);
        battle._autoFightGo.SendMessage("OnClick");
        for (int i = 0; i < 6000 && !battle._summaryUINew.gameObject.activeSelf; i++)
        {
            EngineHost.Step();
            Game.Instance.Update();
        }
        C2SStructCopyOut sent = Body<C2SStructCopyOut>(Request(C2S_ActionEnumEnum.C2S_COPY_OUT_REQ));
        // The goods in the order are not reported as kills; only 103 is.
        Assert.Equal(new[] { 103, 1 }, new[] { sent.copy_id, sent.result });
        Assert.Equal("103:1", string.Join(" ", sent.monsters.Select(m => m.monster_id + ":" + m.count)));
    }

    // the copy scene's one order: the rows given, goods 201 behind them
    static void OrderWithGoodsBehind(string scene, string monsters)
    {
        // The goods row comes after the given rows in the same Monster array.
        string goods = "{\"MonID\":\"201\",\"MonNum\":1,\"MonStyle\":\"Cargo\",\"MonAppear\":1,\"ColumnNum\":300}";
        string json = "{\"CopyStructure\":[{\"Monster\":[" + monsters + "," + goods + "]}]}";
        // Registered under the path the scene's data is read from, so the copy's single order is
        // this array.
        EngineHost.RegisterAsset("Data/Scenes/" + scene, new TextAsset(scene, System.Text.Encoding.UTF8.GetBytes(json)));
    }

    // c103 (life 1000) killed at the first blow of the player's 1000, before the goods' turn comes
    [Fact] // battle-13
    public void GoodsBehindMonstersKilledAtOnceComeInWhenTheOrderEnds()
    {
        OrderWithGoodsBehind("c103", "{\"MonID\":\"103\",\"MonNum\":1,\"MonStyle\":\"normal\"}");
        BattleMgr_bw battle = EnterCopy(103, 1000);
        battle._autoFightGo.SendMessage("OnClick");
        for (int i = 0; i < 6000 && !battle._summaryUINew.gameObject.activeSelf; i++)
        {
            Frames(1);
        }
        // 103 dies at once, and the goods still enter when the order ends, exactly once.
        Assert.Equal(201, battle._goodsList.Single().Data.ID);
        Assert.Equal(1, Body<C2SStructCopyOut>(Request(C2S_ActionEnumEnum.C2S_COPY_OUT_REQ)).result);
    }

    // c101: two 101s (life 1, hitting 0) at the map's left edge
    [Fact] // battle-13
    public void GoodsBehindStandingMonstersComeInOnceAndTheOrderEndsWhenTheMonstersDie()
    {
        OrderWithGoodsBehind("c101", "{\"MonID\":\"101\",\"MonNum\":2,\"MonStyle\":\"normal\"}");
        BattleMgr_bw battle = EnterCopy(101);
        WalkIn(battle);
        // For 180 frames the monsters neither die on their own nor hurt the player. Both stay, and
        // the goods have come in once.
        Frames(180);
        Assert.Equal(2, battle._enemyList.Count);
        Assert.Equal(201, battle._goodsList.Single().Data.ID);
        // Pressing attack at (864, 128) kills both 101s (life 1) within 10 frames. That ends the
        // order and wins the copy.
        Touch(864, 128);
        Frames(10);
        Assert.Equal(1, Body<C2SStructCopyOut>(Request(C2S_ActionEnumEnum.C2S_COPY_OUT_REQ)).result);
    }

    // c101: the first order opens once the player is past x 20; the map's left edge is 0
    [Fact] // battle-17: the joystick operates the player
    public void JoystickWalksThePlayerWithinTheMapUntilTheOrderOpensAndReleasingStopsHim()
    {
        BattleMgr_bw battle = EnterCopy(101);
        Transform player = battle._mainPlayerObject._gameObject.transform;
        // (46, 128) is a full push to the left. At the map's left edge, 0, the player does not
        // move.
        Touch(46, 128);
        Frames(10);
        Assert.Equal(Vector3.zero, player.position);
        Input.touches.Clear();
        WalkIn(battle);
        Assert.True(battle._mainPlayerObject._gameObject.GetComponent<PlayerOperatorMgr_bw>().Role);
        float x = player.position.x;
        // The order opens between x 20 and 30 and stops the walk. After release the player keeps
        // that x.
        Assert.InRange(x, 20f, 30f);
        Frames(10);
        Assert.Equal(x, player.position.x);
    }

    // c101 before its order opens: nothing stands for the AI to attack (the AI walks the player each frame, so the joystick can't show it)
    [Fact] // battle-18: with auto-fight on the buttons are not the player's
    public void WithAutoFightOnTheAttackButtonStartsNoAttack()
    {
        BattleMgr_bw battle = EnterCopy(101);
        battle._autoFightGo.SendMessage("OnClick");
        // With auto-fight on, the touch on the attack button is ignored, and the normal attack
        // index stays 0.
        Touch(864, 128);
        Frames(1);
        Assert.Equal(0, battle._mainPlayerObject._gameObject.GetComponent<NormalAttackMgr_bw>()._currenNormalAttackIndex);
    }

    // c101: the 101s (life 1) at x 0; the player's attack reaches 100 either side of him
    [Fact] // battle-18: the attack button operates the player
    public void AttackButtonKillsTheMonsterStandingInTheAttacksAreaOnly()
    {
        BattleMgr_bw battle = EnterCopy(101);
        WalkIn(battle);
        Transform player = battle._mainPlayerObject._gameObject.transform;
        ActorObjectPojo_bw monster = battle._enemyList.Values.First();
        Touch(146, 128);
        // The player walks right until past x 110, beyond the 100 reach from the monsters at x 0,
        // so the attack leaves the monster's life at 1.
        for (int i = 0; i < 100 && player.position.x <= 110; i++)
        {
            Frames(1);
        }
        Input.touches.Clear();
        Touch(864, 128);
        Frames(1);
        Assert.Equal(1, monster._beAttackMgr.Life);
        Input.touches.Clear();
        // Twelve frames of walking left bring the player back within reach. The next attack kills
        // the monster and ends its Working state.
        Touch(46, 128);
        Frames(12);
        Input.touches.Clear();
        Touch(864, 128);
        Frames(1);
        Assert.Equal(0, monster._beAttackMgr.Life);
        Assert.False(monster.Working);
    }

    // skill bar: 101 (旋风斩, icon jineng01, 150 wide)
    [Fact] // battle-18: a skill button operates the player
    public void SkillButtonShowsTheBarSkillsIconAndCastsItOnTheMonster()
    {
        // The skill list arrives before entering, so the bar is ready when the battle starts.
        // Skill 101 at index 1 goes on the first skill button.
        S2CStructSkills all = new S2CStructSkills();
        all.skills.Add(new StructSkill { skill_id = 101, skill_level = 1, skill_index = 1 });
        Push(S2C_ActionEnumEnum.S2C_SKILLS_RESP, all);
        Texture2D icon = new Texture2D(64, 64);
        EngineHost.RegisterAsset("Textures/UI/Skill/jineng01", icon);
        BattleMgr_bw battle = EnterCopy(101);
        WalkIn(battle);
        AttackBtn_bw button = battle._playerOperateUI._skillAttack1.GetComponent<AttackBtn_bw>();
        // The icon is read by reflection because _skillIconTx2D is a private instance field.
        Assert.Same(icon, typeof(AttackBtn_bw).GetField("_skillIconTx2D", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(button));
        ActorObjectPojo_bw monster = battle._enemyList.Values.First();
        // (864, 320) is the first skill button. One frame casts 101 and kills the monster.
        Touch(864, 320);
        Frames(1);
        SkillPojo_bw skill = battle._mainPlayerObject._gameObject.GetComponent<SkillAttackMgr_bw>()._skillList.Single();
        Assert.Equal(101, skill.Id);
        Assert.True(skill.BeginTime > 0);
        Assert.Equal(0, monster._beAttackMgr.Life);
    }

    [Fact] // city-7
    public void PlayerAndMonsterEnterWithTheirNamePlatesWhichFollowThem()
    {
        // The name plate prefab the battle instantiates for each actor.
        EngineHost.RegisterPrefab("PrefabN/BattlePlayer/PlayerName_bw", () =>
        {
            GameObject plate = new GameObject("Plate");
            return Add<PlayerNameDisplay_bw>(plate, d =>
            {
                d.UIName = Label(plate, "Name");
                d.UIRank = Child(plate, "Rank").AddComponent<UISprite>();
                d.UIVip = Child(plate, "Vip").AddComponent<UISprite>();
                d.UIKnight = Child(plate, "Knight").AddComponent<UISprite>();
            }).gameObject;
        });
        BattleMgr_bw battle = EnterCopy(103);
        PlayerNameDisplay_bw mine = battle._mainPlayerObject._displayName;
        Assert.Equal("Lv.9 Ann", mine.UIName.text);
        Assert.Same(GameObject.Find("PanelDisplayName").transform, mine.transform.parent);
        battle._autoFightGo.SendMessage("OnClick");
        // Auto-fight walks the player until the monster appears. A second click turns it off, so
        // the player stays put for the plate check.
        for (int i = 0; i < 600 && battle._enemyList.Count == 0; i++)
        {
            EngineHost.Step();
        }
        battle._autoFightGo.SendMessage("OnClick");
        PlayerNameDisplay_bw his = battle._enemyList.Values.Single()._displayName;
        Assert.Equal("山贼", his.UIName.text);
        Assert.True(his.Visible);
        GameObject player = battle._mainPlayerObject._gameObject;
        player.transform.position = new Vector3(120, 80, 0);
        EngineHost.Step();
        // The plate tracks a point 120 above the player. That point goes through the 2D camera's
        // screen position into the plate camera's world, and z is forced to 0.
        Vector3 at = mine.camera.ScreenToWorldPoint(mine.camera2d.WorldToScreenPoint(player.transform.position + new Vector3(0, 120, 0)));
        Assert.Equal(new Vector3(at.x, at.y, 0), mine.transform.position);
    }

    [Fact] // battle-15
    public void ScriptedMoveLocksThePlayerUntilHeArrives()
    {
        BattleMgr_bw battle = StartBattleWithPlayer(101);
        EngineHost.Step();
        PlayerOperatorMgr_bw ops = battle._mainPlayerObject._gameObject.GetComponent<PlayerOperatorMgr_bw>();
        // The scripted move takes control from the player at once. After 10 frames he has arrived
        // at x 10, and control and operation are back.
        battle.PlayerMovePosition_bw(battle._mainPlayerObject, new Vector3(10, 0, 0));
        Assert.False(ops.Role);
        EngineHost.Run(10);
        Assert.True(ops.Role && ops.OperateEnable_bw);
        Assert.Equal(10f, battle._mainPlayerObject._gameObject.transform.position.x);
    }

    [Fact] // battle-11
    public void PlayerJoinsAndWalkingInOpensTheFirstOrderOfTheRoom()
    {
        BattleMgr_bw battle = StartBattleWithPlayer(101);
        // Battle type 1 with room 9 turns opening an order into a round trip to the server.
        battle.BattleType = 1;
        Game.CurSceneAttrInfo.RoomId = 9;
        battle._battlePlayMessage = W<BattlePlayMessage_bw>(battle.gameObject, "Message");
        battle._battlePlayMessage._battlePlayMsg = W<UILabel>(battle._battlePlayMessage.gameObject, "Text");
        EngineHost.Step();
        Assert.Same(battle.GetActorObject_bw(7), battle._mainPlayerObject);
        // At x 100 the first order is due. The step sends the order request for room 9 and order
        // 1, and it shows the waiting message.
        battle._mainPlayerObject._gameObject.transform.position = new Vector3(100, 0, 0);
        EngineHost.Step();
        C2SStructPveCopyOrder sent = Body<C2SStructPveCopyOrder>(Request(C2S_ActionEnumEnum.C2S_PVE_GAME_COPY_ORDER_REQ));
        Assert.Equal(9, sent.room_id);
        Assert.Equal(1, sent.order);
        Assert.True(battle._mainPlayerObject._gameObject.GetComponent<PlayerOperatorMgr_bw>().Role);
        Assert.Equal("等待其他玩家", battle._battlePlayMessage._battlePlayMsg.text);
        Assert.True(battle._battlePlayMessage.Visible);
        // The server's start of order 1 hides the waiting message.
        Push(S2C_ActionEnumEnum.S2C_PVE_GAME_COPY_ORDER_RESP, new S2CStructPveGameCopyOrderStart { copy_order = 1 });
        Assert.False(battle._battlePlayMessage.Visible);
    }

    [Fact] // battle-16
    public void AutoFightTargetsOnlyAnEnemyOfTheOrderBeingFought()
    {
        BattleMgr_bw battle = StartBattleWithPlayer(101);
        EngineHost.Step();
        PlayerAIMgr_bw ai = battle._mainPlayerObject._gameObject.GetComponent<PlayerAIMgr_bw>();
        // A monster of order 2 is not a valid target while order 1 is being fought; a monster of
        // order 1 is.
        battle.AddBattleBeforMonsterMessage_bw(101, 2, 5, Vector3.zero, 0, 1, 1f);
        ai.SetAutoFightAttackTarget();
        Assert.False(ai.CheckAIAttackValid_bw());
        battle.AddBattleBeforMonsterMessage_bw(101, 1, 6, Vector3.zero, 0, 1, 1f);
        ai.SetAutoFightAttackTarget();
        Assert.True(ai.CheckAIAttackValid_bw());
    }
}
