/*
 * Tests the arena screen, the PvP hall and rooms, the multi-player copy hall and seats, and their
 * battles and result screens. Each test starts from a reset engine and loaded data, with role 7 at
 * level 15 holding 30 crystal. Server messages are dispatched at once with LeagueTests' Push.
 * Requests reach a scripted loopback server that Connect opens and Dispose closes. Screens are
 * built in code, and Wire fills their inspector fields by reflection. Battles go through
 * BattleTests' scene and then through Play frames, which also run the game's update so that
 * scripted replies are handled.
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
using static LeagueTests;
using static TestScene;

// pvp: the PvAI arena screen and its relays (BattleVSPlayer_bw); scene helpers are LeagueTests'.
public class PvpTests : IDisposable
{
    /// <summary>
    /// The role id of the player; it matches role_id in the role info set up below.
    /// </summary>
    const long Me = 7;
    /// <summary>
    /// Null until Connect runs; Dispose closes the client socket and the server only when it is
    /// set.
    /// </summary>
    Server _Server;

    public PvpTests()
    {
        // The engine is reset before the data tables are loaded from the test Resources folder,
        // and local game data is cleared before the role is set.
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        ExlDataMgr.Instance.Init();
        Game.Instance.ClearLocalData_bw();
        Game.ClientRoleInfo = new StructRoleInfo { role_id = Me, role_name = "Ann", role_level = 15, main_bag_size = 4, crystal = 30 };
    }

    public void Dispose()
    {
        if (_Server != null)
        {
            Game.ClientNetWork.SocketClose();
            _Server.Stop();
        }
        // The client status goes back to unknown so the next test does not start in a mode a
        // battle left behind.
        Game.Instance.CurStatus = GameClientStatus_bw.GC_Unknown;
        EngineHost.Reset();
    }

    void Connect(string scenario = "{}")
    {
        _Server = new Server(new Scenario(scenario));
        // The server picks a free port from 0, and the client connects to the port it returns.
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)_Server.Start(0), null);
        for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
        {
            Thread.Sleep(10);
        }
    }

    List<int> Sent(int n)
    {
        // Only the message ids of the requests are kept, so tests can compare them as lists.
        return WaitRequests(_Server, n).ConvertAll(r => r.MsgId);
    }

    static PVAI_bw Arena()
    {
        GameObject ui = new GameObject("PVAI");
        // Three rival cards, each with rank, name and level labels and a class sprite.
        PVAIRoleInfo_bw[] roles = new PVAIRoleInfo_bw[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject r = Child(ui, "Role" + i);
            roles[i] = r.AddComponent<PVAIRoleInfo_bw>();
            roles[i]._Rank = Label(r, "Rank");
            roles[i]._NameLabel = Label(r, "Name");
            roles[i]._Level = Label(r, "Level");
            roles[i]._RoleSprite = Child(r, "Sprite").AddComponent<UISprite>();
        }
        // Four log lines; LogLine treats a hidden line as null.
        GameObject[] logs = Enumerable.Range(0, 4).Select(i => Label(ui, "Log" + i).gameObject).ToArray();
        GameObject add = Child(ui, "Add");
        // The buy-tries control is a holder with an image button inside, and tests read the
        // button's enable flag through it.
        Child(add, "Btn").AddComponent<UIImageButton>();
        return Add<PVAI_bw>(ui, c =>
        {
            // Each public UILabel field of the arena screen gets its own label, named after the
            // field.
            foreach (System.Reflection.FieldInfo f in typeof(PVAI_bw).GetFields().Where(f => f.FieldType == typeof(UILabel)))
            {
                f.SetValue(c, Label(ui, f.Name));
            }
            c._Roles = roles;
            c._BattleInfos = logs;
            c._VipAddNumBtn = add;
        });
    }

    static StructPvaiPlayer Rival(long id, string name, int rank)
    {
        // Every rival is level 20 with profession 2, which the cards show as the sprite name
        // "nvqiang-2".
        return new StructPvaiPlayer { rank = rank, playerInfo = new StructPlayerInfo { role_id = id, role_name = name, role_level = 20, profession = 2 } };
    }

    static void Opponents()
    {
        S2CStructPvaiInit init = new S2CStructPvaiInit();
        // The list holds the player's own entry at rank 5 between rivals ranked 3 and 4.
        init.players.AddRange(new[] { Rival(8, "Bo", 3), Rival(Me, "Ann", 5), Rival(9, "Cy", 4) });
        Push(S2C_ActionEnumEnum.S2C_PVAI_INIT_RESP, init);
    }

    [Fact] // pvp-1
    public void ArenaAsksForOpponentsAndShowsRankRewardAndCards()
    {
        Connect();
        // The finestone count arrives before the screen exists and is still shown when it opens.
        Push(S2C_ActionEnumEnum.S2C_FINESTONE_RESP, new StructLong { value = 12 });
        PVAI_bw ui = Arena();
        Assert.Contains(C2S_ActionEnumEnum.C2S_PVAI_INIT_REQ, Sent(1));
        Assert.Equal("12", ui._StarStoneEXLabel.text);
        Assert.Equal("30", ui._DiamondLabel.text);
        // Before the opponent list arrives, the cards stay hidden.
        Assert.False(ui._Roles[0].gameObject.active);

        Opponents();
        Assert.Equal("5", ui._RankEXLabel.text);
        Assert.Equal("当前排名：5  奖励：金币 500  ", ui._AwardLabel.text);
        // The card for rank 4 comes before the card for rank 3, and the player's own entry gets no
        // card, so only two cards show.
        Assert.Equal(new[] { "Cy 4 Lv20 nvqiang-2", "Bo 3 Lv20 nvqiang-2" }, ui._Roles.Take(2).Select(r => r._NameLabel.text + " " + r._Rank.text + " " + r._Level.text + " " + r._RoleSprite.spriteName));
        Assert.False(ui._Roles[2].gameObject.active);
    }
    [Fact] // pvp-2
    public void ChallengeNeedsATryLeft()
    {
        Connect();
        PVAI_bw ui = Arena();
        Opponents();
        List<string> prompts = new List<string>();
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, color) => prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        // With 0 tries left the click on a card only prompts; after 2 tries arrive, the click on
        // the second card challenges rival 8.
        Push(S2C_ActionEnumEnum.S2C_PVAI_BUY_DAILY_COUNT_RESP, new StructLong { value = 0 });
        ui._Roles[0].SendMessage("onTouch_bw");
        Push(S2C_ActionEnumEnum.S2C_PVAI_BUY_DAILY_COUNT_RESP, new StructLong { value = 2 });
        ui._Roles[1].SendMessage("onTouch_bw");
        Game.Instance.DisplayPromptCenterEvt -= onPrompt;

        Assert.Equal(new[] { "今日挑战次数已用完" }, prompts);
        Assert.Equal(C2S_ActionEnumEnum.C2S_PVAI_BEGIN_REQ, Sent(3).Last());
        C2SStructPvaiBegin begin = Body<C2SStructPvaiBegin>(_Server.Received().Last());
        // The begin request carries rival 8 and type 1.
        Assert.Equal("8 1", begin.role_id + " " + begin.type);
    }

    static string LogLine(PVAI_bw ui, int i)
    {
        return ui._BattleInfos[i].active ? ui._BattleInfos[i].GetComponent<UILabel>().text : null;
    }

    [Fact] // pvp-3
    public void ArenaLogKeepsFourLinesAndAWinAsksForOpponentsAgain()
    {
        Connect();
        PVAI_bw ui = Arena();
        S2CStructPvaiLog log = new S2CStructPvaiLog();
        for (int i = 0; i < 5; i++)
        {
            // Five entries alternate between type 2 and type 3, with opponents P0 to P4.
            log.logs.Add(new StructPvaiLog { type = 2 + i % 2, opponent = "P" + i });
        }
        Push(S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP, log);
        // Only four lines are kept, newest first, so P4 is at the top and P0 is dropped.
        Assert.Equal(new[] { "你挑战P4失败", "P3挑战你失败", "你挑战P2失败", "P1挑战你失败" }, Enumerable.Range(0, 4).Select(i => LogLine(ui, i)));

        // Each result is added at the top and pushes the oldest line out; results 4, 1 and 2
        // produce three different line forms.
        Push(S2C_ActionEnumEnum.S2C_PVAI_END_RESP, new S2CStructPvaiEnd { result = 4, rank = 9, before_rank = 5, opponent = "Bo" });
        Push(S2C_ActionEnumEnum.S2C_PVAI_END_RESP, new S2CStructPvaiEnd { result = 1, rank = 5, before_rank = 5, opponent = "Cy" });
        Push(S2C_ActionEnumEnum.S2C_PVAI_END_RESP, new S2CStructPvaiEnd { result = 2, rank = 5, before_rank = 5, opponent = "Di" });
        Assert.Equal(new[] { "你挑战Di失败", "Cy挑战了你", "Bo挑战你胜利，排名降至9", "你挑战P4失败" }, Enumerable.Range(0, 4).Select(i => LogLine(ui, i)));
        // Three opponent requests are expected in all once these results are in.
        Assert.Equal(3, Sent(3).Count(id => id == C2S_ActionEnumEnum.C2S_PVAI_INIT_REQ));
    }

    [Fact] // pvp-4
    public void BuyingTriesAsksThePriceThenCountsTheNewTries()
    {
        Connect();
        MessageBoxPrefab();
        // VIP level 2 with one purchase already made today still leaves the buy button enabled.
        Push(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vip_level = 2 });
        Game.Instance._DayCountInfoList = new List<StructDayCount> { new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_BuyPvaiCount, count = 1 } };
        PVAI_bw ui = Arena();
        Assert.True(ui._VipAddNumBtn.GetComponentInChildren<UIImageButton>().enable);
        ui.SendMessage("AddArenaCount_bw");
        // The click opens a price box under the screen; OK sends the buy request.
        UIMessageBoxController box = Box(ui.gameObject);
        Assert.Equal("花费10钻石增加挑战次数？", box.m_LabelMessage.text);
        box.m_OkBtn.gameObject.SendMessage("OnClick");
        Assert.Equal(C2S_ActionEnumEnum.C2S_PVAI_BUY_DAILY_COUNT_REQ, Sent(2).Last());

        Push(S2C_ActionEnumEnum.S2C_PVAI_BUY_DAILY_COUNT_RESP, new StructLong { value = 3 });
        // The new count comes from the reply value, 3.
        Assert.Equal("剩余挑战次数：3", ui._PKCountLabel.text);
        // After the reply and one frame, a second click opens no box.
        EngineHost.Step();
        ui.SendMessage("AddArenaCount_bw");
        Assert.Null(Box(ui.gameObject));
    }
    // every inspector field of type T on c gets a child object (components added to it)
    static void Wire<T>(MonoBehaviour c, Func<GameObject, T> make)
    {
        // Only fields whose declared type is exactly T are filled; each gets a child object named
        // after the field, passed through make.
        foreach (System.Reflection.FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(T)))
        {
            f.SetValue(c, make(Child(c.gameObject, f.Name)));
        }
    }

    // the PvP and arena result: its objects and labels, the win sprite hidden
    static BattleVSPlayerSummary_bw Summary()
    {
        BattleVSPlayerSummary_bw ui = Add<BattleVSPlayerSummary_bw>(new GameObject("Summary"), c =>
        {
            // GameObject fields get plain child objects, UILabel fields get labels.
            Wire(c, go => go);
            Wire(c, go => go.AddComponent<UILabel>());
            // A long end time keeps the screen from leaving by itself while a test checks it;
            // tests shorten it when they want it to leave.
            c._battleEndTime = 100f;
        });
        // Hiding the win sprite lets tests prove that a later result turns it on.
        ui._winSprite.active = false;
        return ui;
    }

    [Fact] // pvp-5
    public void ArenaResultWaitsForTheRewardsThenLeavesForTheArenaScene()
    {
        // An empty arena log is pushed first, before the result screen is opened.
        Push(S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP, new S2CStructPvaiLog());
        Game.BattleVSPlayer.Present = null;
        BattleVSPlayerSummary_bw ui = Summary();
        ui.BattleVSAiOpen_bw(true);
        // Opening the screen alone does not show the win sprite; the end reply does.
        Assert.False(ui._winSprite.active);

        S2CStructPvaiEnd end = new S2CStructPvaiEnd { result = 1, rank = 3, before_rank = 5, opponent = "Bo" };
        // Gold 300 goes to the money label and Stone 2 to the star label.
        end.rewards.Add(new StructReward { type = (int)Encourage_bw.Gold, arg1 = 300 });
        end.rewards.Add(new StructReward { type = (int)Encourage_bw.Stone, arg1 = 2 });
        Push(S2C_ActionEnumEnum.S2C_PVAI_END_RESP, end);
        Assert.Equal("+300 +2", ui._moneyValue.text + " " + ui._starValue.text);
        Assert.True(ui._winSprite.active);
        Assert.Null(Game.BattleVSPlayer.Present);

        // With the end time cut to 0.01 s, one frame is enough for the screen to leave for the
        // arena scene.
        ui._battleEndTime = 0.01f;
        EngineHost.Step();
        Assert.Equal("BattleAIUI", Game.NextScene);
    }

    // frames with the server's replies handled, until done
    static void Play(Func<bool> done)
    {
        // Runs up to 3000 frames, each an engine step followed by the game's update, and stops as
        // soon as done holds; it does not fail if done never holds.
        for (int i = 0; i < 3000 && !done(); i++)
        {
            EngineHost.Step();
            Game.Instance.Update();
            // Sleeps 1 ms on every twentieth frame and 0 ms otherwise, giving server threads time
            // to deliver replies.
            Thread.Sleep(i % 20 == 0 ? 1 : 0);
        }
    }

    // the battle scene entered by a reply, once the fight attributes of role 7 come some frames later
    static BattleMgr_bw Battle(long life, long attack, long defence)
    {
        // The scene appears only after a reply is handled, so frames are played until a
        // BattleMgr_bw instance exists.
        Play(() => BattleMgr_bw.Instance != null);
        // Ten more frames run before the attributes are pushed, so the attributes come after the
        // battle has started.
        EngineHost.Run(10);
        Push(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { blood = life, common_fight = attack, common_defence = defence });
        EngineHost.Step();
        return BattleMgr_bw.Instance;
    }

    static StructPlayerInfo Player(long id, string name, long life, long attack, long defence)
    {
        return new StructPlayerInfo { role_id = id, role_name = name, role_level = 20, profession = 2, fight_attr = new StructFightAttribute { blood = life, common_fight = attack, common_defence = defence } };
    }

    // the arena begin answered with Bo (life 50, attack 1), the arena end with 300 gold
    const string ArenaServer = @"{
        ""C2S_PVAI_BEGIN_REQ"": [ { ""id"": ""S2C_PVAI_BEGIN_RESP"", ""body"": { ""player_attrs"": [ { ""role_id"": 8, ""role_name"": ""Bo"", ""role_level"": 20, ""profession"": 2, ""fight_attr"": { ""blood"": 50, ""common_fight"": 1 } } ] } } ],
        ""C2S_PVAI_END_REQ"": [ { ""id"": ""S2C_PVAI_END_RESP"", ""body"": { ""result"": 1, ""rank"": 3, ""before_rank"": 5, ""opponent"": ""Bo"", ""rewards"": [ { ""type"": 2, ""arg1"": 300 } ] } } ] }";

    [Fact] // pvp-2, 5: the opponent clicked stands in the battle as the enemy; the player's AI beats him
    public void ArenaOpponentClickedIsBeatenByThePlayersAIAndTheResultShowsTheReward()
    {
        Connect(ArenaServer);
        Game.ClientRoleInfo.beast = new StructPetInformation();
        BattleVSPlayerSummary_bw summary = null;
        // The battle scene gets the result screen, hidden until the fight ends.
        BattleTests.BattleScene(b => (b._pvpSummary = summary = Summary()).gameObject.SetActive(false));
        PVAI_bw ui = Arena();
        Opponents();
        Push(S2C_ActionEnumEnum.S2C_PVAI_LOG_RESP, new S2CStructPvaiLog());
        Push(S2C_ActionEnumEnum.S2C_PVAI_BUY_DAILY_COUNT_RESP, new StructLong { value = 1 });
        // The second card holds rival 8, the rank-4 card being first, so the begin request names 8
        // and the scripted reply brings that rival with life 50 and attack 1.
        ui._Roles[1].SendMessage("onTouch_bw");
        // The player has life 1000 and attack 30, enough to beat the rival while auto-fighting.
        BattleMgr_bw battle = Battle(1000, 30, 0);
        // Enemies are keyed by role id.
        ActorObjectPojo_bw bo = battle._enemyList[8];
        Assert.Equal("Bo 50", bo._moveMgr.PlayerPojo.Name + " " + bo._beAttackMgr.MaxLife);
        Assert.True(battle._autoFight);

        // Frames run until the result screen shows, that is until the fight has ended.
        Play(() => summary.gameObject.activeSelf);
        Assert.Equal(0, bo._beAttackMgr.Life);
        Assert.True(battle._mainPlayerObject._beAttackMgr.Life < 1000);
        // The end request sent by the client reports result 1, and the scripted end reply brings
        // 300 gold.
        Assert.Equal(1, Body<C2SStructPvaiEnd>(_Server.Received().Find(r => r.MsgId == C2S_ActionEnumEnum.C2S_PVAI_END_REQ)).result);
        Assert.Equal("+300", summary._moneyValue.text);
        // Besides the assertions, the whole run must log no engine errors.
        Assert.Empty(EngineHost.Errors);
    }

    // the challenger Bo: life 1000, attack 10, defence 30 against role 7: life 100, attack 30, defence 10
    [Fact] // pvp-6
    public void ChallengeReplyIsFoughtByAIAndItsResultComparesBothSides()
    {
        Game.ClientRoleInfo.beast = new StructPetInformation();
        ChallengeUI_bw ui = null;
        BattleTests.BattleScene(b =>
        {
            // The challenge screen's labels, sliders and sprites are all wired by field, and it is
            // hidden until the result arrives.
            ui = b._challengeUI = new GameObject("Challenge").AddComponent<ChallengeUI_bw>();
            Wire(ui, go => go.AddComponent<UILabel>());
            Wire(ui, go => go.AddComponent<UISlider>());
            Wire(ui, go => go.AddComponent<UISprite>());
            ui._AddLifeTextId = 3003;
            ui.gameObject.SetActive(false);
        });
        S2CStructPlayerAttrs attrs = new S2CStructPlayerAttrs();
        attrs.player_attrs.Add(Player(8, "Bo", 1000, 10, 30));
        Push(S2C_ActionEnumEnum.S2C_CHALLENGE_RANK_RESP, attrs);
        // The challenge reply starts battle type 5, with the player at life 100, attack 30 and
        // defence 10.
        Assert.Equal(5, Battle(100, 30, 10).BattleType);

        Play(() => ui != null && ui.gameObject.activeSelf);
        Assert.True(ui._SpriteShiBai.gameObject.active);
        // The player lost, so its life share is 0%. The other shares are each side's part of the
        // pair's total: own attack 30/(30+10) = 75%, own defence 10/(10+30) = 25%, rival attack
        // 10/(30+10) = 25%, rival defence 30/(10+30) = 75%.
        Assert.Equal(new[] { "0%", "75%", "25%", "25%", "75%" }, new[] { ui._LabelSelfLife, ui._labelSelfAttack, ui._LabelSelfDefent, ui._labelOtherAttack, ui._LabelOtherDefent }.Select(l => l.text));
        Assert.Equal(new[] { "barHong", "barLv", "barHong" }, new[] { ui._SpriteSelfLife, ui._SpriteSelfAttack, ui._SpriteSelfDefent }.Select(x => x.spriteName));
        Assert.Equal("经验", ui._LabelText.text);

        // Clicking the result screen leaves for the city.
        ui.SendMessage("OnClick");
        Assert.Equal("GameCity", Game.NextScene);
    }

    [Fact] // pvp-16
    public void BattlePowerDrawsADigitSpritePerDigit()
    {
        // Each digit is drawn from this prefab, and the digit itself is the sprite name.
        EngineHost.RegisterPrefab("PrefabN/UI/ImgNumber", () => new GameObject("Num").AddComponent<UISprite>().gameObject);
        // The power arrives before the widget exists and is drawn on its first frame.
        Push(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { fightCapacity = 305 });
        GameObject ui = new GameObject("Power");
        UIGrid grid = Child(ui, "Grid").AddComponent<UIGrid>();
        Add<BattlePowerMgr>(ui, c => c._numberGrid = grid);
        EngineHost.Step();
        Assert.Equal("305", string.Concat(grid.GetComponentsInChildren<UISprite>().Select(d => d.spriteName)));

        // The redraw happens when the message is handled, with no frame in between: 305 becomes
        // the four digits of 1200.
        Push(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { fightCapacity = 1200 });
        Assert.Equal("1200", string.Concat(grid.GetComponentsInChildren<UISprite>().Select(d => d.spriteName)));
    }
    static PVPMainWnd_bw PvpMain()
    {
        // Builds the PvP window: a hall with its room list, a single-room window with four role
        // cards, and a registered row prefab for the list.
        GameObject main = new GameObject("PVPMain");
        GameObject hallGo = Child(main, "Hall");
        GameObject roomGo = Child(main, "Room");
        GameObject listGo = Child(hallGo, "RoomList");
        GameObject row = EngineHost.RegisterPrefab("test/PvpRoom", () =>
        {
            GameObject r = new GameObject("Room");
            return Add<PVPRoomItems_bw>(r, c =>
            {
                Wire(c, go => go.AddComponent<UILabel>());
                c._Selected = Child(r, "Selected");
            }).gameObject;
        });
        Add<PVPRoomList_bw>(listGo, c =>
        {
            c._List = Child(listGo, "Grid").AddComponent<UIGrid>();
            c._RoomItemProfab = row;
        });
        PVPHallWnd_bw hall = Add<PVPHallWnd_bw>(hallGo, c =>
        {
            Wire(c, go => go.AddComponent<UILabel>());
            c._RoomList = listGo;
            c._BtnAddPvp = Child(hallGo, "Add").AddComponent<UIImageButton>();
        });
        PVPRoomWnd_bw room = Add<PVPRoomWnd_bw>(roomGo, c =>
        {
            Wire(c, go => go.AddComponent<UILabel>());
            Wire(c, go => go.AddComponent<UIImageButton>());
            // Each card gets its sprites, labels, image buttons, child objects and transforms
            // wired by field.
            c._PvpRoleInfo = Enumerable.Range(0, 4).Select(i => Add<PVPRoleCard_bw>(Child(roomGo, "Card" + i), card =>
            {
                Wire(card, go => go.AddComponent<UISprite>());
                Wire(card, go => go.AddComponent<UILabel>());
                Wire(card, go => go.AddComponent<UIImageButton>());
                Wire(card, go => go);
                Wire(card, go => go.transform);
            })).ToArray();
        });
        return Add<PVPMainWnd_bw>(main, c =>
        {
            c._HallWnd = hallGo;
            c._SingleRoomWnd = roomGo;
            c._Hall = hall;
            c._Room = room;
            c._Title = Label(main, "Title");
        });
    }

    [Fact] // pvp-7
    public void HallQuitsAnyRoomShowsMeAndAsksForRoomsEveryTenSeconds()
    {
        Connect();
        int entered = 0;
        // Counts how often the enter event fires while the window opens.
        Game.EnterBattleVSPlayerSceneDelegate onEnter = () => entered++;
        Game.Instance.EnterBattleVSPlayerSceneEvt += onEnter;
        // The win and loss counts arrive before the window and are shown in the hall.
        Push(S2C_ActionEnumEnum.S2C_PVP_INFO_RESP, new StructPvpVictoryInfo { win_times = 3, lose_times = 1 });
        PVPMainWnd_bw main = PvpMain();
        EngineHost.Step();
        Game.Instance.EnterBattleVSPlayerSceneEvt -= onEnter;

        Assert.Equal(1, entered);
        Assert.Equal("多人对战", main._Title.text);
        Assert.True(main._HallWnd.active);
        Assert.False(main._SingleRoomWnd.active);
        Assert.Equal(new[] { "Ann", "胜3 负1" }, new[] { main._Hall._RoleName.text, main._Hall._RoleWinCount.text });
        // Opening sends the room-list request first and the leave-room request last, so the player
        // leaves any room it is still in.
        List<int> sent = Sent(2);
        Assert.Equal(C2S_ActionEnumEnum.C2S_PVP_ROOM_LIST_REQ, sent[0]);
        Assert.Equal(C2S_ActionEnumEnum.C2S_PVP_OUT_ROOM_REQ, sent.Last());
        // Enough frames to pass ten seconds plus two more; with a 0.02 s frame that is 10/0.02 + 2
        // = 502 frames.
        for (int i = 0; i < 10 / Time.deltaTime + 2; i++)
        {
            EngineHost.Step();
        }
        // Exactly one new room-list request follows the timer.
        Assert.Equal(sent.Concat(new[] { C2S_ActionEnumEnum.C2S_PVP_ROOM_LIST_REQ }), Sent(sent.Count + 1));
    }

    [Fact] // pvp-8
    public void RoomListReplyFillsTheRowsOnTheNextFrame()
    {
        PVPMainWnd_bw main = PvpMain();
        S2CStructPVPRoomList list = new S2CStructPVPRoomList();
        // One room is ready with 2 of 4 players; the other is waiting with 1 of 2.
        list.rooms.Add(new StructPvpBattleRoom { room_id = 4, ownerName = "Bo", state = (int)EM_PvpRoleState.Raedy, playerCount = 2, size = 4 });
        list.rooms.Add(new StructPvpBattleRoom { room_id = 6, ownerName = "Cy", state = (int)EM_PvpRoleState.Waiting, playerCount = 1, size = 2 });
        Push(S2C_ActionEnumEnum.S2C_PVP_ROOM_LIST_RESP, list);
        // The rows appear only after a frame.
        EngineHost.Step();

        PVPRoomItems_bw[] rows = main._Hall._RoomList.GetComponentsInChildren<PVPRoomItems_bw>();
        Assert.Equal(new[] { "多人对战4 Bo 已准备 2/4", "多人对战6 Cy 已满员 1/2" }, rows.Select(r => r._RoomLabel.text + " " + r._LevelLabel.text + " " + r._StateLabel.text + " " + r._CurrentCountLabel.text + r._TotalCountLabel.text));
        // The row keeps its room id for a later join.
        Assert.Equal(6, rows[1]._RoomId);
    }

    [Fact] // pvp-13
    public void BuyingMatchesAsksThePriceAndTheReplyUpdatesTheCount()
    {
        Connect();
        MessageBoxPrefab();
        Push(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vip_level = 2 });
        // VIP level 2 with one match bought today; the button starts enabled.
        Game.Instance._DayCountInfoList = new List<StructDayCount> { new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_BuyPvpCount, count = 1 } };
        PVPHallWnd_bw hall = PvpMain()._Hall;
        Assert.True(hall._BtnAddPvp.enable);
        hall.SendMessage("AddPvpCount_bw");
        Box(hall.gameObject).m_OkBtn.gameObject.SendMessage("OnClick");
        Assert.Equal(C2S_ActionEnumEnum.C2S_PVP_BUY_DAILY_COUNT_REQ, Sent(3).Last());

        Push(S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP, new StructInt { value = 5 });
        // The reply value 5 becomes the count label, and the buy button turns off.
        Assert.Equal("今日剩余次数：5", hall._RolePKCount.text);
        Assert.False(hall._BtnAddPvp.enable);
    }

    [Fact] // pvp-15
    public void PvpRelaysKeepTheCountsAndTellReadyAndKick()
    {
        List<string> seen = new List<string>();
        // The ready, unready and kick relays are recorded in the order they fire.
        BattleVSPlayer_bw.OnPlayerPrepared onReady = (ready, id) => seen.Add(ready + " " + id);
        BattleVSPlayer_bw.OnRemovePlayer onKick = id => seen.Add("kick " + id);
        Game.BattleVSPlayer.PlayerPrepared += onReady;
        Game.BattleVSPlayer.RemovePlayer += onKick;
        Push(S2C_ActionEnumEnum.S2C_PVP_INFO_RESP, new StructPvpVictoryInfo { win_times = 6, lose_times = 2 });
        Push(S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP, new StructInt { value = 4 });
        Push(S2C_ActionEnumEnum.S2C_PVP_DO_READYED_RESP, new StructLong { value = 8 });
        Push(S2C_ActionEnumEnum.S2C_PVP_DO_UNREADYED_RESP, new StructLong { value = 9 });
        Push(S2C_ActionEnumEnum.S2C_PVP_KICK_ROLE_RESP, new StructLong { value = 9 });
        Game.BattleVSPlayer.PlayerPrepared -= onReady;
        Game.BattleVSPlayer.RemovePlayer -= onKick;

        // The info and buy replies are kept on the relay object as win, loss and remaining counts.
        Assert.Equal(new[] { 6, 2, 4 }, new[] { Game.BattleVSPlayer.WinNumber, Game.BattleVSPlayer.FailNumber, Game.BattleVSPlayer.PVPLeftCount });
        Assert.Equal(new[] { "True 8", "False 9", "kick 9" }, seen);
    }
    [Fact] // pvp-9
    public void CreateRoomNeedsMatchesLeftThenOpensTheRoomOnce()
    {
        Connect();
        PVPMainWnd_bw main = PvpMain();
        List<string> prompts = new List<string>();
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, color) => prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        // The create control is added to the main window so that it can open the room window.
        PVPCreateRoom_bw create = Child(main.gameObject, "Create").AddComponent<PVPCreateRoom_bw>();
        create._Room = main;
        // With 0 matches left the click only prompts; after 3 arrive, two clicks send a single
        // open-room request.
        Push(S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP, new StructInt { value = 0 });
        create.SendMessage("OnClick");
        Push(S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP, new StructInt { value = 3 });
        create.SendMessage("OnPVPModeNormal");
        create.SendMessage("OnClick");
        create.SendMessage("OnClick");
        Game.Instance.DisplayPromptCenterEvt -= onPrompt;

        Assert.Equal(new[] { "今日挑战次数已用完" }, prompts);
        Assert.True(main._SingleRoomWnd.active);
        Assert.Equal(1, Sent(3).Count(id => id == C2S_ActionEnumEnum.C2S_PVP_OPEN_ROOM_REQ));
        C2SStructPvpOpenRoom open = Body<C2SStructPvpOpenRoom>(_Server.Received().Last());
        // The request names room "_Room1", scene 1001, room type 1, no level limit and the normal
        // mode, 1.
        Assert.Equal("_Room1 1001 1 0 1", open.room_name + " " + open.scene_id + " " + open.room_type + " " + open.level_limit + " " + open.pvp_mode);
    }

    [Fact] // pvp-10
    public void JoiningARoomByRowOrQuickEnterNeedsMatchesLeft()
    {
        Connect();
        PVPMainWnd_bw main = PvpMain();
        S2CStructPVPRoomList list = new S2CStructPVPRoomList();
        list.rooms.Add(new StructPvpBattleRoom { room_id = 4, ownerName = "Bo", playerCount = 2, size = 4 });
        Push(S2C_ActionEnumEnum.S2C_PVP_ROOM_LIST_RESP, list);
        EngineHost.Step();
        PVPRoomItems_bw row = main._Hall._RoomList.GetComponentInChildren<PVPRoomItems_bw>();
        // With 0 matches left neither the row click nor quick enter sends anything.
        Push(S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP, new StructInt { value = 0 });
        row.SendMessage("OnClick");
        main.PVPCallToServerFastEnter_bw();
        Push(S2C_ActionEnumEnum.S2C_PVP_BUY_DAILY_COUNT_RESP, new StructInt { value = 1 });
        row.SendMessage("OnClick");
        main.PVPCallToServerFastEnter_bw();

        List<int> sent = Sent(5);
        // Room-list requests are filtered out; what is left is the leave sent when the window
        // opened, then one join by row and one quick join.
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_PVP_OUT_ROOM_REQ, C2S_ActionEnumEnum.C2S_PVP_ENTER_ROOM_REQ, C2S_ActionEnumEnum.C2S_PVP_QUICK_ENTER_ROOM_REQ }, sent.Where(id => id != C2S_ActionEnumEnum.C2S_PVP_ROOM_LIST_REQ));
        // The join by row is the second-to-last request, and it names room 4.
        Assert.Equal(4, Body<C2SStructPvpEnterRoom>(_Server.Received()[sent.Count - 2]).room_id);
        Assert.Equal("多人对战4", Game.BattleVSPlayer.RoomName_bw);
    }

    [Fact] // pvp-10, 11, 15: the counts come with entering the game; quick join, seat move and leave replies move the cards
    public void EnterGameCountsAndQuickJoinSeatMoveAndLeaveRepliesFillTheCards()
    {
        // The enter-game reply carries the PvP and arena counts and the win record.
        S2CStructEnterResp enter = new S2CStructEnterResp { role_info = Game.ClientRoleInfo };
        enter.enter_info = new S2CStructEnterInfo { pvp_count = 2, pvai_count = 3, pvp_victory_info = new StructPvpVictoryInfo { win_times = 4, lose_times = 1 } };
        Push(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, enter);
        PVPMainWnd_bw main = PvpMain();
        // The hall gets the room window, so the quick-join reply can fill its cards.
        main._Hall._RoomWnd = main._Room;
        EngineHost.Step();
        Assert.Equal(new[] { "胜4 负1", "今日剩余次数：2" }, new[] { main._Hall._RoleWinCount.text, main._Hall._RolePKCount.text });
        Assert.Equal(3, Game.BattleVSPlayer.ArenaNumber);

        S2CStructPvpRoomEnterDirect direct = new S2CStructPvpRoomEnterDirect { room = new StructPvpBattleRoom { room_id = 4 } };
        // Players fill the cards by place: the owner, id 8, at 0 and the player at 1.
        direct.players.Add(new StructBattleRoomPlayer { place = 0, isOwner = 1, player = new StructPlayerInfo { role_id = 8, role_name = "Bo" } });
        direct.players.Add(new StructBattleRoomPlayer { place = 1, player = new StructPlayerInfo { role_id = Me, role_name = "Ann" } });
        Push(S2C_ActionEnumEnum.S2C_PVP_QUICK_ENTER_ROOM_RESP, direct);
        PVPRoleCard_bw[] cards = main._Room._PvpRoleInfo;
        Assert.True(main._SingleRoomWnd.active);
        Assert.Equal(new[] { "Bo", "Ann" }, new[] { cards[0]._Name.text, cards[1]._Name.text });

        // Moving to place 2 empties card 1 and fills card 2.
        Push(S2C_ActionEnumEnum.S2C_PVP_MOVE_PLACE_RESP, new S2CStructPvpMovePlace { role_id = Me, place_id = 2 });
        Assert.Null(cards[1]._PlayerAttr);
        Assert.Equal("Ann", cards[2]._Name.text);

        // When the owner leaves and the player becomes master, card 0 empties, card 2 shows the
        // master badge and the start button appears.
        Push(S2C_ActionEnumEnum.S2C_PVP_OUT_ROOM_RESP, new S2CStructPvpOutRoom { role_id = 8, master_id = Me });
        Assert.Null(cards[0]._PlayerAttr);
        Assert.True(cards[2]._RoomMaster.active);
        Assert.True(main._Room._BtnStart.gameObject.active);
    }

    [Fact] // pvp-12
    public void ReadyTogglesWithMyReadyStateAndStartAndQuitAreSent()
    {
        Connect();
        PVPMainWnd_bw main = PvpMain();
        // The first call sends ready; once the reply with the player's own id marks it ready, the
        // next call sends unready.
        main.CallToServerReady_bw();
        Push(S2C_ActionEnumEnum.S2C_PVP_DO_READYED_RESP, new StructLong { value = Me });
        Assert.True(Game.BattleVSPlayer.Ready_bw);
        Assert.Equal("准备", main._Room._PvpReady.text);
        main.CallToServerReady_bw();
        main.CallToServerStartPvp_bw();
        main.CallToServerLeavePvp_bw();

        List<int> sent = Sent(6);
        // Only the last four requests are checked, since opening the window sends some before
        // them.
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_PVP_DO_READYED_REQ, C2S_ActionEnumEnum.C2S_PVP_DO_UNREADYED_REQ, C2S_ActionEnumEnum.C2S_PVP_BEGIN_PK_REQ, C2S_ActionEnumEnum.C2S_PVP_OUT_ROOM_REQ }, sent.Skip(sent.Count - 4));
    }
    static PVEMoreMgr_bw PveHall(RoomHallMgr hall = null, RoomSeatsMgr seats = null)
    {
        // Copy rows are built from this prefab, with labels wired by field and a texture.
        GameObject prefab = EngineHost.RegisterPrefab("test/CopyItem", () =>
        {
            GameObject item = new GameObject("CopyItem");
            item.AddComponent<UIDragObject>();
            CopyItemMgr c = item.AddComponent<CopyItemMgr>();
            Wire(c, go => go.AddComponent<UILabel>());
            c._CopyTex = Child(item, "Tex").AddComponent<UITexture>();
            return item;
        });
        GameObject ui = new GameObject("PVEMore");
        PVEMoreMgr_bw pve = Add<PVEMoreMgr_bw>(ui, c =>
        {
            c._CopyInfoObject = Child(ui, "Copies");
            c._TroopInfoObject = Child(ui, "Troop");
            c._CopyItemPrefab = prefab;
            c._CopyGrid = Child(c._CopyInfoObject, "Grid").AddComponent<UIGrid>();
            // The hall and seat controls are optional and stay null when not passed.
            c._HallControl = hall;
            c._RoomControl = seats;
            c._Label = Label(ui, "Label");
        });
        // One frame lets the window list its copies before the caller looks.
        EngineHost.Step();
        return pve;
    }

    [Fact] // pvp-17
    public void MultiPveButtonLoadsItsSceneWhichListsTheCopiesOfType500()
    {
        // The button only starts loading the multi-player copy scene; the hall is built below by
        // hand.
        new GameObject("Active").AddComponent<Active>().SendMessage("OnClick");
        Assert.Equal("BattleMultipleUI", Game.NextScene);

        PVEMoreMgr_bw pve = PveHall();
        CopyItemMgr[] rows = pve._CopyGrid.GetComponentsInChildren<CopyItemMgr>();
        // Each row shows the copy name, gold and experience; the copy list is shown and the troop
        // panel hidden.
        Assert.Equal(new[] { "魔窟 金币:800 经验:300", "龙穴 金币:900 经验:400" }, rows.Select(r => r._CopyName.text + " " + r._Money.text + " " + r._Prestige.text));
        Assert.True(pve._CopyInfoObject.active);
        Assert.False(pve._TroopInfoObject.active);
    }

    [Fact] // pvp-18
    public void CreatingAMultiPveRoomChecksTheCopysLevelLock()
    {
        Connect();
        List<string> prompts = new List<string>();
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, color) => prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        CopyItemMgr[] rows = PveHall()._CopyGrid.GetComponentsInChildren<CopyItemMgr>();
        // The second copy needs level 20 and the role is level 15, so that click only prompts; the
        // first copy sends a create request with copy 501.
        rows[1].SendMessage("OnCreateRoomBtn");
        rows[0].SendMessage("OnCreateRoomBtn");
        Game.Instance.DisplayPromptCenterEvt -= onPrompt;

        Assert.Equal(new[] { "等级达到20级才能进入" }, prompts);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_PVE_CREATE_ROOM_REQ }, Sent(1));
        Assert.Equal(501, Body<C2SStructPveRoomCreate>(_Server.Received()[0]).copy_id);
    }
    [Fact] // pvp-19
    public void RoomHallAsksForRoomsListsThemAndEntersOne()
    {
        Connect();
        Game.MultiplePVE = null;
        GameObject hallGo = new GameObject("Hall");
        RoomHallMgr hall = Add<RoomHallMgr>(hallGo, c => c._RoomListGrid = Child(hallGo, "Grid").AddComponent<UIGrid>());
        // The copy hall with this room hall attached asks for the room list of type 500.
        PveHall(hall);
        hall._RoomPrefab = EngineHost.RegisterPrefab("test/PveRoom", () =>
        {
            GameObject r = new GameObject("Room");
            r.AddComponent<UIDragObject>();
            Wire(r.AddComponent<RoomInfoMgr>(), go => go.AddComponent<UILabel>());
            return r;
        });
        // The request is looked up by id because the server may have received others before it.
        int at = Sent(1).IndexOf(C2S_ActionEnumEnum.C2S_PVE_GET_ROOM_LIST_REQ);
        Assert.Equal(500, Body<C2SStructPveRoomList>(_Server.Received()[at]).battle_id);

        S2CStructPveRoomList list = new S2CStructPveRoomList();
        list.rooms.Add(new StructPveBattleRoom { room_id = 7, copy_id = 501, ownerName = "Bo", playerCount = 1, size = 3 });
        // The second room is full, 3 of 3, and shows the full text instead of a count.
        list.rooms.Add(new StructPveBattleRoom { room_id = 8, copy_id = 502, ownerName = "Cy", playerCount = 3, size = 3 });
        Push(S2C_ActionEnumEnum.S2C_PVE_GET_ROOM_LIST_RESP, list);
        RoomInfoMgr[] rows = hall._RoomListGrid.GetComponentsInChildren<RoomInfoMgr>();
        Assert.Equal(new[] { "魔窟 Bo 1/3 10", "龙穴 Cy 已满员 20" }, rows.Select(r => r._CopySceneName.text + " " + r._RoleName.text + " " + r._RoleNum.text + " " + r._CopyLevel.text));

        // Entering the full room sends nothing; entering the other sends one request for room 7.
        rows[1].SendMessage("OnRoomEnter");
        rows[0].SendMessage("OnRoomEnter");
        Assert.Equal(C2S_ActionEnumEnum.C2S_PVE_ENTER_ROOM_REQ, Sent(2).Last());
        Assert.Equal(1, _Server.Received().Count(r => r.MsgId == C2S_ActionEnumEnum.C2S_PVE_ENTER_ROOM_REQ));
        Assert.Equal(7, Body<C2SStructPveRoomId>(_Server.Received().Last()).room_id);
    }
    [Fact] // pvp-11
    public void SeatsFillFromTheRoomAndTheOwnerMovesOrKicks()
    {
        Connect();
        PVPMainWnd_bw main = PvpMain();
        PVPRoleCard_bw[] cards = main._Room._PvpRoleInfo;
        // Opening room 3 makes the player the master in card 0.
        Push(S2C_ActionEnumEnum.S2C_PVP_OPEN_ROOM_RESP, new StructInt { value = 3 });
        S2CStructPvpRoomPlayerInfos infos = new S2CStructPvpRoomPlayerInfos();
        // Player 8 is ready in place 2, so its card shows the ready image, level 30 and the sprite
        // "role1".
        infos.players.Add(new StructBattleRoomPlayer { place = 2, isReday = 1, player = new StructPlayerInfo { role_id = 8, role_name = "Bo", role_level = 30, profession = 1 } });
        Push(S2C_ActionEnumEnum.S2C_PVP_ENTER_ROOM_RESP, infos);
        Assert.True(cards[0]._RoomMaster.active);
        Assert.Equal(new[] { "Ann", "Bo 等级:30 role1" }, new[] { cards[0]._Name.text, cards[2]._Name.text + " " + cards[2]._LevelLabel.text + " " + cards[2]._SpriteRole.spriteName });
        Assert.True(cards[2]._ReadyImg.gameObject.active);

        // Clicking the occupied card sends nothing; clicking the empty card 1 asks to move there.
        // Kicking card 0, the player's own, sends nothing; kicking card 2 names id 8.
        cards[2].SendMessage("OnClick");
        cards[1].SendMessage("OnClick");
        cards[0].SendMessage("OnKickRole_bw");
        cards[2].SendMessage("OnKickRole_bw");
        // The first two requests come from opening the window and are skipped.
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_PVP_MOVE_PLACE_REQ, C2S_ActionEnumEnum.C2S_PVP_KICK_ROLE_REQ }, Sent(4).Skip(2));
        List<Server.Request> sent = _Server.Received().Skip(2).ToList();
        Assert.Equal(1, Body<C2SStructPvpMovePlace>(sent[0]).place_id);
        Assert.Equal(8, Body<C2SStructPvpKickRole>(sent[1]).role_id);

        // The kick reply empties card 2 and hides its name.
        Push(S2C_ActionEnumEnum.S2C_PVP_KICK_ROLE_RESP, new StructLong { value = 8 });
        Assert.Null(cards[2]._PlayerAttr);
        Assert.False(cards[2]._Name.gameObject.active);
    }
    [Fact] // pvp-14
    public void PvpResultShowsThePrestigeThenOneCardPickAsksForTheAward()
    {
        Connect();
        BattleVSPlayerSummary_bw ui = Summary();
        // The PvP result screen stays without a win sprite until the honor reply arrives.
        ui.BattleVSPlayerOpen_bw(true);
        Assert.False(ui._winSprite.active);
        Push(S2C_ActionEnumEnum.S2C_HONOR_RESP, new StructLong { value = 25 });
        Assert.Equal("+25 +0", ui._prestigeValue.text + " " + ui._honorValue.text);
        Assert.True(ui._winSprite.active);
        // After the result is shown, Reputation reads -1.
        Assert.Equal(-1, Game.BattleVSPlayer.Reputation);

        GameObject award = new GameObject("Award");
        // Three award cells, each knowing its index and the award panel.
        PvpAwardGridUI_bw[] grids = Enumerable.Range(0, 3).Select(i => Add<PvpAwardGridUI_bw>(Child(award, "Grid" + i), g =>
        {
            g._index = i;
            g._target = award;
            g._pic = Child(g.gameObject, "Pic");
        })).ToArray();
        PvpAwardUI_bw panel = Add<PvpAwardUI_bw>(award, c =>
        {
            c._timeLab = Label(award, "Time");
            c._button = Child(award, "Button");
            c._gridList = grids;
            c._gridLabList = new UILabel[0];
            c._itemObj = new GameObject("Cell");
            c._itemObj.AddComponent<ItemInfoEx_bw>();
            Child(c._itemObj, "Icon").AddComponent<ItemImageInfoData_bw>();
            Label(c._itemObj, "Count");
        });
        // One frame starts the countdown at 9 with the button hidden.
        EngineHost.Step();
        Assert.Equal("9", panel._timeLab.text);
        Assert.False(panel._button.active);
        // Only the first pick sends a reward request; the second click sends nothing.
        grids[1].SendMessage("OnClick");
        grids[2].SendMessage("OnClick");
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_PVP_ROLE_REWARD_REQ }, Sent(1));

        S2CStructPvpRewards rewards = new S2CStructPvpRewards();
        rewards.rewards.Add(new StructReward { type = (int)Encourage_bw.Gold, arg1 = 500 });
        Push(S2C_ActionEnumEnum.S2C_PVP_ROLE_REWARD_RESP, rewards);
        // The reward appears in the picked cell, index 1, and the button shows.
        Assert.Equal("500", grids[1].GetComponentInChildren<UILabel>().text);
        Assert.True(panel._button.active);
    }
    [Fact] // pvp-12, 14: the room's players enter the battle, a dead one leaves it, the end opens the PvP result
    public void PvpStartBringsTheRoomsPlayersADeadOneLeavesAndTheEndOpensTheResult()
    {
        BattleVSPlayerSummary_bw summary = null;
        BattleTests.BattleScene(b => (b._pvpSummary = summary = Summary()).gameObject.SetActive(false));
        PvpMain();
        // The player opens room 4 and player 8 joins at place 1; the start and load replies then
        // bring the battle.
        Push(S2C_ActionEnumEnum.S2C_PVP_OPEN_ROOM_RESP, new StructInt { value = 4 });
        S2CStructPvpRoomPlayerInfos room = new S2CStructPvpRoomPlayerInfos();
        room.players.Add(new StructBattleRoomPlayer { place = 1, player = Player(8, "Bo", 100, 10, 10) });
        Push(S2C_ActionEnumEnum.S2C_PVP_ENTER_ROOM_RESP, room);
        Push(S2C_ActionEnumEnum.S2C_PVP_BEGIN_PK_RESP, new StructInt());
        Push(S2C_ActionEnumEnum.S2C_PVP_LOAD_GAME_RESP, new StructInt());
        BattleMgr_bw battle = Battle(100, 10, 10);
        // This is battle type 2, with the player and the room's other player both on the friend
        // list.
        Assert.Equal(2, battle.BattleType);
        Assert.Same(battle._friendList[Me], battle._mainPlayerObject);
        Assert.True(battle._friendList[8].Valid);

        // A dead player is taken off the friend list.
        Push(S2C_ActionEnumEnum.S2C_PVP_ROLE_DEAD_RESP, new S2CStructPvpPlayerDead { role_id = 8 });
        Assert.False(battle._friendList.ContainsKey(8));
        S2CStructRoomPvpGameEnd end = new S2CStructRoomPvpGameEnd { win = 1 };
        // GongXun 20 goes to the prestige label and RongYu 5 to the honor label.
        end.rewards.Add(new StructReward { type = (int)Encourage_bw.GongXun, arg1 = 20 });
        end.rewards.Add(new StructReward { type = (int)Encourage_bw.RongYu, arg1 = 5 });
        Push(S2C_ActionEnumEnum.S2C_PVP_ROOM_PVP_GAME_END_RESP, end);
        Assert.Equal("+20 +5", summary._prestigeValue.text + " " + summary._honorValue.text);
        Assert.True(summary._winSprite.active);
        Assert.Empty(EngineHost.Errors);
    }

    static RoomSeatsMgr Seats()
    {
        GameObject room = new GameObject("Seats");
        RoomSeatsMgr seats = room.AddComponent<RoomSeatsMgr>();
        seats._BtnLabel = Label(room, "Btn");
        seats._BeginButton = Child(room, "Begin");
        // Three seats, each with labels, sprites and child objects wired by field.
        seats._RoomSeats = Enumerable.Range(0, 3).Select(i =>
        {
            RoomSeatMgr seat = Child(room, "Seat" + i).AddComponent<RoomSeatMgr>();
            Wire(seat, go => go.AddComponent<UILabel>());
            Wire(seat, go => go.AddComponent<UISprite>());
            Wire(seat, go => go);
            return seat;
        }).ToArray();
        return seats;
    }

    // the multi-player copies' hall listing room 7 of copy 501
    static PVEMoreMgr_bw PveRoomHall(RoomSeatsMgr seats)
    {
        Game.MultiplePVE = null;
        GameObject hallGo = new GameObject("Hall");
        RoomHallMgr hall = Add<RoomHallMgr>(hallGo, c => c._RoomListGrid = Child(hallGo, "Grid").AddComponent<UIGrid>());
        hall._RoomPrefab = EngineHost.RegisterPrefab("test/PveRoom", () =>
        {
            GameObject r = new GameObject("Room");
            r.AddComponent<UIDragObject>();
            Wire(r.AddComponent<RoomInfoMgr>(), go => go.AddComponent<UILabel>());
            return r;
        });
        PVEMoreMgr_bw pve = PveHall(hall, seats);
        S2CStructPveRoomList list = new S2CStructPveRoomList();
        list.rooms.Add(new StructPveBattleRoom { room_id = 7, copy_id = 501, ownerName = "Bo", playerCount = 2, size = 3 });
        Push(S2C_ActionEnumEnum.S2C_PVE_GET_ROOM_LIST_RESP, list);
        return pve;
    }

    [Fact] // pvp-19, 20: the room, seat, seat-state and start replies fill the seats and enter the battle
    public void RoomSeatAndStartRepliesFillTheSeatsThenEnterTheBattle()
    {
        RoomSeatsMgr seats = Seats();
        PVEMoreMgr_bw pve = PveRoomHall(seats);

        // Player 8 is master in seat 0 and the player is in seat 1; the seat reply then adds
        // player 9 in seat 2.
        S2CStructPveRoomEnter enter = new S2CStructPveRoomEnter { room_id = 7 };
        enter.room_places.Add(new StructPveBattleRoomPlace { order = 0, isMaster = 1, player = new StructPlayerInfo { role_id = 8, role_name = "Bo" } });
        enter.room_places.Add(new StructPveBattleRoomPlace { order = 1, player = new StructPlayerInfo { role_id = Me, role_name = "Ann" } });
        Push(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_RESP, enter);
        StructPveBattleRoomPlace cy = new StructPveBattleRoomPlace { order = 2, player = new StructPlayerInfo { role_id = 9, role_name = "Cy" } };
        Push(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_SEAT_RESP, new S2CStructPveEnterRoomPlace { room_place = cy });
        Assert.True(pve._TroopInfoObject.active);
        Assert.Equal(new[] { "魔窟", "Bo", "Ann", "Cy" }, new[] { pve._Label.text }.Concat(seats._RoomSeats.Select(r => r._UIName.text)));

        // Closing seat 2 shows its close marker.
        Push(S2C_ActionEnumEnum.S2C_PVE_OPERATE_ROOM_PLACE_RESP, new S2CStructPveOperateRoomPlace { place_id = 2, state = EPVEMoreSeatStatus.E_CLOSE });
        Assert.True(seats._RoomSeats[2]._UIClose.gameObject.active);

        S2CStructPveRoomStart start = new S2CStructPveRoomStart { room_id = 7, copy_id = 501 };
        // Only player 9 is in the start reply, so only that entry ends up in the player list.
        start.player_attrs.Add(cy.player);
        Push(S2C_ActionEnumEnum.S2C_PVE_START_GAME_RESP, start);
        Assert.Equal("BattleScene", Game.NextScene);
        // The start reply sets room 7, copy 501 and battle type 1, and loads the battle scene.
        Assert.Equal(new[] { 7, 501, 1 }, new[] { Game.CurSceneAttrInfo.RoomId, Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.BattleType });
        Assert.Equal("Cy", Assert.Single(Game.PlayerInfoList).role_name);
    }

    [Fact] // pvp-19
    public void EnteringARoomAfterCreatingOneShowsSeatZerosReadyPlayer()
    {
        RoomSeatsMgr seats = Seats();
        PveRoomHall(seats);
        // Creating room 12 first puts the player in seat 0 as master; entering room 7 must then
        // show seat 0 with the player ready, not as master.
        Push(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 12, copy_id = 501 });

        // seat 0 was the master of my own room; here it holds me, ready, and Bo is the master
        S2CStructPveRoomEnter enter = new S2CStructPveRoomEnter { room_id = 7 };
        enter.room_places.Add(new StructPveBattleRoomPlace { order = 0, status = EPVEMoreSeatStatus.E_READY, player = new StructPlayerInfo { role_id = Me, role_name = "Ann" } });
        enter.room_places.Add(new StructPveBattleRoomPlace { order = 1, isMaster = 1, player = new StructPlayerInfo { role_id = 8, role_name = "Bo" } });
        Push(S2C_ActionEnumEnum.S2C_PVE_ENTER_ROOM_RESP, enter);
        Assert.True(seats._RoomSeats[0]._UIReady.gameObject.active);
    }

    [Fact] // pvp-20
    public void OwnerOfAMultiPveRoomClosesASeatStartsAndLeaves()
    {
        Connect();
        Game.MultiplePVE = null;
        RoomSeatsMgr seats = Seats();
        PVEMoreMgr_bw pve = PveHall(null, seats);
        // Creating room 12 shows the copy name, the player in seat 0 and the start label.
        Push(S2C_ActionEnumEnum.S2C_PVE_CREATE_ROOM_RESP, new S2CStructPveRoomCreate { room_id = 12, copy_id = 501 });
        Assert.Equal(new[] { "魔窟", "Ann", "开始" }, new[] { pve._Label.text, seats._RoomSeats[0]._UIName.text, seats._BtnLabel.text });

        // The owner's click on empty seat 1 closes it; then the owner starts and leaves, and the
        // copy list shows again.
        seats._RoomSeats[1].SendMessage("OnClick");
        Assert.True(seats._RoomSeats[1]._UIClose.gameObject.active);
        seats.OnClickBegin();
        pve.SendMessage("OnClose");
        Assert.True(pve._CopyInfoObject.active);

        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_PVE_OPERATE_ROOM_PLACE_REQ, C2S_ActionEnumEnum.C2S_PVE_START_GAME_REQ, C2S_ActionEnumEnum.C2S_PVE_LEAVE_ROOM_REQ }, Sent(3));
        C2SStructPveOperateRoomPlace op = Body<C2SStructPveOperateRoomPlace>(_Server.Received()[0]);
        // The seat request carries room 12, place 1 and state 5.
        Assert.Equal("12 1 5", op.room_id + " " + op.place_id + " " + op.state);
        Assert.Equal(12, Body<C2SStructPveRoomId>(_Server.Received()[2]).room_id);
    }

    // the copy of room 7 started with Cy (life 80) beside me: its battle once my fight attributes come and Cy has joined
    static BattleMgr_bw PveBattle()
    {
        // The battle scene is set up before the hall, so the start reply can enter it.
        BattleTests.BattleScene();
        PveRoomHall(Seats());
        S2CStructPveRoomStart start = new S2CStructPveRoomStart { room_id = 7, copy_id = 501 };
        start.player_attrs.Add(Player(Me, "Ann", 100, 10, 10));
        start.player_attrs.Add(Player(9, "Cy", 80, 10, 10));
        Push(S2C_ActionEnumEnum.S2C_PVE_START_GAME_RESP, start);
        BattleMgr_bw battle = Battle(100, 10, 10);
        // Frames run until both friends are alive in the battle, the player and player 9.
        Play(() => battle.GetLiveFriendCount_bw() == 2);
        return battle;
    }

    [Fact] // pvp-20, battle-13: the room's second player stands beside me as a friend; his death and the end reach the battle
    public void MultiPveSecondPlayerStandsAsAFriendAndHisDeathAndTheEndReachTheBattle()
    {
        BattleMgr_bw battle = PveBattle();
        Assert.Same(battle._friendList[Me], battle._mainPlayerObject);
        ActorObjectPojo_bw cy = battle._friendList[9];
        Assert.Equal("Cy 80", cy._moveMgr.PlayerPojo.Name + " " + cy._beAttackMgr.Life);

        // Player 9's death takes it off the friend list; the end reply then shows the win summary
        // with 4 kills.
        Push(S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP, new S2CStructPvePlayerDead { role_id = 9 });
        Assert.False(battle._friendList.ContainsKey(9));
        Push(S2C_ActionEnumEnum.S2C_PVE_GAME_END_RESP, new S2CStructPveEnd { result = 1, time = 50, death_monster = 4, star = 3 });
        Assert.True(battle._summaryUINew.gameObject.activeSelf && battle._summaryUINew.Win);
        Assert.Equal("4", battle._summaryUINew._killLabel.text);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact] // pvp-20: my own death takes me from the friends; the second player's death still reaches the battle
    public void MultiPveSecondPlayersDeathAfterMineReachesTheBattle()
    {
        BattleMgr_bw battle = PveBattle();
        // The player's own death comes first; the later death of player 9 must still be handled,
        // leaving neither on the list.
        Push(S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP, new S2CStructPvePlayerDead { role_id = Me });
        Push(S2C_ActionEnumEnum.S2C_PVE_PLAYER_DEAD_RESP, new S2CStructPvePlayerDead { role_id = 9 });
        Assert.False(battle._friendList.ContainsKey(Me) || battle._friendList.ContainsKey(9));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact] // a cancelled multi-player copy goes back to the city, a cancelled PvP game to the hall
    public void CancelledGamesLeaveForTheCityOrThePvpHall()
    {
        PveBattle();
        // The copy cancel is pushed with no body and leads to the city; the PvP cancel leads back
        // to the arena scene.
        Push<StructInt>(S2C_ActionEnumEnum.S2C_PVE_CANCEL_GAME_RESP, null);
        Assert.Equal("GameCity", Game.NextScene);
        Push(S2C_ActionEnumEnum.S2C_PVP_CANCEL_GAME_RESP, new S2CStructRoomPvpGameEnd());
        Assert.Equal("BattleAIUI", Game.NextScene);
    }
}
