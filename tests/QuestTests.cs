/*
 * Exercises the client's quest handling without a real server. Pushed MISSION_* messages fill
 * Game.QuestMgr, and a quest panel hierarchy is wired by hand, then run with EngineHost.Step. The
 * tests check list contents, labels and sprites, and the requests that arrive at a local Server.
 * Every test shares the static Game state: the constructor sets a level-1 role and Dispose resets
 * the engine host. Tests that check requests must call Connect before OpenPanel and read requests
 * in order through Request, because the panel's own first request comes first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// quest: quest state from MISSION_* messages, the quest panel (story and daily lists, details, daily actions), effects, conditions.
public class QuestTests : IDisposable
{
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// Set only by Connect; it stays null in tests that never connect, so Dispose then skips
    /// closing the socket and stopping the server.
    /// </summary>
    Server _server;

    public QuestTests()
    {
        NewGame();
        // Each test starts at role level 1. At that level daily quest 2002 (level 30) is left out
        // of the panel's daily list, and tests that need another level set role_level themselves.
        Game.ClientRoleInfo = new StructRoleInfo { role_level = 1 };
    }

    public void Dispose()
    {
        if (_server != null)
        {
            Game.ClientNetWork.SocketClose();
            _server.Stop();
        }
        // Runs whether or not a server was started, so every test ends with the engine host reset.
        EngineHost.Reset();
    }

    /// <summary>
    /// The status is stored as its int value. For daily quests, level is the star count: level 2
    /// gives the sprites "jinse", "jinse", "yinxing" in quest-7, and level 3 makes the third star
    /// "jinse" in quest-10.
    /// </summary>
    static StructMissionState Mission(int id, QuestStatus_bw state, int level)
    {
        return new StructMissionState { mission_id = id, state = (int)state, level = level };
    }

    // story quests: 1001 main accepted, 1002 side acceptable, 1003 not yet acceptable; daily: 2001 accepted 2 stars,
    // 2002 acceptable but for level 30, 2003 not accepted
    static void LoginQuests()
    {
        S2CStructMissions story = new S2CStructMissions();
        story.missions.Add(Mission(1001, QuestStatus_bw.Accepted, 1));
        story.missions.Add(Mission(1002, QuestStatus_bw.Acceptable, 1));
        story.missions.Add(Mission(1003, QuestStatus_bw.UnAccept, 1));
        // The story and daily states go out as two separate messages. The tests read Game.QuestMgr
        // right after a Push with no Step, so the states are in place as soon as Push returns.
        Push(S2C_ActionEnumEnum.S2C_MISSION_STATE, story);
        S2CStructDailyMission daily = new S2CStructDailyMission();
        daily.mission.Add(Mission(2001, QuestStatus_bw.Accepted, 2));
        daily.mission.Add(Mission(2002, QuestStatus_bw.Acceptable, 1));
        daily.mission.Add(Mission(2003, QuestStatus_bw.UnAccept, 1));
        Push(S2C_ActionEnumEnum.S2C_MISSION_INIT_DAILY_RESP, daily);
    }

    /// <summary>
    /// The param names the factor target, such as monster 101 or dialog 7. The tests treat count as
    /// the current total, not an increment: in quest-13 a report of 2, then 1, leaves the quest not
    /// acceptable, and a later 2 makes it acceptable.
    /// </summary>
    static void Progress(QuestFactorType_bw type, int param, int count)
    {
        Push(S2C_ActionEnumEnum.S2C_MISSION_REQUIRE, new S2CStructMissionData { type = (int)type, param = param, count = count });
    }

    Server Connect()
    {
        // The scenario is empty, so the server only records what the client sends. Port 0 lets
        // Start pick a free port and return it.
        _server = new Server(new Scenario("{}"));
        int port = _server.Start(0);
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)port, null);
        // Waits up to 500 × 10 ms = 5 s for the socket. A connection that never comes is not
        // asserted here and shows up later as a failed Request.
        for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
        {
            Thread.Sleep(10);
        }
        return _server;
    }

    Server.Request Request(int n)
    {
        // Polls up to 200 × 10 ms = 2 s for the n-th request. The equality assert then also fails
        // the test if more than n requests arrived.
        for (int i = 0; i < 200 && _server.Received().Count < n; i++)
        {
            Thread.Sleep(10);
        }
        Assert.Equal(n, _server.Received().Count);
        // The index n is counted from 1. In tests that open the panel, Request(1) is the daily
        // init request that opening sends, so the action under test is Request(2) or later.
        return _server.Received()[n - 1];
    }

    static C2SStructMissionDaily Body(Server.Request r)
    {
        // Give-up, deliver and up-star requests all carry this body, and the tests check its
        // mission_id and type.
        return BuildMessage_bw.PbDeSerialize<C2SStructMissionDaily>(new MemoryStream(r.Body));
    }

    static UISprite Sprite(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<UISprite>();
    }

    static GameObject ImageButton(GameObject parent, string name)
    {
        GameObject go = Child(parent, name);
        go.AddComponent<UIImageButton>();
        return go;
    }

    // the list button prefab: its label, the message it sends to the quest panel, drag
    static GameObject ButtonPrefab(string path, string function)
    {
        // The factory is registered under a path so each list's m_RicItemPrefab can point at it.
        // The two lists differ only in functionName, which is "OnClickZhuQuest" for story and
        // "OnClickQuest" for daily.
        return EngineHost.RegisterPrefab(path, () =>
        {
            GameObject btn = new GameObject("QuestButton");
            btn.AddComponent<Quest_Ri_button>();
            btn.AddComponent<UIButtonMessage>().functionName = function;
            btn.AddComponent<UIDragObject>();
            // Names reads each button's text through this label, so a prefab without it would make
            // Names throw.
            Label(btn, "Name");
            return btn;
        });
    }

    static string[] Names(Transform grid)
    {
        List<string> names = new List<string>();
        // Walks children in transform order, which is the order the lists place buttons.
        foreach (Transform t in grid)
        {
            // Inactive children are skipped because shrinking a list hides pooled buttons instead
            // of removing them, as the quest-4 pooling test relies on.
            if (t.gameObject.activeSelf)
            {
                names.Add(t.GetComponentInChildren<UILabel>().text);
            }
        }
        return names.ToArray();
    }

    static string T(GCGameText_bw id)
    {
        // Expected strings are built from the same text table the UI uses, so the tests don't
        // hard-code localized text.
        return ExlDataMgr.GetText(id);
    }

    /// The quest panel prefab as far as the code reads it.
    class Panel
    {
        public GameObject Root, Close;
        /// <summary>
        /// Ui is the QuestUI_bw on Root; it is wired to every other part in OpenPanel.
        /// </summary>
        public QuestUI_bw Ui;
        public Transform ZhuGrid, DailyGrid;
        /// <summary>
        /// Zhu and Daily are the QuestPanelControl on QuestZhu and QuestDaily, whose grids are
        /// ZhuGrid and DailyGrid.
        /// </summary>
        public QuestPanelControl Zhu, Daily;
        public QuestPanel_bw Details;
        public QuestDay_bw Day;
        public UILabel Count;
        public GameObject FinishBtn;
    }

    static Panel OpenPanel()
    {
        Panel p = new Panel();
        p.Root = new GameObject("QuestUI");
        // Root stays inactive while components are added, so Unity delays their Awake and OnEnable
        // until every reference below is assigned.
        p.Root.SetActive(false);
        p.Close = Child(p.Root, "Close");
        p.Close.AddComponent<UICloseButton>();
        p.Count = Label(p.Root, "DailyCount");

        GameObject zhuPanel = Child(p.Root, "QZhupanel");
        p.Details = zhuPanel.AddComponent<QuestPanel_bw>();
        p.Details._QuestName = Label(zhuPanel, "Name");
        p.Details._QuestTarget = Label(zhuPanel, "Target");

        GameObject dayPanel = Child(p.Root, "QDaypanel");
        // QuestDay_bw's references are set inside the callback passed to Add, while
        // QuestPanel_bw's are set after AddComponent.
        p.Day = Add<QuestDay_bw>(dayPanel, d =>
        {
            d._TipBox = Child(dayPanel, "Tip");
            d._DilyQuestLab = Label(dayPanel, "Count");
            d._QuestName = Label(dayPanel, "Name");
            d._QuestAward = Label(dayPanel, "Award");
            d._QuestAwardlab = Label(dayPanel, "AwardLab");
            d._MuBiao1 = Label(dayPanel, "Target");
            d._MuBiao = Label(dayPanel, "TargetLab");
            // FinishBtn sends "FishDailyQuest" to the day panel. Its Quest_Daylie_Click.ClickType
            // picks the action: -1 gives up and 0 hands in (quest-8), and 2 buys a star (quest-9).
            p.FinishBtn = Child(dayPanel, "FinishBtn");
            p.FinishBtn.AddComponent<Quest_Daylie_Click>();
            UIButtonMessage msg = p.FinishBtn.AddComponent<UIButtonMessage>();
            msg.target = dayPanel;
            msg.functionName = "FishDailyQuest";
            d._QFinishBtnLab = Label(p.FinishBtn, "Label");
            d._QcrystalBtn = ImageButton(dayPanel, "Crystal");
            d._QFinishBtn = ImageButton(dayPanel, "Finish");
            d._QMoreLevelBtn = ImageButton(dayPanel, "MoreLevel");
            d._QRefreshBtn = ImageButton(dayPanel, "Refresh");
            // Quest-9 finds the confirmation box with GetComponentInChildren on the day panel, so
            // the box must be created under this object.
            d._MessageBoxPenfer = dayPanel;
            d._Xing1 = Sprite(dayPanel, "Xing1");
            d._Xing2 = Sprite(dayPanel, "Xing2");
            d._Xing3 = Sprite(dayPanel, "Xing3");
            d._Cheng1 = Sprite(dayPanel, "Cheng1");
            d._Cheng2 = Sprite(dayPanel, "Cheng2");
        });

        GameObject zhu = Child(p.Root, "QuestZhu");
        p.ZhuGrid = Child(zhu, "Grid").transform;
        p.ZhuGrid.gameObject.AddComponent<UIGrid>();
        Quest_zhu_item zhuList = zhu.AddComponent<Quest_zhu_item>();
        zhuList.m_RicItemPrefab = ButtonPrefab("Test/QuestZhuButton", "OnClickZhuQuest");
        zhuList.m_ParentTran = p.ZhuGrid;
        // m_quest receives the button messages with the clicked button as argument, as the
        // Receiver class shows for OnClickQuest.
        zhuList.m_quest = p.Root;
        p.Zhu = zhu.AddComponent<QuestPanelControl>();

        GameObject daily = Child(p.Root, "QuestDaily");
        p.DailyGrid = Child(daily, "Grid").transform;
        p.DailyGrid.gameObject.AddComponent<UIGrid>();
        Quest_item dailyList = daily.AddComponent<Quest_item>();
        dailyList.m_RicItemPrefab = ButtonPrefab("Test/QuestDailyButton", "OnClickQuest");
        dailyList.m_ParentTran = p.DailyGrid;
        dailyList.m_quest = p.Root;
        p.Daily = daily.AddComponent<QuestPanelControl>();

        p.Ui = p.Root.AddComponent<QuestUI_bw>();
        p.Ui._CloseBtn = p.Close;
        p.Ui._QDaypanel = dayPanel;
        p.Ui._QZhupanel = zhuPanel;
        // The daily grid is handed over as _Qxiangqing, the field Quest_Qiehuan also uses for the
        // daily list.
        p.Ui._Qxiangqing = p.DailyGrid;
        p.Ui._DilyQuestLab = p.Count;
        p.Ui._QuestPanelCZhu = p.Zhu;
        p.Ui._QuestPanelCDaily = p.Daily;
        p.Root.SetActive(true);
        // One Step runs the deferred Awake, OnEnable and Start. Afterwards both lists are built,
        // the first quests are shown, and, when connected, the daily init request has been sent.
        EngineHost.Step();
        return p;
    }

    [Fact] // quest-1
    public void OpeningThePanelAsksForDailyQuestsAndBuildsBothLists()
    {
        LoginQuests();
        Connect();

        Panel p = OpenPanel();

        Assert.Equal(C2S_ActionEnumEnum.C2S_MISSION_INIT_DAILY_REQ, Request(1).MsgId);
        // 1003 is not yet acceptable, so only 1001 and 1002 appear. In the daily list, 2002 is
        // level-locked, which leaves 2001 and 2003.
        Assert.Equal(2, Names(p.ZhuGrid).Length);
        Assert.Equal(2, Names(p.DailyGrid).Length);
        Assert.Equal(string.Format(T(GCGameText_bw.GC_Text_9538), 2, 10), p.Count.text);
        Assert.Equal(2, Game.QuestMgr.QuestDayilyNum);
        Assert.Same(p.Root, p.Close.GetComponent<UICloseButton>().mPanel);
        p.Close.SendMessage("OnClick");
        EngineHost.Step();
        // The == uses Unity's overload, which is true once the object is destroyed at the end of
        // the Step; Assert.Null would test the C# reference, which is still set.
        Assert.True(p.Root == null);
    }

    /// <summary>
    /// No quests are pushed here, so the daily list is empty when the tab is clicked.
    /// </summary>
    [Fact] // quest-2
    public void DailyTabMovesThePanelsAndAnEmptyListShowsAllDone()
    {
        GameObject root = new GameObject("Tabs");
        QuestPanelControl q1 = Child(root, "Q1").AddComponent<QuestPanelControl>();
        QuestPanelControl q2 = Child(root, "Q2").AddComponent<QuestPanelControl>();
        QuestPanelControl q3 = Child(root, "Q3").AddComponent<QuestPanelControl>();
        GameObject tab = Child(root, "richang");
        Quest_Qiehuan qh = tab.AddComponent<Quest_Qiehuan>();
        qh.strid = "richang";
        qh.Quest1 = q1;
        qh.Quest2 = q2;
        qh.Quest3 = q3;
        qh.Quest_xiangqing = Child(root, "DailyGrid").transform;
        qh.QuestBtn = Child(root, "QuestBtn");
        qh.R_S_RestAll = Child(root, "RestAll1");
        qh.R_x_RestAll = Child(root, "RestAll2");
        qh._DilyQuestLab = Label(root, "Count");
        qh.finesDiley = Label(root, "AllDone");
        qh.fines_zhu = Label(root, "ZhuDone");
        qh.Quest_zhu_xiangqing = Child(root, "ZhuGrid").transform;
        qh.m_zhu_ok = Child(root, "ZhuOk");
        qh.m_zhu_JaLiKuang = Child(root, "Award");
        qh.m_Label = Child(root, "ZhuLabel");
        qh.Q_R_name = Label(root, "ZhuName");

        tab.SendMessage("OnClick");

        // With the "richang" tab, Quest2 moves to x 0 and the others to ±1480, all at z -15.
        Assert.Equal(new Vector3(1480f, 0f, -15f), q1.transform.localPosition);
        Assert.Equal(new Vector3(0f, 0f, -15f), q2.transform.localPosition);
        Assert.Equal(new Vector3(-1480f, 0f, -15f), q3.transform.localPosition);
        Assert.False(qh.QuestBtn.activeSelf);
        Assert.False(qh.R_S_RestAll.activeSelf);
        Assert.True(qh.finesDiley.gameObject.activeSelf);
        // The counter is formatted with 0 and the cap of 10, because no daily quest was loaded.
        Assert.Equal(string.Format(T(GCGameText_bw.GC_Text_9538), 0, 10), qh._DilyQuestLab.text);
    }

    [Fact] // quest-2: the daily tab asks again when the list is empty
    public void DailyTabWithNoDailyQuestsAsksForThemAgain()
    {
        Connect();
        Panel p = OpenPanel();
        Request(1);

        // OnDailyActive on the root finds no daily quests and sends the init request again, which
        // makes it the second request.
        p.Root.SendMessage("OnDailyActive");

        Assert.Equal(C2S_ActionEnumEnum.C2S_MISSION_INIT_DAILY_REQ, Request(2).MsgId);
        Assert.Empty(Names(p.DailyGrid));
    }

    [Fact] // quest-3
    public void WithNoStoryQuestShownTheNextOneNotYetAcceptableIsListed()
    {
        LoginQuests();
        S2CStructMissions story = new S2CStructMissions();
        story.missions.Add(Mission(1003, QuestStatus_bw.UnAccept, 1));
        // A new story state holding only 1003 leaves the story grid empty. The test relies on it
        // replacing the earlier list, not merging with it.
        Push(S2C_ActionEnumEnum.S2C_MISSION_STATE, story);
        Panel p = OpenPanel();
        Assert.Empty(Names(p.ZhuGrid));
        GameObject tab = new GameObject("Tab");
        Add<Quest_Qiehuan>(tab, qh =>
        {
            qh.Quest1 = p.Zhu;
            qh.fines_zhu = Label(tab, "ZhuDone");
            qh.Quest_zhu_xiangqing = p.ZhuGrid;
            qh.Quest_xiangqing = p.DailyGrid;
        });

        // Quest_Qiehuan's startup runs in this Step; it lists the not-yet-acceptable 1003 and
        // selects it in the details panel.
        EngineHost.Step();

        Assert.Equal("[ff0000]" + T(GCGameText_bw.GC_Text_3013) + "[-]村长的嘱托", Names(p.ZhuGrid)[0]);
        Assert.Equal(1003, p.Details.QuestId);
    }

    [Fact] // quest-3: nothing left to accept
    public void WithNoQuestLeftTheStoryAreaIsCleared()
    {
        GameObject tab = new GameObject("Tab");
        Quest_Qiehuan q = Add<Quest_Qiehuan>(tab, qh =>
        {
            qh.fines_zhu = Label(tab, "ZhuDone");
            qh.Quest_zhu_xiangqing = Child(tab, "EmptyZhu").transform;
            qh.Quest_xiangqing = Child(tab, "DailyGrid").transform;
            qh.Q_R_name = Label(tab, "Name");
            qh.m_zhu_ok = Child(tab, "Ok");
            qh.m_zhu_JaLiKuang = Child(tab, "Award");
            qh.m_Label = Child(tab, "Label");
            qh.QuestBtn = Child(tab, "QuestBtn");
            qh.R_S_RestAll = Child(tab, "RestAll1");
            qh.R_x_RestAll = Child(tab, "RestAll2");
            qh._DilyQuestLab = Label(tab, "Count");
            qh.finesDiley = Label(tab, "AllDone");
        });

        // No quest was pushed at all, so there is nothing to list and the story area is blanked.
        EngineHost.Step();

        // The name label holds a single space, not an empty string.
        Assert.Equal(" ", q.Q_R_name.text);
        Assert.False(q.m_zhu_ok.activeSelf);
        Assert.False(q.m_Label.activeSelf);
        Assert.False(q.fines_zhu.gameObject.activeSelf);
    }

    [Fact] // quest-4
    public void StoryListPutsAcceptedMainBeforeAcceptableSideAndSelectsTheFirst()
    {
        LoginQuests();

        Panel p = OpenPanel();

        // Accepted main quest 1001 comes before acceptable side quest 1002, each with its own
        // color and prefix text.
        Assert.Equal(new[]
        {
            "[ff0000]" + T(GCGameText_bw.GC_Text_3013) + "[-]初入江湖",
            "[6fff20]" + T(GCGameText_bw.GC_Text_3014) + "[-]磨刀霍霍",
        }, Names(p.ZhuGrid));
        Assert.Equal(1001, p.Details.QuestId);
        // The target is shown as count and goal: 0 kills of the 5 required.
        Assert.Equal("击败史莱姆(0/5)", p.Details._QuestTarget.text);
    }

    [Fact] // quest-4: the list grows again after shrinking
    public void PooledStoryButtonsComeBackWhenTheListGrowsAgain()
    {
        LoginQuests();
        Panel p = OpenPanel();
        S2CStructMissions one = new S2CStructMissions();
        one.missions.Add(Mission(1001, QuestStatus_bw.Accepted, 1));
        Push(S2C_ActionEnumEnum.S2C_MISSION_STATE, one);
        // InitQuest rebuilds the story grid from the current state, so one quest leaves one button
        // active.
        p.Zhu.InitQuest();
        Assert.Single(Names(p.ZhuGrid));

        LoginQuests();
        p.Zhu.InitQuest();

        // The hidden pooled button must be activated again for Names to count two.
        Assert.Equal(2, Names(p.ZhuGrid).Length);
    }

    [Fact] // quest-14: story target follows the kill count the server reports
    public void StoryTargetShowsTheReportedKills()
    {
        LoginQuests();
        Progress(QuestFactorType_bw.MonsterKillNum, 101, 3);
        Panel p = OpenPanel();

        Assert.Equal("击败史莱姆(3/5)", p.Details._QuestTarget.text);
        // Reporting 9 kills, above the goal of 5, makes the quest finishable. After a refresh the
        // target is capped at 5/5.
        Progress(QuestFactorType_bw.MonsterKillNum, 101, 9);
        Assert.True(Game.QuestMgr.GetQuest(1001).TestQuestCanFinish_bw());
        Game.QuestMgr.GetQuest(1001).RefreshQuestTarget_bw();
        Assert.Equal("击败史莱姆(5/5)", Game.QuestMgr.GetQuest(1001).Target);
    }

    [Fact] // quest-5
    public void ClickingAStoryQuestShowsItsDetails()
    {
        LoginQuests();
        Panel p = OpenPanel();

        // Child 1 is the second story button, 1002. Its click must update both the details panel
        // and the story control's QuestId.
        p.ZhuGrid.GetChild(1).gameObject.SendMessage("OnClick");

        Assert.Equal(1002, p.Details.QuestId);
        Assert.Equal(1002, p.Zhu.QuestId);
        Assert.Equal("磨刀霍霍", p.Details._QuestName.text);
        Assert.Equal("通关平原(0/1)", p.Details._QuestTarget.text);
    }

    [Fact] // quest-6
    public void DailyListSkipsLevelLockedQuestsAndMakesUnacceptedOnesAcceptable()
    {
        LoginQuests();

        Panel p = OpenPanel();

        string daily = "[6fff20]" + T(GCGameText_bw.GC_Text_3015) + "[-]";
        Assert.Equal(new[] { daily + "日常:清剿", daily + "日常:炼金" }, Names(p.DailyGrid));
        // Building the daily list turns 2003 from UnAccept into Acceptable.
        Assert.Equal(QuestStatus_bw.Acceptable, Game.QuestMgr.GetQuest(2003).Status);
        Assert.Equal(2001, p.DailyGrid.GetChild(0).GetComponent<Quest_Ri_button>().ri_id);
        // The name color follows the star level: level 1 gives 00ff00 (quest-7), level 2 gives
        // a335ee, and level 3 gives ff9b00 (quest-10).
        Assert.Equal("[a335ee]日常:清剿[-]" + T(GCGameText_bw.GC_Text_3019), p.Day._QuestName.text);
    }

    class Receiver : MonoBehaviour
    {
        /// <summary>
        /// Records the ri_id of each button the list passes to OnClickQuest, so the test can see
        /// which quest was chosen.
        /// </summary>
        public List<int> Chosen = new List<int>();
        void OnClickQuest(GameObject btn) { Chosen.Add(btn.GetComponent<Quest_Ri_button>().ri_id); }
    }

    [Fact] // quest-6: Quest_CreatItem
    public void CreatItemListsTheTakenDailyQuestThenTheAcceptableOnesAndChoosesTheFirst()
    {
        LoginQuests();
        GameObject panel = new GameObject("Quest");
        Receiver quest = panel.AddComponent<Receiver>();
        GameObject list = new GameObject("List");
        Transform grid = Child(list, "Grid").transform;
        Quest_CreatItem creat = list.AddComponent<Quest_CreatItem>();
        creat.m_RicItemPrefab = ButtonPrefab("Test/QuestDailyButton", "OnClickQuest");
        creat.m_ParentTran = grid;
        creat.m_quest = panel;

        EngineHost.Step();

        string daily = "[6fff20]" + T(GCGameText_bw.GC_Text_3015) + "[-]";
        // Unlike the panel's Quest_item list, at level 1 this list shows 2001 and 2002 but not
        // 2003.
        Assert.Equal(new[] { daily + "日常:清剿", daily + "日常:竞技" }, Names(grid));
        // Only the first button is chosen, once, when the list is built.
        Assert.Equal(new List<int> { 2001 }, quest.Chosen);
    }

    [Fact] // quest-7
    public void AcceptedDailyQuestShowsStarsDoubledAwardAndItsGiveUpButton()
    {
        LoginQuests();

        Panel p = OpenPanel();

        Assert.Equal("击败野狼(0/10)", p.Day._MuBiao1.text);
        Assert.Equal(T(GCGameText_bw.GC_Text_3004) + "200 " + T(GCGameText_bw.GC_Text_3003) + "400", p.Day._QuestAward.text);
        // Level 2 fills two of the three stars.
        Assert.Equal(new[] { "jinse", "jinse", "yinxing" }, new[] { p.Day._Xing1.spriteName, p.Day._Xing2.spriteName, p.Day._Xing3.spriteName });
        Assert.Equal("cheng2", p.Day._Cheng2.spriteName);
        // An accepted quest sets the button to give up (-1) with label 9533.
        Assert.Equal(-1, p.FinishBtn.GetComponent<Quest_Daylie_Click>().ClickType);
        Assert.Equal(T(GCGameText_bw.GC_Text_9533), p.Day._QFinishBtnLab.text);
        Assert.True(p.Day._QFinishBtn.GetComponent<UIImageButton>().enable);
    }

    [Fact] // quest-7: a quest not accepted yet
    public void AcceptableDailyQuestShowsItsGoalAndBaseAwardWithButtonsOff()
    {
        LoginQuests();
        // At level 5, 2002 is still locked, so child 1 of the daily grid is 2003.
        Game.ClientRoleInfo.role_level = 5;
        Panel p = OpenPanel();

        p.DailyGrid.GetChild(1).gameObject.SendMessage("OnClick");

        Assert.Equal(2003, p.Daily.QuestId);
        Assert.Equal("炼金(0/2)", p.Day._MuBiao1.text);
        Assert.Equal(T(GCGameText_bw.GC_Text_3004) + "500 " + T(GCGameText_bw.GC_Text_3003) + "250", p.Day._QuestAward.text);
        Assert.Equal("[00ff00]日常:炼金[-]" + T(GCGameText_bw.GC_Text_9545), p.Day._QuestName.text);
        // A quest not yet accepted leaves the finish and refresh buttons disabled.
        Assert.False(p.Day._QFinishBtn.GetComponent<UIImageButton>().enable);
        Assert.False(p.Day._QRefreshBtn.GetComponent<UIImageButton>().enable);
    }

    [Fact] // quest-14: an acceptable kill quest shows the count to kill, not the monster id
    public void AcceptableKillQuestGoalIsTheCount()
    {
        S2CStructDailyMission daily = new S2CStructDailyMission();
        daily.mission.Add(Mission(2001, QuestStatus_bw.Acceptable, 1));
        Push(S2C_ActionEnumEnum.S2C_MISSION_INIT_DAILY_RESP, daily);
        QuestPojo_bw q = Game.QuestMgr.GetQuest(2001);

        q.RefreshDailyQuestTarget_bw();

        // The goal shown is the kill count, 10, not the monster parameter of the factor.
        Assert.Equal("击败野狼(0/10)", q.Target);
    }

    [Fact] // quest-8
    public void GiveUpAndHandInButtonsSendTheirRequests()
    {
        LoginQuests();
        Connect();
        Panel p = OpenPanel();
        Request(1);

        // ClickType -1 from the accepted state sends a give-up request with type -1.
        p.FinishBtn.SendMessage("OnClick");
        Server.Request giveUp = Request(2);
        Game.QuestMgr.GetQuest(2001).Status = QuestStatus_bw.Finishable;
        // Init re-reads the status, so Finishable switches the button to hand-in (type 0) and
        // label 9534.
        p.Day.Init(2001);
        p.FinishBtn.SendMessage("OnClick");
        Server.Request handIn = Request(3);

        Assert.Equal(C2S_ActionEnumEnum.C2S_MISSION_DAILY_GIVE_UP_REQ, giveUp.MsgId);
        Assert.Equal(2001, Body(giveUp).mission_id);
        Assert.Equal(-1, Body(giveUp).type);
        Assert.Equal(C2S_ActionEnumEnum.C2S_MISSION_DELIVER_DAILY_REQ, handIn.MsgId);
        Assert.Equal(0, Body(handIn).type);
        Assert.Equal(T(GCGameText_bw.GC_Text_9534), p.Day._QFinishBtnLab.text);
    }

    [Fact] // quest-9
    public void PaidActionsAskFirstWithTheirCostThenSend()
    {
        LoginQuests();
        MessageBoxPrefab();
        Connect();
        Panel p = OpenPanel();
        Request(1);
        GameObject btn = Child(p.Root, "RefreshBtn");
        btn.AddComponent<Quest_Daylie_Click>().ClickType = 2;

        // FishDailyQuest gets the clicked button as argument and reads its ClickType of 2.
        p.Day.gameObject.SendMessage("FishDailyQuest", btn);
        UIMessageBoxController box = p.Day.GetComponentInChildren<UIMessageBoxController>();
        // Until OK is pressed, only the init request has arrived; the paid action waits for
        // confirmation.
        Assert.Single(_server.Received());
        // The confirmation text is formatted with the cost, 10.
        Assert.Equal(string.Format(T(GCGameText_bw.GC_Text_9540), 10), box.m_LabelMessage.text);
        box.m_OkBtn.gameObject.SendMessage("OnClick");

        Server.Request r = Request(2);
        Assert.Equal(C2S_ActionEnumEnum.C2S_MISSION_DAILY_UP_STAR_REQ, r.MsgId);
        Assert.Equal(2001, Body(r).mission_id);
        Assert.Equal(2, Body(r).type);
    }

    [Fact] // quest-10
    public void DailyResultsUpdateTheCounterTipAndStars()
    {
        LoginQuests();
        Panel p = OpenPanel();
        // The TextTip prefab is registered so a tip can be created, and quest-10 reads its label
        // under _TipBox.
        EngineHost.RegisterPrefab("PrefabN/UI/TextTip", () =>
        {
            GameObject tip = new GameObject("TextTip");
            tip.AddComponent<UILabel>();
            tip.AddComponent<TextTip>();
            return tip;
        });
        // The give-up result shows whatever QuestDayilyNum holds, here 3, not a count of its own.
        Game.QuestMgr.QuestDayilyNum = 3;

        Push(S2C_ActionEnumEnum.S2C_MISSION_DAILY_GIVE_UP, new S2cstructmissionUpStar { mission_id = 2003, level = 1, result = 1 });
        Assert.Equal(string.Format(T(GCGameText_bw.GC_Text_9538), 3, 10), p.Day._DilyQuestLab.text);
        Push(S2C_ActionEnumEnum.S2C_MISSION_DAILY_UP_STAR, new S2cstructmissionUpStar { mission_id = 2001, level = 3, result = 0 });
        // Result 0 shows tip 9542 and changes no level.
        Assert.Equal(T(GCGameText_bw.GC_Text_9542), p.Day._TipBox.GetComponentInChildren<UILabel>().text);
        Push(S2C_ActionEnumEnum.S2C_MISSION_DAILY_UP_STAR, new S2cstructmissionUpStar { mission_id = 2001, level = 3, result = 1 });

        // Result 1 applies the new level: 3 stars, name color ff9b00, and the third star gold.
        Assert.Equal(3, Game.QuestMgr.GetQuest(2001).Level);
        Assert.Equal("[ff9b00]日常:清剿[-]" + T(GCGameText_bw.GC_Text_3019), p.Day._QuestName.text);
        Assert.Equal("jinse", p.Day._Xing3.spriteName);
        // The refresh button stays disabled after the upgrade to level 3.
        Assert.False(p.Day._QRefreshBtn.GetComponent<UIImageButton>().enable);
    }

    [Fact] // quest-10: after the daily panel was hidden once
    public void DailyResultsStillReachThePanelAfterItWasHidden()
    {
        LoginQuests();
        Panel p = OpenPanel();
        // Hiding and showing the panel runs its OnDisable and OnEnable. The push below checks that
        // results still reach the panel afterwards.
        p.Day.gameObject.SetActive(false);
        p.Day.gameObject.SetActive(true);
        Game.QuestMgr.QuestDayilyNum = 4;

        Push(S2C_ActionEnumEnum.S2C_MISSION_DAILY_GIVE_UP, new S2cstructmissionUpStar { mission_id = 2003, level = 1, result = 1 });

        Assert.Equal(string.Format(T(GCGameText_bw.GC_Text_9538), 4, 10), p.Day._DilyQuestLab.text);
    }

    [Fact] // quest-11
    public void NewDailyQuestsRebuildTheShownList()
    {
        LoginQuests();
        Panel p = OpenPanel();
        S2CStructDailyMission daily = new S2CStructDailyMission();
        daily.mission.Add(Mission(2003, QuestStatus_bw.Finishable, 1));

        // A new daily list holding only 2003 replaces the shown list once a Step lets the panel
        // rebuild.
        Push(S2C_ActionEnumEnum.S2C_MISSION_INIT_DAILY_RESP, daily);
        EngineHost.Step();

        Assert.Equal(new[] { "[ff0000]" + T(GCGameText_bw.GC_Text_9135) + "[-]日常:炼金" }, Names(p.DailyGrid));
        // A Finishable quest puts the hand-in label, 9534, on the button.
        Assert.Equal(T(GCGameText_bw.GC_Text_9534), p.Day._QFinishBtnLab.text);
    }

    [Fact] // quest-12
    public void AcceptAndFinishMessagesPlayTheirEffect()
    {
        EngineHost.RegisterPrefab("PrefabN/GameCity/QuestEffect_bw", () =>
        {
            GameObject fx = new GameObject("QuestEffect");
            QuestEffectMgr_bw mgr = fx.AddComponent<QuestEffectMgr_bw>();
            mgr._AcceptEffect = Child(fx, "Accept");
            mgr._FinishEffect = Child(fx, "Finish");
            mgr._AcceptDailyEffect = Child(fx, "AcceptDaily");
            mgr._FinishDailyEffect = Child(fx, "FinishDaily");
            return fx;
        });
        GameObject city = new GameObject("City");
        // QuestPlayEffect_bw loads the registered effect prefab under the city object when a quest
        // is accepted.
        city.AddComponent<QuestPlayEffect_bw>();

        Push(S2C_ActionEnumEnum.S2C_MISSION_GET_RESP, new StructInt { value = 1001 });
        QuestEffectMgr_bw played = city.GetComponentInChildren<QuestEffectMgr_bw>();
        // The effect is placed at (0, -50, -10), with only the accept child active.
        Assert.Equal(new Vector3(0, -50, -10), played.transform.position);
        Assert.True(played._AcceptEffect.activeSelf);
        Assert.False(played._FinishEffect.activeSelf);
        Push(S2C_ActionEnumEnum.S2C_MISSION_DELIVER_RESP, new StructInt { value = 1001 });

        // The finish message reuses the same effect instance and switches from the accept child to
        // the finish child.
        Assert.Same(played, city.GetComponentInChildren<QuestEffectMgr_bw>());
        Assert.False(played._AcceptEffect.activeSelf);
        Assert.True(played._FinishEffect.activeSelf);
    }

    [Fact] // quest-13
    public void AcceptConditionsNeedLevelAndPvpCount()
    {
        // GetQuest works here with no state pushed, so the quest's conditions come from its
        // definition.
        QuestPojo_bw q = Game.QuestMgr.GetQuest(1003);
        Game.ClientRoleInfo.role_level = 9;
        Progress(QuestFactorType_bw.Pvp, 0, 2);
        Assert.False(q.TestQuestAcceptable_bw());
        // With level 9 and a requirement of 10, the next acceptable level is 10, even though the
        // PvP count alone would not decide it.
        Assert.Equal(10, q.GetNextAcceptableQuestLevel_bw());

        Game.ClientRoleInfo.role_level = 10;
        Progress(QuestFactorType_bw.Pvp, 0, 1);
        Assert.False(q.TestQuestAcceptable_bw());
        // Once the level is met, the next level is 0, but 1 PvP is still not enough; 2 is.
        Assert.Equal(0, q.GetNextAcceptableQuestLevel_bw());
        Progress(QuestFactorType_bw.Pvp, 0, 2);
        Assert.True(q.TestQuestAcceptable_bw());
    }

    [Fact] // quest-13
    public void FinishFactorsAndDialogsAreFoundByTheirParameters()
    {
        QuestPojo_bw kill = Game.QuestMgr.GetQuest(1001);
        QuestPojo_bw talk = Game.QuestMgr.GetQuest(1003);
        int dialog;

        // A finish factor matches on type and parameter: monster 101 matches and 102 does not.
        Assert.True(kill.HaveFinishFactor_bw(new QuestFactor_bw(QuestFactorType_bw.MonsterKillNum, 101, 0)));
        Assert.False(kill.HaveFinishFactor_bw(new QuestFactor_bw(QuestFactorType_bw.MonsterKillNum, 102, 0)));
        Assert.False(kill.TestQuestCanFinish_bw());
        Assert.True(talk.HaveDialog_bw(7, out dialog));
        // HaveDialog_bw returns the dialog for parameter 7 as 3, and -1 when no dialog matches, as
        // for 8.
        Assert.Equal(3, dialog);
        Assert.False(talk.HaveDialog_bw(8, out dialog));
        Assert.Equal(-1, dialog);
        Assert.False(talk.TestQuestCanFinish_bw());
        // A dialog report for parameter 7 with count 3 completes 1003's finish condition.
        Progress(QuestFactorType_bw.Dialog, 7, 3);
        Assert.True(talk.TestQuestCanFinish_bw());
    }

    [Fact] // quest-14
    public void AcceptedDailyTargetCountsUpToTheGoalAndFinishingEndsTheQuest()
    {
        QuestPojo_bw q = Game.QuestMgr.GetQuest(2003);
        q.QuestAccepted_bw();
        // Alchemy is reported at 5, above the goal of 2.
        Progress(QuestFactorType_bw.Alchemy, 0, 5);

        q.RefreshDailyQuestTarget_bw();

        // Being finishable does not change the status; it stays Accepted until QuestFinished_bw.
        Assert.Equal(QuestStatus_bw.Accepted, q.Status);
        // The shown count is capped at the goal, so 2/2.
        Assert.Equal("炼金(2/2)", q.Target);
        Assert.True(q.TestQuestCanFinish_bw());
        q.QuestFinished_bw();
        Assert.Equal(QuestStatus_bw.Finished, q.Status);
    }
}
