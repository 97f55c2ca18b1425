/*
 * Drives the guild client code end to end: server messages are pushed in, then the state of
 * Game.TradeUnionMgr, the UI objects built and their labels are checked, while outgoing requests
 * are read back from a local test server. Each test starts from a fresh game with the client role
 * id fixed to Me. Helpers build each UI component with the child labels and buttons it references,
 * register prefabs under the paths the code loads, and fill a guild led by Me. Any test that reads
 * requests must call Connect first, because Sent waits on _Server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// league: the trade union relays (TradeUnion_bw), the league screens and the online AFK panel.
// Requests are checked at the server stand-in; server messages come through MsgProcessMgr_bw.
public class LeagueTests : IDisposable
{
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
    /// <summary>
    /// Role id of the client player; Guild also uses it as the leader id, so every guild built here
    /// is led by "Ann".
    /// </summary>
    const long Me = 7;

    /// <summary>
    /// Set only by Connect; stays null for tests that never open a socket, and Dispose uses that to
    /// skip the network teardown.
    /// </summary>
    Server _Server;

    /// <summary>
    /// Runs before each test, since xUnit builds a new instance per test, so the game, the client
    /// role and the hang timer never leak between tests.
    /// </summary>
    public LeagueTests()
    {
        NewGame();
        Game.ClientRoleInfo = new StructRoleInfo { role_id = Me, role_name = "Ann" };
        Game.Instance._OnlineHangLastTime = 0;
    }

    /// <summary>
    /// Closes the client socket before stopping the server, so the client is not left connected to
    /// a stopped server. The hang fields are reset here as well as in the constructor because the
    /// hang tests change them through Game.Instance.
    /// </summary>
    public void Dispose()
    {
        if (_Server != null)
        {
            Game.ClientNetWork.SocketClose();
            _Server.Stop();
        }
        Game.Instance._OnlineHangLastTime = 0;
        Game.Instance._OnlineHangGetExp = 0;
        EngineHost.Reset();
    }

    /// <summary>
    /// Needed before any test that sends requests or checks what was sent; the assertion stops the
    /// test early if the socket did not connect.
    /// </summary>
    void Connect()
    {
        _Server = ConnectServer();
        Assert.True(Game.ClientNetWork.IsConnected());
    }

    // the requests the server has got, once there are n of them
    List<Server.Request> Sent(int n)
    {
        return WaitRequests(_Server, n);
    }

    // a caption button: UIButtonText with its UIImageButton and label
    internal static UIButtonText ButtonText(GameObject parent, string name)
    {
        // The image child gets the UIImageButton that Enabled later reads to tell whether the
        // caption button is active.
        GameObject btn = Child(parent, name);
        Child(btn, "Image").AddComponent<UIImageButton>();
        Label(btn, "Caption");
        return btn.AddComponent<UIButtonText>();
    }

    /// <summary>
    /// Builds the Global object that some league screens and the hang panel need, with its
    /// background sprite, progress slider and BundleDownLoadControl attached; stepping once lets
    /// its start-up code run before the test goes on.
    /// </summary>
    internal static void Global()
    {
        GameObject global = new GameObject("Global");
        GameObject bg = Child(global, "BgSprite");
        bg.AddComponent<TweenColor>().enabled = false;
        Global g = global.AddComponent<Global>();
        g._BgSprite = bg.AddComponent<UISprite>();
        g._JingDu = Child(global, "JingDu").AddComponent<UISlider>();
        global.AddComponent<BundleDownLoadControl>();
        EngineHost.Step();
    }

    /// <summary>
    /// Contribution is derived from the id (id * 10), so the member page can be checked without
    /// passing it: Ann (7) shows 70 and Bo (8) shows 80.
    /// </summary>
    static StructTradeUnionMember Member(long id, string name, int duty, int level, int online, long loginTime)
    {
        return new StructTradeUnionMember { roleId = id, name = name, officialType = duty, roleLevel = level, isOnline = online, loginTime = loginTime, contribution = (int)id * 10 };
    }

    /// <summary>
    /// Every guild built here has id 501, name "Wings", notice "hi", level 2 and exp 30. Its member
    /// count is the number of members passed in, so Guild() with no members gives an empty guild
    /// with a count of zero.
    /// </summary>
    static StructTradeUnion Guild(params StructTradeUnionMember[] members)
    {
        StructTradeUnion guild = new StructTradeUnion { id = 501, name = "Wings", notice = "hi", roleId = Me, roleName = "Ann", level = 2, exp = 30, currentCount = members.Length, createTime = "" };
        guild.tradeUnionMember.AddRange(members);
        return guild;
    }

    /// <summary>
    /// Server time converted from milliseconds to whole seconds, the unit used by the login and
    /// apply times in the messages.
    /// </summary>
    static long NowSeconds()
    {
        return Game.GainServerTimeInMills_bw() / 1000;
    }

    [Fact] // league-16
    public void GuildInfoSortsMembersSetsMyDutyAndKickOrQuitUpdatesIt()
    {
        // Collects the three events in the order they fire, so the final assertion also checks
        // their order and that no event fires twice.
        List<string> seen = new List<string>();
        TradeUnion_bw.OnInitTradeUnion onInit = () => seen.Add("init");
        TradeUnion_bw.OnTradeUnionKickSuccess onKick = id => seen.Add("kick " + id);
        TradeUnion_bw.OnTradeUnionQuitSuccess onQuit = id => seen.Add("quit " + id);
        Game.TradeUnionMgr.InitTradeUnion += onInit;
        Game.TradeUnionMgr.TradeUnionKickSuccess += onKick;
        Game.TradeUnionMgr.TradeUnionQuitSuccess += onQuit;

        // Members as (id, duty, level, online): 9 (0, 30, offline), 8 (0, 40, on), Me (2, 20, on),
        // 6 (0, 40, on) and 5 (3, 10, offline).
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_INFO_RESP, Guild(
            Member(9, "Cy", 0, 30, 0, 0), Member(8, "Bo", 0, 40, 1, 0), Member(Me, "Ann", 2, 20, 1, 0),
            Member(6, "Di", 0, 40, 1, 0), Member(5, "Ed", 3, 10, 0, 0)));

        Assert.Equal(501, Game.TradeUnionMgr.Id);
        Assert.Equal("Wings", Game.TradeUnionMgr.name);
        Assert.Equal(2, Game.TradeUnionMgr.Duty);
        // online first, then duty, level, id
        Assert.Equal(new long[] { Me, 6, 8, 5, 9 }, Game.TradeUnionMgr.memberList.ConvertAll(m => m.roleId));

        // Kicking 9 out of five members leaves a count of four and no member with that id.
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_KICK_SUCCESS_RESP, new S2CStructTradeUnionKickRole { roleId = 5, kickedRoleId = 9 });
        Assert.Equal(4, Game.TradeUnionMgr.memNum);
        Assert.Null(Game.TradeUnionMgr.GetTradeUnionMemById(9));
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_UPDATE_NOTICE_SUCCESS_RESP, new S2CStructTradeUnionUpdateNotice { notice = "war at 8", roleName = "Ed" });
        Assert.Equal("war at 8", Game.TradeUnionMgr.notice);
        // The dismiss reply carries no body. The handlers are detached only after it, so the quit
        // event it raises for Me is still recorded.
        Push<StructInt>(S2C_ActionEnumEnum.S2C_TRADEUNION_DISMISS_SUCCESS_RESP, null);
        Game.TradeUnionMgr.InitTradeUnion -= onInit;
        Game.TradeUnionMgr.TradeUnionKickSuccess -= onKick;
        Game.TradeUnionMgr.TradeUnionQuitSuccess -= onQuit;

        // After dismissal the guild id is back to 0 and no members remain.
        Assert.Equal(0, Game.TradeUnionMgr.Id);
        Assert.Empty(Game.TradeUnionMgr.memberList);
        Assert.Equal(new[] { "init", "kick 9", "quit " + Me }, seen);
    }

    [Fact] // league-15
    public void InvitationAsksInABoxAndAnswersTheInviter()
    {
        // The message box prefab must be registered before the invite arrives, because the invite
        // opens a box.
        MessageBoxPrefab();
        Connect();
        // The box is looked up under this MainUIPanel object, so it is created before the invite
        // is pushed.
        GameObject main = new GameObject("MainUIPanel");
        string invited = null;
        TradeUnion_bw.OnTradeUnionInvite onInvite = (name, id, guild) => invited = name + " " + id + " " + guild;
        Game.TradeUnionMgr.TradeUnionInvite += onInvite;

        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_RESP, new S2CStructInviteTradeUnion { roleName = "Bo", tradeId = 77, tradeName = "Wings" });
        Game.TradeUnionMgr.TradeUnionInvite -= onInvite;
        UIMessageBoxController box = Box(main);
        Assert.Equal("Bo邀请你加入公会Wings", box.m_LabelMessage.text);
        Assert.Equal("Bo 77 Wings", invited);
        // Confirming the box answers the inviter, so exactly one request goes out: an accept
        // carrying the guild id and inviter name from the invite, with accept set to 1.
        box.m_OkBtn.gameObject.SendMessage("OnClick");

        Server.Request r = Assert.Single(Sent(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_INVITE_ACCEPT_REQ, r.MsgId);
        C2SStructTradeUnionAccept answer = Body<C2SStructTradeUnionAccept>(r);
        Assert.Equal(77, answer.trade_id);
        Assert.Equal("Bo", answer.role_name);
        Assert.Equal(1, answer.accept);
    }

    /// <summary>
    /// Both screen prefabs are plain empty objects, so the router tests can only check which clone
    /// is the latest child of the league object.
    /// </summary>
    static GameObject LeagueUIPrefabs()
    {
        EngineHost.RegisterPrefab("PrefabN/UI/League/LeagueListUI", () => new GameObject("LeagueListUI"));
        EngineHost.RegisterPrefab("PrefabN/UI/League/LeagueMainUI", () => new GameObject("LeagueMainUI"));
        Global();
        return new GameObject("League");
    }

    [Fact] // league-1
    public void RouterShowsTheListWithoutAGuildAndSwapsOnCreateAndQuit()
    {
        // With TradeUnionMgr.Id still 0 (no guild), the router loads the list screen on its first
        // step.
        GameObject league = LeagueUIPrefabs();
        league.AddComponent<LeagueLoadPrefab>();
        EngineHost.Step();
        Assert.Equal("LeagueListUI(Clone)", league.transform.GetChild(0).name);

        // A create reply makes the player a member with duty 3 and adds the main screen as the
        // last child.
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_CREATE_RESP, new S2CStructCreateTradeUnionResp { tradeUnion = Guild(Member(Me, "Ann", 3, 20, 1, 0)) });
        Assert.Equal(3, Game.TradeUnionMgr.Duty);
        Assert.Equal("LeagueMainUI(Clone)", league.transform.GetChild(league.transform.childCount - 1).name);

        // The quit reply resets the guild id. After a step the main screen is gone and the list
        // screen is again the last child.
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_QUIT_SUCCESS_RESP, new S2CStructQuitTradeUnion { roleId = Me });
        EngineHost.Step();
        Assert.Equal(0, Game.TradeUnionMgr.Id);
        List<string> names = new List<string>();
        foreach (Transform t in league.transform)
        {
            names.Add(t.name);
        }
        Assert.DoesNotContain("LeagueMainUI(Clone)", names);
        Assert.Equal("LeagueListUI(Clone)", names[names.Count - 1]);
    }

    [Fact] // league-1
    public void RouterInAGuildAsksForItsInfoFirst()
    {
        Connect();
        GameObject league = LeagueUIPrefabs();
        // A non-zero guild id makes the router ask for the guild info first and build no screen
        // until the reply arrives.
        Game.TradeUnionMgr.Id = 501;
        league.AddComponent<LeagueLoadPrefab>();
        EngineHost.Step();

        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_INFO_REQ, Assert.Single(Sent(1)).MsgId);
        Assert.Equal(0, league.transform.childCount);
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_INFO_RESP, Guild(Member(Me, "Ann", 0, 20, 1, 0)));
        Assert.Equal("LeagueMainUI(Clone)", league.transform.GetChild(0).name);
    }

    [Fact] // league-4
    public void CreateChecksTheNameThenSendsIt()
    {
        Connect();
        List<string> prompts = new List<string>();
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, color) => prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        GameObject ui = new GameObject("LeagueCreate");
        UILabel input = Label(ui, "Name");
        Add<LeagueCreateUI>(ui, c =>
        {
            c.m_Title = Label(ui, "Title");
            c.m_Tishi = Label(ui, "Tishi");
            c.m_NeedMoney = Label(ui, "Money");
            c.m_NameInput = input;
            c.m_CreateBtn = ButtonText(ui, "Create");
            c.m_CancelBtn = ButtonText(ui, "Cancel");
        });
        EngineHost.Step();

        // "Wings!" has a punctuation mark and is rejected with a single prompt. The second name
        // mixes Chinese, letters and digits and is accepted, so only one create request is sent.
        input.text = "Wings!";
        ui.SendMessage("OnClickCreate");
        input.text = "翅膀Wings2";
        ui.SendMessage("OnClickCreate");

        Game.Instance.DisplayPromptCenterEvt -= onPrompt;
        Assert.Equal(new[] { "名字只能使用中文、字母和数字" }, prompts);
        Assert.Equal("公会名称", ui.GetComponent<LeagueCreateUI>().m_Title.text);
        Server.Request r = Assert.Single(Sent(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_CREATE_REQ, r.MsgId);
        Assert.Equal("翅膀Wings2", Body<StructString>(r).value);
    }

    [Fact] // league-5
    public void PageTabShowsOnlyItsPageAndLightsItsButton()
    {
        GameObject main = new GameObject("LeagueMain");
        GameObject[] pages = new GameObject[3];
        GameObject[] btns = new GameObject[3];
        // Each tab button has three children; the third (index 2) is the highlight sprite that the
        // controller shows only on the selected tab.
        for (int i = 0; i < 3; i++)
        {
            pages[i] = Child(main, "Page" + i);
            btns[i] = Child(main, "Tab" + i);
            Child(btns[i], "Bg");
            Child(btns[i], "Label");
            Child(btns[i], "Lit").AddComponent<UISprite>();
        }
        List<int> told = new List<int>();
        GameObject cell = Child(main, "Cell");
        // PageReceiver records each page number the controller passes on to pageCell0.
        cell.AddComponent<PageReceiver>().Got = told;
        Add<LeaguePageController>(main, c =>
        {
            c.pages = pages;
            c.pageBtns = btns;
            c.pageCell0 = cell;
        });

        // Turning to page 2 shows only that page, lights only its tab and passes 2 on to the cell
        // once.
        main.SendMessage("OnTurnToPage", 2);

        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(pages, p => p.active));
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(btns, b => b.transform.GetChild(2).gameObject.active));
        Assert.Equal(new[] { 2 }, told);
        // Page 5 is beyond the three pages; the check only shows that page 2 is still active
        // afterwards.
        main.SendMessage("OnTurnToPage", 5);
        Assert.True(pages[2].active);
    }

    /// <summary>
    /// Records every OnTurnToPage call it gets, so the test can check which page numbers the
    /// controller passed on.
    /// </summary>
    class PageReceiver : MonoBehaviour
    {
        public List<int> Got;
        void OnTurnToPage(int page) { Got.Add(page); }
    }

    /// <summary>
    /// Row prefab shared by the application list and the affirm screen; each row needs a
    /// UIDragObject plus its four labels and the agree and refuse buttons.
    /// </summary>
    static GameObject ApplicationRowPrefab()
    {
        return EngineHost.RegisterPrefab("test/LeagueApplicationItem", () =>
        {
            GameObject row = new GameObject("Row");
            row.AddComponent<UIDragObject>();
            LeagueApplicationItemInfo info = row.AddComponent<LeagueApplicationItemInfo>();
            info.m_NameLabel = Label(row, "Name");
            info.m_LevelLabel = Label(row, "Level");
            info.m_RankLabel = Label(row, "Rank");
            info.m_TimeLabel = Label(row, "Time");
            info.m_AgreeBtn = ButtonText(row, "Agree");
            info.m_RefuseBtn = ButtonText(row, "Refuse");
            return row;
        });
    }

    [Fact] // league-8
    public void ApplicationListStubShowsSixteenDummyRows()
    {
        Connect();
        GameObject page = new GameObject("Applications");
        GameObject grid = Child(page, "Grid");
        grid.AddComponent<UIGrid>();
        GameObject prefab = ApplicationRowPrefab();
        Add<LeagueApplicationList>(page, c =>
        {
            c.m_ApplicationList = grid;
            c.m_ApplicationItemInfoPrefab = prefab;
        });
        EngineHost.Step();

        // Sixteen rows appear although no list was pushed, and the last row holds fixed text and
        // level "15".
        Assert.Equal(16, grid.transform.childCount);
        LeagueApplicationItemInfo last = grid.transform.GetChild(15).GetComponent<LeagueApplicationItemInfo>();
        Assert.Equal("sadfef", last.m_NameLabel.text);
        Assert.Equal("15", last.m_LevelLabel.text);
        Assert.True(last.m_AgreeBtn.gameObject.active);

        EngineHost.RegisterPrefab("PrefabN/UI/League/LeagueLogItem", () =>
        {
            GameObject row = new GameObject("LogRow");
            row.AddComponent<UIDragObject>();
            row.AddComponent<LeagueLogItem>().m_LogInfo = Label(row, "Log");
            return row;
        });
        EngineHost.RegisterPrefab("PrefabN/UI/League/LeagueModifyDuty", () =>
        {
            GameObject box = new GameObject("ModifyDuty");
            LeagueModifyDuty duty = box.AddComponent<LeagueModifyDuty>();
            duty.m_MessageInfo = Label(box, "Name");
            duty.m_DutyBtn1 = Child(box, "Duty1");
            duty.m_DutyBtn2 = Child(box, "Duty2");
            duty.m_DutyBtn3 = Child(box, "Duty3");
            foreach (GameObject b in new[] { duty.m_DutyBtn1, duty.m_DutyBtn2, duty.m_DutyBtn3 })
            {
                Child(b, "Bg").AddComponent<UISprite>();
            }
            return box;
        });
        // Member page as chairman (duty 3); the log screen and the modify-duty box are built only
        // after their prefabs are registered above.
        LeagueMemUI members = MemberPage(3, Member(Me, "Ann", 3, 20, 1, 0));
        GameObject log = new GameObject("Log");
        GameObject logGrid = Child(log, "Grid");
        logGrid.AddComponent<UIGrid>();
        Add<LeagueLogUI>(log, c => c.m_LeagueLogList = logGrid);
        // Opening the duty box goes through the member page, which places the box under itself, so
        // it is looked up there.
        members.SendMessage("OnModifyDuty");
        EngineHost.Step();

        // The log list also fills sixteen fixed rows, and the duty box gets fixed text and sprites
        // on its buttons.
        Assert.Equal(16, logGrid.transform.childCount);
        Assert.Equal("12345678901234567890", logGrid.transform.GetChild(3).GetComponent<LeagueLogItem>().m_LogInfo.text);
        LeagueModifyDuty modify = members.GetComponentInChildren<LeagueModifyDuty>();
        Assert.Equal("abcde", modify.m_MessageInfo.text);
        Assert.Equal(new[] { "lanseanniua", "anniua", "lanseanniua" }, new[] { modify.m_DutyBtn1, modify.m_DutyBtn2, modify.m_DutyBtn3 }.Select(b => b.GetComponentInChildren<UISprite>().spriteName));
        // None of these stub screens sends a request.
        Assert.Empty(Sent(0));
    }

    [Fact] // league-2: closing the guild list
    public void ClosingTheListRemovesThePanelInAGuildElseLeavesTheScene()
    {
        // First case: no guild (Id 0), so closing the list loads the loading scene and records
        // GameCity as the next scene.
        GameObject panel = new GameObject("LeagueListUI");
        GameObject close = Child(panel, "Close");
        Add<LeagueListClose>(close, c =>
        {
            c.mainPanel = panel;
            c.levelName = "GameCity";
            c.state = GameClientStatus_bw.GC_GameCity;
        });

        close.SendMessage("OnClick");
        EngineHost.Step();
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal("GameCity", Game.NextScene);

        // Second case: with a guild id set, the close button destroys the panel instead of leaving
        // the scene.
        Game.TradeUnionMgr.Id = 501;
        panel = new GameObject("LeagueListUI");
        close = Child(panel, "Close");
        Add<LeagueListClose>(close, c => c.mainPanel = panel);
        close.SendMessage("OnClick");
        EngineHost.Step();
        // Compared with == because UnityEngine.Object overloads it to report a destroyed object as
        // null, which Assert.Null would not see.
        Assert.True(panel == null);
    }

    /// <summary>
    /// Builds the guild list screen, which sends one init request on its first step, then pushes
    /// ten guilds with ids 600 to 609 and names G0 to G9. Only guild 601 is marked as already
    /// applied to.
    /// </summary>
    LeagueList ListPage()
    {
        Connect();
        GameObject prefab = EngineHost.RegisterPrefab("test/LeagueItem", () =>
        {
            GameObject r = new GameObject("Row");
            r.AddComponent<UIDragObject>();
            GameObject choose = Child(r, "Choose");
            Add<LeagueItemInfo>(r, c =>
            {
                c.m_LeagueRank = Label(r, "Rank");
                c.m_LeagueName = Label(r, "Name");
                c.m_LeagueLevel = Label(r, "Level");
                c.m_LeagueLeader = Label(r, "Leader");
                c.m_LeagueNum = Label(r, "Num");
                c.m_Choose = choose;
            });
            return r;
        });
        GameObject ui = new GameObject("LeagueListUI");
        GameObject grid = Child(ui, "Grid");
        grid.AddComponent<UIGrid>();
        LeagueList list = Add<LeagueList>(ui, c =>
        {
            c.m_LeagueRank = Label(ui, "Rank");
            c.m_LeagueName = Label(ui, "Name");
            c.m_LeagueLevel = Label(ui, "Level");
            c.m_TipsLbl = Label(ui, "Tips");
            c.m_CreateBtn = Child(ui, "Create");
            c.m_ListGrid = grid;
            c.m_LeagueItemInfoPrefab = prefab;
        });
        EngineHost.Step();
        S2CStructTradeUnionList data = new S2CStructTradeUnionList();
        for (int i = 0; i < 10; i++)
        {
            StructTradeUnion g = Guild();
            g.id = 600 + i;
            g.name = "G" + i;
            g.isApplied = i == 1 ? 1 : 0;
            data.tradeUnions.Add(g);
        }
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_INIT_RESP, data);
        return list;
    }

    static LeagueItemInfo ListRow(LeagueList list, int i)
    {
        return list.m_ListGrid.transform.GetChild(i).GetComponent<LeagueItemInfo>();
    }

    [Fact] // league-2
    public void ListAsksForGuildsShowsEightRowsAndMoreOnDrag()
    {
        LeagueList list = ListPage();
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_INIT_REQ, Assert.Single(Sent(1)).MsgId);
        // The empty tips label and the create button come from the no-guild state set up in the
        // constructor.
        Assert.Equal("VIP5可创建公会", list.m_TipsLbl.text);
        Assert.True(list.m_CreateBtn.active);
        // Only eight of the ten guilds are shown at first.
        Assert.Equal(8, list.m_ListGrid.transform.childCount);

        // Dragging the last shown row adds the remaining two rows. Rank is the one-based position,
        // so index 9 shows "10"; level 2 and leader Ann come from Guild().
        ListRow(list, 7).OnDragOffSet(new Vector3(0, 10, 0));
        Assert.Equal(10, list.m_ListGrid.transform.childCount);
        LeagueItemInfo last = ListRow(list, 9);
        Assert.Equal(new[] { "10", "G9", "2", "Ann" }, new[] { last.m_LeagueRank.text, last.m_LeagueName.text, last.m_LeagueLevel.text, last.m_LeagueLeader.text });

        // a new list replaces the rows
        S2CStructTradeUnionList one = new S2CStructTradeUnionList();
        // A second list with a single guild replaces all ten rows instead of adding to them.
        one.tradeUnions.Add(Guild());
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_INIT_RESP, one);
        Assert.Equal(1, list.m_ListGrid.transform.childCount);
    }

    [Fact] // league-3
    public void RowClickAppliesOrCancelsAndTheReplyMarksTheRow()
    {
        LeagueList list = ListPage();
        // Row 1 is guild 601, which was pushed as already applied to, so its choose marker starts
        // out shown.
        Assert.True(ListRow(list, 1).m_Choose.active);
        ListRow(list, 0).SendMessage("OnClickSelect");
        ListRow(list, 1).SendMessage("OnClickSelect");

        // Three requests: the init request first, then one per row click. Guild 600 was not
        // applied to, so it sends flag 1; guild 601 was, so it sends flag 0.
        List<Server.Request> sent = Sent(3);
        Assert.Equal(new[] { "600 1", "601 0" }, sent.Skip(1).Select(r => Body<C2SStructTradeUnionApply>(r).trade_id + " " + Body<C2SStructTradeUnionApply>(r).flag));
        // The success reply for 600 with flag 1 shows the marker on row 0 and marks the row as
        // selected.
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_SUCCESS_RESP, new S2CStructTradeUnionApplySuccess { tradeId = 600, flag = 1 });
        Assert.True(ListRow(list, 0).m_Choose.active);
        Assert.True(ListRow(list, 0).Select);
    }

    /// <summary>
    /// Pushes a two-member guild with Me at the given duty, then adds the info page. Reflection
    /// gives every public UILabel and UIButtonText field a child named after the field, so new
    /// fields need no change here.
    /// </summary>
    LeagueInfoUI InfoPage(int myDuty)
    {
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_INFO_RESP, Guild(Member(Me, "Ann", myDuty, 20, 1, 0), Member(8, "Bo", 0, 40, 1, 0)));
        GameObject page = new GameObject("InfoPage");
        return Add<LeagueInfoUI>(page, c =>
        {
            foreach (System.Reflection.FieldInfo f in typeof(LeagueInfoUI).GetFields())
            {
                if (f.FieldType == typeof(UILabel))
                {
                    f.SetValue(c, Label(page, f.Name));
                }
                else if (f.FieldType == typeof(UIButtonText))
                {
                    f.SetValue(c, ButtonText(page, f.Name));
                }
            }
        });
    }

    [Fact] // league-6
    public void InfoPageShowsTheGuildAndButtonsByDuty()
    {
        // As vice chairman (duty 2): the exit and notice buttons are enabled and the duty button
        // is not. The expected caps are exp 100 and 20 members for this level-2 guild.
        LeagueInfoUI ui = InfoPage(2);
        EngineHost.Step();
        Assert.Equal("名称:[ffffff]Wings[-]", ui.m_LeagueName.text);
        Assert.Equal("会长:Ann", ui.m_LeagueLeader.text);
        Assert.Equal("经验:[00ff00]30[-] / [ffffff]100[-]", ui.m_LeagueExp.text);
        Assert.Equal("人数:[00ff00]2[-] / [ffffff]20[-]", ui.m_LeagueMem.text);
        Assert.Equal("hi", ui.m_LeagueNotice.text);
        Assert.True(Enabled(ui.m_ExitBtn));
        Assert.True(Enabled(ui.m_NoticeBtn));
        Assert.False(Enabled(ui.m_DutyBtn));

        // Kicking Bo lowers the shown member count from 2 to 1. A page built for an officer (duty
        // 1) has the notice button disabled.
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_KICK_SUCCESS_RESP, new S2CStructTradeUnionKickRole { roleId = Me, kickedRoleId = 8 });
        Assert.Equal("人数:[00ff00]1[-] / [ffffff]20[-]", ui.m_LeagueMem.text);
        Assert.False(Enabled(InfoPage(1).m_NoticeBtn));
    }

    [Fact] // league-7
    public void NoticeEditorCountsAndSendsTheNewNotice()
    {
        Connect();
        GameObject prefab = EngineHost.RegisterPrefab("test/LeagueModifyNotice", () =>
        {
            GameObject go = new GameObject("Notice");
            LeagueModifyNotice n = go.AddComponent<LeagueModifyNotice>();
            n.m_TitleLabel = Label(go, "Title");
            n.m_NoticeLabel = Label(go, "Notice");
            n.m_NumLabel = Label(go, "Num");
            n.m_ConfirmBtn = ButtonText(go, "Ok");
            return go;
        });
        LeagueInfoUI ui = InfoPage(3);
        ui.m_NoticePrefab = prefab;
        // The notice box is created under the info page, so it is looked up among the page's
        // children.
        ui.SendMessage("OnClickNoticeBtn");
        LeagueModifyNotice box = ui.GetComponentInChildren<LeagueModifyNotice>();
        box.m_NoticeLabel.text = "war\nat 8";
        EngineHost.Step();
        Assert.Equal("公告字数 : [00ff00]7[-] / 128", box.m_NumLabel.text);
        // Confirming closes the box and sends one operate request of type 4 with role_id 0 and the
        // edited text.
        box.SendMessage("OnClick");
        EngineHost.Step();

        Assert.Null(ui.GetComponentInChildren<LeagueModifyNotice>());
        C2SStructTradeUnionOperate op = Body<C2SStructTradeUnionOperate>(Assert.Single(Sent(1)));
        Assert.Equal("4 0 war\nat 8", op.type + " " + op.role_id + " " + op.content);
        // Only the server reply changes the notice label; it shows the text from the reply, not
        // the text that was sent.
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_UPDATE_NOTICE_SUCCESS_RESP, new S2CStructTradeUnionUpdateNotice { notice = "war at 8", roleName = "Ann" });
        Assert.Equal("war at 8", ui.m_LeagueNotice.text);
    }

    [Fact] // league-14
    public void ApplicationsAreAskedForListedWithAgeAndAnswered()
    {
        MessageBoxPrefab();
        Connect();
        // A guild id is set so the affirm screen asks for the application list on its first step.
        Game.TradeUnionMgr.Id = 501;
        GameObject page = new GameObject("Affirm");
        GameObject grid = Child(page, "Grid");
        grid.AddComponent<UIGrid>();
        GameObject prefab = ApplicationRowPrefab();
        Add<LeagueAffirmUI>(page, c =>
        {
            c.m_MemName = Label(page, "Name");
            c.m_MemLevel = Label(page, "Level");
            c.m_MemRank = Label(page, "Rank");
            c.m_MemApplyTime = Label(page, "Time");
            c.m_ClearBtn = ButtonText(page, "Clear");
            c.m_ApplicationList = grid;
            c.m_ApplicationItemInfoPrefab = prefab;
        });
        EngineHost.Step();
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_APPLY_LIST_REQ, Assert.Single(Sent(1)).MsgId);

        S2CStructTradeUnionApplyList list = new S2CStructTradeUnionApplyList();
        // Fay applied 3 hours and 5 seconds ago and is expected to show a three-hour age; Gus
        // applied 10 seconds ago and still shows the one-minute label.
        list.applies.Add(new StructTradeUnionApply { roleId = 21, roleName = "Fay", level = 33, order = 4, applyTime = NowSeconds() - 3 * 3600 - 5 });
        list.applies.Add(new StructTradeUnionApply { roleId = 22, roleName = "Gus", level = 12, order = 9, applyTime = NowSeconds() - 10 });
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_LIST, list);
        Assert.Equal(2, grid.transform.childCount);
        LeagueApplicationItemInfo fay = grid.transform.GetChild(0).GetComponent<LeagueApplicationItemInfo>();
        Assert.Equal(new[] { "Fay", "33", "4", "3小时前" }, new[] { fay.m_NameLabel.text, fay.m_LevelLabel.text, fay.m_RankLabel.text, fay.m_TimeLabel.text });
        Assert.Equal("1分钟前", grid.transform.GetChild(1).GetComponent<LeagueApplicationItemInfo>().m_TimeLabel.text);

        // Agreeing with Fay, refusing Gus and confirming clear-all each send one operate request
        // of type 5. The flag is 1 for agree and 0 for refuse, and clear-all sends role_id 0 with
        // flag 0.
        fay.SendMessage("OnClickAgree");
        grid.transform.GetChild(1).SendMessage("OnClickRefuse");
        page.SendMessage("OnClickClearAllApplies");
        Box(page).m_OkBtn.gameObject.SendMessage("OnClick");

        // Four requests: the list request first, then the three answers in click order.
        List<Server.Request> sent = Sent(4);
        Assert.Equal(4, sent.Count);
        string[] ops = new string[3];
        for (int i = 1; i < 4; i++)
        {
            Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE_REQ, sent[i].MsgId);
            C2SStructTradeUnionOperate op = Body<C2SStructTradeUnionOperate>(sent[i]);
            ops[i - 1] = op.type + " " + op.role_id + " " + op.flag;
        }
        Assert.Equal(new[] { "5 21 1", "5 22 0", "5 0 0" }, ops);

        // A refuse reply with roleId 0 removes every application row.
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_APPLY_REFUSE_RESP, new S2CStructTradeUnionDelApplyResp { roleId = 0 });
        Assert.Equal(0, grid.transform.childCount);
    }

    // the member page as the LeagueMainUI prefab holds it, with its row prefab
    LeagueMemUI MemberPage(int myDuty, params StructTradeUnionMember[] members)
    {
        // Registers the message box, Global and the member row prefab, pushes the guild, and
        // checks that Duty was taken from Me's entry before building the page.
        MessageBoxPrefab();
        Global();
        EngineHost.RegisterPrefab("PrefabN/UI/League/LeagueMemItem", () =>
        {
            GameObject row = new GameObject("MemRow");
            row.AddComponent<UIDragObject>();
            LeagueMemberItemInfo info = row.AddComponent<LeagueMemberItemInfo>();
            info.m_MemName = Label(row, "Name");
            info.m_MemLevel = Label(row, "Level");
            info.m_MemDuty = Label(row, "Duty");
            info.m_MemDonate = Label(row, "Donate");
            info.m_OfflineTime = Label(row, "Offline");
            info.m_Selected = Child(row, "Selected").AddComponent<UISlicedSprite>();
            return row;
        });
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_INFO_RESP, Guild(members));
        Assert.Equal(myDuty, Game.TradeUnionMgr.Duty);
        GameObject page = new GameObject("MemPage");
        // The grid sits two levels under the page, as in the main screen prefab.
        GameObject grid = Child(Child(page, "Panel"), "Grid");
        grid.AddComponent<UIGrid>();
        LeagueMemUI ui = Add<LeagueMemUI>(page, c =>
        {
            c.m_MemName = Label(page, "Name");
            c.m_MemLevel = Label(page, "Level");
            c.m_MemDuty = Label(page, "Duty");
            c.m_MemDonate = Label(page, "Donate");
            c.m_MemOffline = Label(page, "Offline");
            c.m_InviteBtn = ButtonText(page, "Invite");
            c.m_KickBtn = ButtonText(page, "Kick");
            c.m_DutyModifyBtn = ButtonText(page, "Duty");
            c.m_TransferBtn = ButtonText(page, "Transfer");
            c.m_DismissBtn = ButtonText(page, "Dismiss");
            c.m_QuitBtn = ButtonText(page, "Quit");
            c.m_LeagueMemList = grid;
        });
        EngineHost.Step();
        return ui;
    }

    static bool Enabled(UIButtonText btn)
    {
        // A caption button counts as enabled when the UIImageButton under it is enabled.
        return btn.GetComponentInChildren<UIImageButton>().enable;
    }

    static LeagueMemberItemInfo Row(LeagueMemUI ui, int i)
    {
        return ui.m_LeagueMemList.transform.GetChild(i).GetComponent<LeagueMemberItemInfo>();
    }

    [Fact] // league-10
    public void MemberListShowsDutyAndLastSeenAndButtonsByRights()
    {
        // Offline members last logged in 2 days and 60 seconds, 8 days and 30 seconds ago.
        LeagueMemUI ui = MemberPage(1,
            Member(Me, "Ann", 1, 20, 1, 0), Member(8, "Bo", 3, 40, 0, NowSeconds() - 2 * 86400 - 60),
            Member(9, "Cy", 0, 30, 0, NowSeconds() - 8 * 86400), Member(5, "Ed", 2, 10, 0, NowSeconds() - 30));

        Assert.Equal(4, ui.m_LeagueMemList.transform.childCount);
        string[] rows = new string[4];
        for (int i = 0; i < 4; i++)
        {
            LeagueMemberItemInfo r = Row(ui, i);
            rows[i] = r.m_MemName.text + " " + r.m_MemDuty.text + " " + r.m_MemDonate.text + " " + r.m_OfflineTime.text;
        }
        // Rows follow the same sort as the manager: Ann online first, then the offline members by
        // duty 3, 2, 0. Contribution is id * 10, and the last-seen labels come from 2 days, 30
        // seconds and 8 days.
        Assert.Equal(new[] { "Ann 官员 70 在线", "Bo 会长 80 2天前", "Ed 副会长 50 1分钟前", "Cy 成员 90 一周前" }, rows);
        // an officer may invite, not kick; only the chairman may dismiss
        Assert.True(Enabled(ui.m_InviteBtn));
        Assert.False(Enabled(ui.m_KickBtn));
        Assert.False(Enabled(ui.m_DismissBtn));
        Assert.True(Enabled(ui.m_QuitBtn));

        // Clicking one row highlights only that row; every other row keeps the plain sprite.
        Row(ui, 2).SendMessage("OnClick");
        Assert.Equal(new[] { "sichengsi", "sichengsi", "faguang", "sichengsi" }, new[] { Row(ui, 0).m_Selected.spriteName, Row(ui, 1).m_Selected.spriteName, Row(ui, 2).m_Selected.spriteName, Row(ui, 3).m_Selected.spriteName });
    }

    [Fact] // league-11
    public void InviteSendsTheNameAndTheNewMemberIsListed()
    {
        Connect();
        LeagueMemUI ui = MemberPage(3, Member(Me, "Ann", 3, 20, 1, 0));
        EngineHost.RegisterPrefab("PrefabN/UI/League/LeagueInviteUI", () =>
        {
            GameObject go = new GameObject("Invite");
            LeagueInviteUI invite = go.AddComponent<LeagueInviteUI>();
            invite.m_TitleLabel = Label(go, "Title");
            invite.m_TipsLabel = Label(go, "Tips");
            invite.m_InviteMem = Label(go, "Name");
            invite.m_ConfirmBtn = ButtonText(go, "Ok");
            invite.m_CancelBtn = ButtonText(go, "Cancel");
            return go;
        });

        // The invite box is created under the member page.
        ui.SendMessage("OnInviteMember");
        LeagueInviteUI box = ui.GetComponentInChildren<LeagueInviteUI>();
        EngineHost.Step();
        Assert.Equal("邀请", box.m_TitleLabel.text);
        // The first confirm has an empty name and sends nothing; only the confirm after "Hal" is
        // typed sends a request, and it also closes the box.
        box.SendMessage("OnConfirmInvite");
        box.m_InviteMem.text = "Hal";
        box.SendMessage("OnConfirmInvite");
        EngineHost.Step();

        Assert.Null(ui.GetComponentInChildren<LeagueInviteUI>());
        Server.Request r = Assert.Single(Sent(1));
        C2SStructTradeUnionOperate op = Body<C2SStructTradeUnionOperate>(r);
        // An invite is operate type 1, with the role given by name and role_id left at 0.
        Assert.Equal(new object[] { C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE_REQ, 1, 0L, "Hal" }, new object[] { r.MsgId, op.type, op.role_id, op.role_name });

        S2CStructTradeUnionExamineResp joined = new S2CStructTradeUnionExamineResp();
        joined.member.Add(Member(12, "Hal", 0, 15, 1, 0));
        // The accept reply appends Hal after Ann and raises the member count to 2.
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_INVITE_ACCEPT_SUCCESS_RESP, joined);
        Assert.Equal(2, ui.m_LeagueMemList.transform.childCount);
        Assert.Equal("Hal", Row(ui, 1).m_MemName.text);
        Assert.Equal(2, Game.TradeUnionMgr.memNum);
    }

    [Fact] // league-12
    public void KickAsksByNameSendsTheMemberAndRefillsTheList()
    {
        Connect();
        LeagueMemUI ui = MemberPage(3, Member(Me, "Ann", 3, 20, 1, 0), Member(8, "Bo", 0, 40, 1, 0));
        Assert.True(Enabled(ui.m_KickBtn));

        // Kicking yourself opens no confirmation box; only after another member is selected does
        // the box ask by that member's name.
        ui.OnMemberSelect(Me);
        ui.SendMessage("OnKickOutTradeUnion");
        Assert.Null(Box(ui.gameObject));
        ui.OnMemberSelect(8);
        ui.SendMessage("OnKickOutTradeUnion");
        UIMessageBoxController box = Box(ui.gameObject);
        Assert.Equal("确定要将Bo踢出公会吗？", box.m_LabelMessage.text);
        box.m_OkBtn.gameObject.SendMessage("OnClick");

        Server.Request r = Assert.Single(Sent(1));
        C2SStructTradeUnionOperate op = Body<C2SStructTradeUnionOperate>(r);
        // A kick is operate type 2 with the selected member's id.
        Assert.Equal(new object[] { C2S_ActionEnumEnum.C2S_TRADEUNION_OPERATE_REQ, 2, 8L }, new object[] { r.MsgId, op.type, op.role_id });
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_KICK_SUCCESS_RESP, new S2CStructTradeUnionKickRole { roleId = Me, kickedRoleId = 8 });
        Assert.Equal(1, ui.m_LeagueMemList.transform.childCount);
    }

    [Fact] // league-13
    public void DismissAsksThenSendsTheGuildId()
    {
        Connect();
        LeagueMemUI ui = MemberPage(3, Member(Me, "Ann", 3, 20, 1, 0));
        // A chairman may dismiss but not quit.
        Assert.True(Enabled(ui.m_DismissBtn));
        Assert.False(Enabled(ui.m_QuitBtn));

        ui.SendMessage("OnDismissLeague");
        UIMessageBoxController box = Box(ui.gameObject);
        Assert.Equal("确定要解散公会吗？", box.m_LabelMessage.text);
        box.m_OkBtn.gameObject.SendMessage("OnClick");

        Server.Request r = Assert.Single(Sent(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_DISMISS_REQ, r.MsgId);
        // The dismiss request carries the guild id as a long.
        Assert.Equal(501, Body<StructLong>(r).value);
    }

    [Fact] // league-9
    public void QuitAsksThenSendsAndTheReplyClearsTheGuild()
    {
        Connect();
        LeagueMemUI ui = MemberPage(0, Member(Me, "Ann", 0, 20, 1, 0), Member(8, "Bo", 3, 40, 1, 0));

        ui.SendMessage("OnQuitTradeUnion");
        UIMessageBoxController box = Box(ui.gameObject);
        Assert.Equal("确定要退出公会吗？", box.m_LabelMessage.text);
        // Cancelling the first box sends nothing; the step lets that box go before the second one
        // is opened and confirmed.
        box.m_CancelBtn.gameObject.SendMessage("OnClick");
        ui.SendMessage("OnQuitTradeUnion");
        EngineHost.Step();
        Box(ui.gameObject).m_OkBtn.gameObject.SendMessage("OnClick");

        // Only one quit request was sent, from the confirmed box.
        Assert.Equal(C2S_ActionEnumEnum.C2S_TRADEUNION_QUIT_REQ, Assert.Single(Sent(1)).MsgId);
        Push(S2C_ActionEnumEnum.S2C_TRADEUNION_QUIT_SUCCESS_RESP, new S2CStructQuitTradeUnion { roleId = Me });
        Assert.Equal(0, Game.TradeUnionMgr.Id);
        Assert.Equal(0, Game.TradeUnionMgr.Duty);
        Assert.Empty(Game.TradeUnionMgr.memberList);
    }

    /// <summary>
    /// The cross button must refer to the AFK panel, because the hang panel waits for it. An empty
    /// node list leaves it nothing to move when clicked.
    /// </summary>
    AFKInfoMgr_bw AfkPanel()
    {
        GameObject cross = new GameObject("CrossBtn");
        CrossButtonMove_bw crossBtn = cross.AddComponent<CrossButtonMove_bw>();
        crossBtn._NodeList = new CrossBtnMoveGO[0];
        GameObject ui = new GameObject("AFK");
        GameObject info = Child(ui, "Info");
        UITweenPosition tween = info.AddComponent<UITweenPosition>();
        AFKInfoMgr_bw afk = Add<AFKInfoMgr_bw>(ui, c =>
        {
            c._InfoPanel = tween;
            c._ExpLabel = Label(ui, "ExpLabel");
            c._TimeLabel = Label(ui, "TimeLabel");
            c._AddLabel = Label(ui, "AddLabel");
            c._ExpInfo = Label(ui, "Exp");
            c._TimeInfo = Label(ui, "Time");
            c._AddInfo = Label(ui, "Add");
        });
        crossBtn._AFKMgr = afk;
        EngineHost.Step();
        return afk;
    }

    [Fact] // league-17
    public void HangButtonStartsOrStopsTheOnlineHang()
    {
        Connect();
        AFKInfoMgr_bw afk = AfkPanel();

        // With _OnlineHangLastTime at 0 the button starts a hang. With a non-zero value it ends
        // the hang, so the two clicks send a begin request and then an end request.
        afk.SendMessage("BeginHang_bw");
        Game.Instance._OnlineHangLastTime = 100;
        afk.SendMessage("BeginHang_bw");

        List<Server.Request> sent = Sent(2);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_ONLINE_AFK_BEGIN_REQ, C2S_ActionEnumEnum.C2S_ONLINE_AFK_END_REQ }, sent.ConvertAll(r => r.MsgId));
    }

    [Fact] // league-18
    public void HangPanelSlidesInCountsDownShowsExpAndHidesOnEnd()
    {
        // UICommonCtrl loads panels by prefab path, so both the main panel and the hang info
        // prefab are registered before it is built.
        Global();
        EngineHost.RegisterPrefab("PrefabN/UI/MainPanel", () => new GameObject("MainPanel"));
        EngineHost.RegisterPrefab("PrefabN/UI/OnlineHangInfo", () => new GameObject("OnlineHangInfo"));
        UICommonCtrl panels = Add<UICommonCtrl>(Child(new GameObject("UI Root (2D)"), "Common"), c => c.mMainUIPanel = "PrefabN/UI/MainPanel");
        AFKInfoMgr_bw afk = AfkPanel();
        afk.OnlineHangInfoPrefab = "PrefabN/UI/OnlineHangInfo";
        // Before any hang the info panel is hidden and the time shows all zeros.
        Assert.False(afk._InfoPanel.gameObject.active);
        Assert.Equal("挂机经验", afk._ExpLabel.text);
        Assert.Equal("00:00:00", afk._TimeInfo.text);

        // 3661 seconds is 1 hour, 1 minute and 1 second, which the next step shows as 01:01:01.
        Push(S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP, new StructLong { value = 3661 });
        // the cross buttons are out: the panel waits until they are folded in
        Assert.False(afk._InfoPanel.gameObject.active);
        // Folding the cross buttons lets the panel slide in: it becomes active at x 500 and the
        // hang info panel is opened as the newest child.
        GameObject.Find("CrossBtn").SendMessage("OnClick");
        Assert.True(afk._InfoPanel.gameObject.active);
        Assert.Equal(500f, afk._InfoPanel.transform.localPosition.x);
        Assert.Equal(1, panels.PanelCount);
        Assert.Equal("OnlineHangInfo(Clone)", panels.transform.GetChild(panels.transform.childCount - 1).name);
        EngineHost.Step();
        Assert.Equal("01:01:01", afk._TimeInfo.text);
        // Exp messages add up, so 250 and then 50 show as 300.
        Push(S2C_ActionEnumEnum.S2C_ONLINE_AFK_EXP_RESP, new StructLong { value = 250 });
        Push(S2C_ActionEnumEnum.S2C_ONLINE_AFK_EXP_RESP, new StructLong { value = 50 });
        Assert.Equal("300", afk._ExpInfo.text);

        // The end reply carries no body; it hides the panel and resets the hang time to zero.
        Push<StructLong>(S2C_ActionEnumEnum.S2C_ONLINE_AFK_END_RESP, null);
        Assert.False(afk._InfoPanel.gameObject.active);
        Assert.Equal(0f, Game.Instance._OnlineHangLastTime);
    }

    [Fact] // league-18: moving in the city cancels the hang once
    public void MovingPlayerCancelsTheHangOnlyOnce()
    {
        Connect();
        GameObject city = new GameObject("City");
        GameCityMgr_bw mgr = city.AddComponent<GameCityMgr_bw>();
        mgr.MainPlayer = new GameObject("Player").AddComponent<MoveMgr_bw>();
        AFKInfoMgr_bw afk = AfkPanel();
        // The info display is turned off while the city manager is stepped, and turned back on
        // before the asserts.
        Game.ShowOnlineHangInfo = false;
        // A 600-second hang shows 00:10:00 after one step.
        Push(S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP, new StructLong { value = 600 });
        EngineHost.Step();
        string shown = afk._TimeInfo.text;

        // The player stays in the moving state for two steps, yet only one end request goes out,
        // and the time label keeps its last value.
        mgr.MainPlayer._actionMgr.CurrentActionStatus = (int)GCActionStatus.GC_ACTION_MOVING;
        EngineHost.Step();
        EngineHost.Step();
        Game.ShowOnlineHangInfo = true;

        Assert.Equal("00:10:00", shown);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_ONLINE_AFK_END_REQ }, Sent(1).ConvertAll(r => r.MsgId));
        Assert.Equal(shown, afk._TimeInfo.text);
    }
}
