/*
 * Drives the friend panel, friend requests and the revenge prompt end to end against a local
 * Server. The constructor resets the engine and the static Game state these tests touch, registers
 * a hand-built message box prefab, and connects the client to a fresh server. Server messages are
 * fed in with Push, which processes them before it returns. The client's requests are read back
 * from the server's received list with Sent and Count. Panel assembles the friend panel's object
 * tree by hand, and Dispose closes the socket and stops the server so the next test starts clean.
 */
using System;
using System.IO;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// friend: the friend panel (rows, small menu, lamp, whisper, delete, gear view), friend requests answered one box at a time, the revenge prompt and its answer.
public class FriendTests : IDisposable
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// The empty-list test replaces this with a server running a scripted scenario; Dispose stops
    /// whichever instance is current.
    /// </summary>
    Server _Server;

    public FriendTests()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Root;
        ExlDataMgr.Instance.Init();
        // Closes any connection left from a previous test before the new server is started.
        Game.ClientNetWork.SocketClose();
        // A fresh FriendManager_bw drops any queued requests and the m_bShowBox flag that friend-8
        // checks.
        Game.Instance._FriendMgr = new FriendManager_bw();
        Game.PVAIRevengeMgr.Clear();
        // Arena chances start at 0 so friend-10 sees the refusal before it raises them to 2.
        Game.BattleVSPlayer.DoArenaChangedNumber(0);
        // Registers a factory for MessageBox.mMBPrefabPath that builds a message label plus OK and
        // Cancel children. Clicks on those children call OnClickOK and OnClickCancel, and friend-8
        // clicks them.
        EngineHost.RegisterPrefab(MessageBox.mMBPrefabPath, () =>
        {
            GameObject box = new GameObject("MessageBox");
            UIMessageBoxController c = box.AddComponent<UIMessageBoxController>();
            c.m_LabelMessage = Widget<UILabel>(box, "Message");
            c.m_OkBtn = Widget<UIImageButton>(box, "OkBtn");
            c.m_CancelBtn = Widget<UIImageButton>(box, "CancelBtn");
            Button(c.m_OkBtn.gameObject, box, "OnClickOK");
            Button(c.m_CancelBtn.gameObject, box, "OnClickCancel");
            return box;
        });
        // An empty scenario scripts no replies, so no message arrives unless a test pushes it.
        _Server = new Server(new Scenario("{}"));
        // Start(0) returns the port the server listens on, and the client connects to it on the
        // loopback address.
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)_Server.Start(0), null);
        WaitUntil(Game.ClientNetWork.IsConnected);
    }

    public void Dispose()
    {
        Game.ClientNetWork.SocketClose();
        _Server.Stop();
        EngineHost.Reset();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static T Widget<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    static void WaitUntil(Func<bool> done)
    {
        // Polls up to 500 times at 10 ms, about five seconds, then asserts, so a timeout fails the
        // test instead of hanging it.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    // the n-th request with this id the server got
    T Sent<T>(int id, int n = 1) where T : class
    {
        // n counts from 1. Waits until at least n requests with this id have arrived, then
        // deserializes the n-th; a null body comes back as null.
        WaitUntil(() => _Server.Received().FindAll(r => r.MsgId == id).Count >= n);
        byte[] body = _Server.Received().FindAll(r => r.MsgId == id)[n - 1].Body;
        return body == null ? null : BuildMessage_bw.PbDeSerialize<T>(new MemoryStream(body));
    }

    int Count(int id)
    {
        // The pause gives a request that is about to be sent time to arrive, so a count of 0 means
        // none was sent, not just none yet.
        Thread.Sleep(50);
        return _Server.Received().FindAll(r => r.MsgId == id).Count;
    }

    static void Push(int id, object body)
    {
        // A new queue per call: PushMsg followed by MsgProcess runs the handler on the test
        // thread, so its effects are visible as soon as Push returns.
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        queue.PushMsg(id, BuildMessage_bw.PbSerialize(body));
        queue.MsgProcess();
    }

    static UIMessageBoxController[] Boxes(GameObject parent)
    {
        return parent.GetComponentsInChildren<UIMessageBoxController>();
    }

    // the friend panel as its prefab holds it: row prefab, grid, small menu, lamp and gear sub-panels
    static FriendUIMgr_bw Panel()
    {
        // The panel fills its header from ClientRoleInfo, which friend-1 checks: level 12 shows as
        // LV:12 and profession 1 picks the role1 head sprite.
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 1, role_name = "Amy", role_level = 12, profession = 1 };
        // RegisterPrefab returns the template the panel clones for each friend. Each row gets a
        // drag handle, name, career and level labels, a lamp button and a choose sprite.
        GameObject row = EngineHost.RegisterPrefab("test/FriendRow", () =>
        {
            GameObject go = new GameObject("Row");
            Widget<UIDragObject>(go, "Drag");
            FriendInfoMgr_bw info = go.AddComponent<FriendInfoMgr_bw>();
            info._NameLabel = Widget<UILabel>(go, "Name");
            info._CareerLabel = Widget<UILabel>(go, "Career");
            info._LevelLabel = Widget<UILabel>(go, "Level");
            info._LampBtn = Widget<UIImageButton>(go, "Lamp");
            info._ChooseSprite = Widget<UISprite>(go, "Choose");
            return go;
        });
        GameObject panel = new GameObject("FriendUI");
        FriendUIMgr_bw ui = panel.AddComponent<FriendUIMgr_bw>();
        ui._Level = Widget<UILabel>(panel, "Level");
        ui._Name = Widget<UILabel>(panel, "Name");
        ui._Career = Widget<UILabel>(panel, "Career");
        ui._HeadImage = Widget<UISprite>(panel, "Head");
        // One shared label serves all four column titles; no test asserts their text.
        ui._NameTitle = ui._LevelTitle = ui._CareerTitle = ui._LampTitle = Widget<UILabel>(panel, "Titles");
        ui._MainTitle = Widget<UILabel>(panel, "Title");
        UIGrid grid = Widget<UIGrid>(panel, "Grid");
        // A vertical grid with 40-unit cells puts row i at y = -40 × i, so row 1 sits at -40 in
        // friend-2.
        grid.arrangement = UIGrid.Arrangement.Vertical;
        grid.cellHeight = 40;
        ui.GridParent_bw = grid.gameObject;
        ui._InfoPrefab = row;
        ui._SmallMenuWnd = Child(panel, "SmallWnd");
        Widget<SmallMenuMgr_bw>(ui._SmallMenuWnd, "Menu");
        ui._InputBox = Child(panel, "Input");
        ui._LampUI = Child(panel, "Lamp");
        ui._EquipUI = Widget<FriendEquipMgr_bw>(panel, "Equip").gameObject;
        // One frame lets the panel's start-up run, which sends the friend-list request that
        // friend-1 waits for.
        EngineHost.Step();
        return ui;
    }

    static void Friends(params StructFriend[] friends)
    {
        S2CStructFriendList list = new S2CStructFriendList();
        list.friends.AddRange(friends);
        // The list is handled at once, so the rows exist when Friends returns.
        Push(S2C_ActionEnumEnum.S2C_FRIEND_LIST_RESP, list);
    }

    static FriendInfoMgr_bw Row(FriendUIMgr_bw ui, int i)
    {
        // Rows are read in grid child order, which is the order the panel sorted them in.
        return ui.GridParent_bw.transform.GetChild(i).GetComponent<FriendInfoMgr_bw>();
    }

    static SmallMenuMgr_bw Menu(FriendUIMgr_bw ui)
    {
        // The menu component sits on the first child of the small-menu window, as Panel built it.
        return ui._SmallMenuWnd.transform.GetChild(0).GetComponent<SmallMenuMgr_bw>();
    }

    /// <summary>
    /// Online with can_bless 1, so Bo's row shows the lamp button.
    /// </summary>
    static readonly StructFriend Bo = new StructFriend { roleId = 2, role_name = "Bo", level = 10, is_online = 1, can_bless = 1 };

    [Fact] // friend-1
    public void FriendPanelAsksForTheListShowsTheRoleAndHidesItsSubPanels()
    {
        FriendUIMgr_bw ui = Panel();

        // Waiting here only proves the request was sent; its body is ignored.
        Sent<StructLong>(C2S_ActionEnumEnum.C2S_FRIEND_LIST_REQ);
        Assert.Equal(new[] { "LV:12", "Amy", "刺客", "role1", "角色信息" },
            new[] { ui._Level.text, ui._Name.text, ui._Career.text, ui._HeadImage.spriteName, ui._MainTitle.text });
        // All four sub-panels start hidden until a row or menu action opens them.
        Assert.False(ui._EquipUI.activeSelf || ui._LampUI.activeSelf || ui._SmallMenuWnd.activeSelf || ui._InputBox.activeSelf);
    }

    [Fact] // gamehub-14: an empty list comes as a 0-byte body
    public void EmptyFriendListFromTheServerTakesTheNextFriend()
    {
        // Swaps the default server for one whose scenario answers C2S_FRIEND_LIST_REQ with
        // S2C_FRIEND_LIST_RESP and no body.
        _Server.Stop();
        _Server = new Server(new Scenario("{ \"C2S_FRIEND_LIST_REQ\": [ { \"id\": \"S2C_FRIEND_LIST_RESP\" } ] }"));
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)_Server.Start(0), null);
        WaitUntil(Game.ClientNetWork.IsConnected);
        // Clearing the cache lets the wait below tell when the reply has been handled.
        Game.FriendInfoList = null;
        FriendUIMgr_bw ui = Panel();
        // This reply comes over the socket and not through Push, so each poll calls ProcessMsg to
        // handle what has arrived.
        WaitUntil(() => { Game.ClientNetWork.ProcessMsg(); return Game.FriendInfoList != null; });

        // Bo landing in row 0 shows that the 0-byte body left a usable empty list for the add to
        // extend.
        Push(S2C_ActionEnumEnum.S2C_FRIEND_ADD_RESP, new S2CStructFriendApplySuccess { friend = Bo });
        Assert.Equal("Bo", Row(ui, 0)._NameLabel.text);
    }

    [Fact] // friend-2
    public void FriendRowsPutOnlineAndHigherFirstGreyTheOfflineAndFollowRemovals()
    {
        FriendUIMgr_bw ui = Panel();
        // Rows sort online first, then by level downward: Di (20, online) comes before Bo (10,
        // online), and Cy comes last despite level 30 because Cy is offline.
        Friends(new StructFriend { roleId = 3, role_name = "Cy", level = 30, is_online = 0, can_bless = 1 }, Bo,
            new StructFriend { roleId = 4, role_name = "Di", level = 20, is_online = 1, can_bless = 0 });

        // Offline rows get the [666666] prefix on both name and level.
        Assert.Equal(new[] { "Di", "Bo", "[666666]Cy" }, new[] { Row(ui, 0)._NameLabel.text, Row(ui, 1)._NameLabel.text, Row(ui, 2)._NameLabel.text });
        Assert.Equal("[666666]30", Row(ui, 2)._LevelLabel.text);
        // The lamp shows only when a friend is online and can_bless is 1; Di has can_bless 0 and
        // Cy is offline.
        Assert.Equal(new[] { false, true, false }, new[] { Row(ui, 0)._LampBtn.gameObject.activeSelf, Row(ui, 1)._LampBtn.gameObject.activeSelf, Row(ui, 2)._LampBtn.gameObject.activeSelf });
        Assert.Equal(-40f, Row(ui, 1).transform.localPosition.y);

        // Removing id 4 (Di) drops that row and moves Bo up to row 0.
        Push(S2C_ActionEnumEnum.S2C_FRIEND_REMOVE_RESP, new StructLong { value = 4 });
        Assert.Equal(2, ui.GridParent_bw.transform.childCount);
        Assert.Equal("Bo", Row(ui, 0)._NameLabel.text);
    }

    [Fact] // friend-3
    public void SelectedFriendIsMarkedAndTheSmallMenuSlidesBesideIt()
    {
        FriendUIMgr_bw ui = Panel();
        Friends(new StructFriend { roleId = 4, role_name = "Di", level = 20, is_online = 1 }, Bo);
        // Clicking two rows in turn leaves the choose sprite only on the last one clicked.
        Row(ui, 0).SendMessage("OnClick");
        Row(ui, 1).SendMessage("OnClick");

        Row(ui, 1).SendMessage("OnClickFriendName_bw");
        // Ten frames let the small menu finish moving to its place beside the chosen row.
        EngineHost.Run(10);

        Assert.Equal(new[] { false, true }, new[] { Row(ui, 0)._ChooseSprite.gameObject.activeSelf, Row(ui, 1)._ChooseSprite.gameObject.activeSelf });
        Assert.True(ui._SmallMenuWnd.activeSelf);
        Assert.Equal(new Vector3(5, -115, 0), ui._SmallMenuWnd.transform.localPosition);
        // The menu is given the panel object so its buttons can act on the panel.
        Assert.Same(ui.gameObject, Menu(ui)._MainUIPanel);
    }

    [Fact] // friend-4
    public void LampButtonsBlessAFriendOrCallForBlessingAndOpenTheLamp()
    {
        FriendUIMgr_bw ui = Panel();
        Friends(Bo);
        // The lamp button on a row blesses that row's friend, sent by role name.
        Row(ui, 0).SendMessage("OnClickLamp");
        Assert.Equal("Bo", Sent<C2SStructGodLampBless>(C2S_ActionEnumEnum.C2S_GODLAMP_BLESS_REQ).role_name);

        Row(ui, 0).SendMessage("OnClickFriendName_bw");
        // The invite uses the friend picked by the name click, sending Bo's id 2, and then hides
        // the menu.
        Menu(ui).SendMessage("OnInviteFriendBless_bw");
        Assert.Equal(2, Sent<StructLong>(C2S_ActionEnumEnum.C2S_GODLAMP_CALL_FRIENDS_REQ).value);
        Assert.False(Menu(ui).gameObject.activeSelf);
        ui.OnShowLamp_Bw();
        Assert.True(ui._LampUI.activeSelf);
    }

    [Fact] // friend-5
    public void WhisperOpensThePrivateChatWithTheFriendAndClosesThePanel()
    {
        FriendUIMgr_bw ui = Panel();
        Friends(Bo);
        S2CStructTalkPrivatePlayer whisper = null;
        Game.ChatPrivateContentDelegate onWhisper = c => whisper = c;
        // The handler captures the private-chat event's payload and is removed right after the
        // click, so it cannot fire during other tests.
        Game.Instance.ChatPrivateContentEvt += onWhisper;
        Row(ui, 0).SendMessage("OnClickFriendName_bw");
        Menu(ui).SendMessage("OnFriendChat_bw");
        Game.Instance.ChatPrivateContentEvt -= onWhisper;
        // One frame lets the panel's destroy take effect, after which Unity's == reports the panel
        // as null.
        EngineHost.Step();

        Assert.Equal(2, whisper.role_id);
        Assert.Equal("Bo", whisper.role_name);
        Assert.True(ui == null);
    }

    [Fact] // friend-6
    public void DeleteAsksToRemoveTheChosenFriend()
    {
        FriendUIMgr_bw ui = Panel();
        Friends(Bo);
        Row(ui, 0).SendMessage("OnClickFriendName_bw");
        Menu(ui).SendMessage("OnDeleteFriend_bw");

        Assert.Equal(2, Sent<C2SStructRoleId>(C2S_ActionEnumEnum.C2S_FRIEND_REMOVE_REQ).role_id);
        Assert.False(Menu(ui).gameObject.activeSelf);
    }

    [Fact] // friend-7
    public void GearViewAsksForTheFriendsGearAndShowsNameStatsAndAvatar()
    {
        FriendUIMgr_bw ui = Panel();
        // Panel leaves the gear view empty, so its labels, one item slot and the avatar are built
        // here. Level, Life, Str and Int share one label.
        FriendEquipMgr_bw gear = ui._EquipUI.GetComponent<FriendEquipMgr_bw>();
        gear._NameLabel = Widget<UILabel>(ui._EquipUI, "Name");
        gear._NameLabel.font = Widget<UIFont>(ui._EquipUI, "Font");
        gear._LevelLabel = gear._LifeLabel = gear._StrLabel = gear._IntLabel = Widget<UILabel>(ui._EquipUI, "Stats");
        gear._StuntLabel = Widget<UILabel>(ui._EquipUI, "Stunt");
        ItemInfoEx_bw weapon = Widget<ItemInfoEx_bw>(ui._EquipUI, "Weapon");
        Widget<ItemImageInfoData_bw>(weapon.gameObject, "Icon");
        gear._ItemList = new[] { weapon };
        gear._RoleAvatar = Widget<RoleAvatar_bw>(ui._EquipUI, "RoleAvatar");
        Friends(Bo);
        Row(ui, 0).SendMessage("OnClickFriendName_bw");
        // The menu's own object is passed as the message argument.
        Menu(ui).SendMessage("ShowFriendEquipInfo_bw", Menu(ui).gameObject);
        Assert.Equal(2, Sent<C2SStructRoleId>(C2S_ActionEnumEnum.C2S_FRIEND_EQUIP_LIST_REQ).role_id);

        // 31 is the item's instance id and 1001 its table item id; the slot reports the instance
        // id back as _ItemID.
        S2CStructFriendEquipInfo info = new S2CStructFriendEquipInfo { roleId = 2, roleName = "Bo", profession = 2, level = 9, trick = 33, bag = new S2CStructBag() };
        info.bag.items.Add(new S2CStructBagAddItem { id = 31, item_id = 1001, count = 1, data = "" });
        Push(S2C_ActionEnumEnum.S2C_FRIEND_EQUIP_LIST_RESP, info);

        Assert.True(ui._EquipUI.activeSelf);
        Assert.Equal("Bo", gear._NameLabel.text);
        // Only the tail is compared: the label ends with the trick value 33 after a prefix.
        Assert.EndsWith(":  [-]33", gear._StuntLabel.text);
        Assert.Equal(2, gear._RoleAvatar.Profession);
        Assert.Equal(31, ((ClientItem)weapon.GetItemInfo_bw())._ItemID);
        // The model name is what the equipped item 1001 maps to in the test data.
        Assert.Equal("sword01", gear._RoleAvatar.WeaponModel);
    }

    [Fact] // friend-8
    public void FriendRequestsWaitForTheBoxAndAreAnsweredOneAtATime()
    {
        S2CStructFriendApplyList applies = new S2CStructFriendApplyList();
        applies.friends.Add(new StructFriend { roleId = 1, role_name = "Ann" });
        applies.friends.Add(new StructFriend { roleId = 2, role_name = "Bo" });
        // The requests arrive before any hall exists and wait until a MsgBoxFriendAdd can show
        // them.
        Push(S2C_ActionEnumEnum.S2C_FRIEND_APPLY_FRIEND_RESP, applies);
        GameObject hall = new GameObject("GameHallUI");
        // MsgBoxFriendAdd on an object named GameHallUI opens the request boxes under that object.
        hall.AddComponent<MsgBoxFriendAdd>();

        // One frame opens a single box, for the first request only.
        EngineHost.Step();
        UIMessageBoxController box = Assert.Single(Boxes(hall));
        Assert.Equal("Ann请求加你为好友，是否同意？", box.Message);
        // OK sends agree 1 with the requester's name, and the second request still waits.
        box.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
        C2SStructFriendAgree agree = Sent<C2SStructFriendAgree>(C2S_ActionEnumEnum.C2S_FRIEND_APPLY_FRIEND_REQ);
        Assert.Equal("Ann", agree.role_name);
        Assert.Equal(1, agree.agree);

        EngineHost.Step();
        box = Assert.Single(Boxes(hall));
        Assert.Equal("Bo请求加你为好友，是否同意？", box.Message);
        box.transform.Find("CancelBtn").gameObject.SendMessage("OnClick");
        // n = 2 picks the second agree request, which carries agree 0 because Cancel was clicked.
        agree = Sent<C2SStructFriendAgree>(C2S_ActionEnumEnum.C2S_FRIEND_APPLY_FRIEND_REQ, 2);
        Assert.Equal("Bo", agree.role_name);
        Assert.Equal(0, agree.agree);
        // After the last answer, one more frame leaves no box and clears m_bShowBox.
        EngineHost.Step();
        Assert.Empty(Boxes(hall));
        Assert.False(Game.Instance._FriendMgr.m_bShowBox);
    }

    // the arena attacker arrives; the manager is ticked each frame as GuideGlobalMgr_bw does
    [Fact] // friend-9
    public void RevengePromptOpensInTheHallOnlyWhenNoOtherBoxIsOpen()
    {
        Game.ClientNetWork.SocketClose();
        // Program.LoadStart, stepped for up to 200 frames, brings the game to the LoginUI level
        // before the revenge flow runs; the socket is closed first.
        Program.LoadStart();
        for (int i = 0; i < 200 && Application.loadedLevelName != "LoginUI"; i++)
        {
            EngineHost.Step();
        }
        EngineHost.RegisterPrefab("PrefabN/UI/RevengeUI", () =>
        {
            GameObject go = new GameObject("RevengeUI");
            go.AddComponent<RevengeUI>().infoLbl = Widget<UILabel>(go, "Info");
            return go;
        });
        // The prompt is looked for under an object with this clone name. The AutoMessageBox(Clone)
        // object counts as another open box.
        GameObject hall = new GameObject("GameHallUI(Clone)");
        GameObject notice = new GameObject("AutoMessageBox(Clone)");

        Push(S2C_ActionEnumEnum.S2C_PVAI_ATTACKER, new S2CStructPvaiAttacker { role_id = 77, role_name = "Zed" });
        // Over 31 ticks with the notice present, no prompt opens. After the notice is destroyed,
        // the same 31 ticks open exactly one.
        for (int i = 0; i < 31; i++)
        {
            EngineHost.Step();
            Game.PVAIRevengeMgr.Update();
        }
        Assert.Null(hall.GetComponentInChildren<RevengeUI>());
        UnityEngine.Object.DestroyImmediate(notice);
        for (int i = 0; i < 31; i++)
        {
            EngineHost.Step();
            Game.PVAIRevengeMgr.Update();
        }

        RevengeUI ui = hall.GetComponentInChildren<RevengeUI>();
        Assert.Equal("是否向Zed复仇？", ui.infoLbl.text);
        // Single also shows that the prompt was not opened twice for the one attacker.
        Assert.Single(hall.GetComponentsInChildren<RevengeUI>());
    }

    [Fact] // friend-10
    public void RevengeNeedsArenaChancesAndClosingGivesItUp()
    {
        GameObject go = new GameObject("RevengeUI");
        RevengeUI ui = go.AddComponent<RevengeUI>();
        ui.infoLbl = Widget<UILabel>(go, "Info");
        // InitData gives the prompt the target's name and id without any server message.
        ui.InitData("Zed", 77);
        string prompt = null;
        // The handler records the centre prompt text, and the finally removes it even if an
        // assertion fails.
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, color) => prompt = txt;
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        try
        {
            go.SendMessage("OnClickRevenge");
            // With 0 arena chances, the click shows text GC_Text_4042 and sends no begin request.
            Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4042), prompt);
            Assert.Equal(0, Count(C2S_ActionEnumEnum.C2S_PVAI_BEGIN_REQ));
        }
        finally
        {
            Game.Instance.DisplayPromptCenterEvt -= onPrompt;
        }

        // With two chances, the click sends a begin of type 2 for role 77 and exactly one AFK-end
        // request.
        Game.BattleVSPlayer.DoArenaChangedNumber(2);
        go.SendMessage("OnClickRevenge");
        C2SStructPvaiBegin begin = Sent<C2SStructPvaiBegin>(C2S_ActionEnumEnum.C2S_PVAI_BEGIN_REQ);
        Assert.Equal(77, begin.role_id);
        Assert.Equal(2, begin.type);
        Assert.Equal(1, Count(C2S_ActionEnumEnum.C2S_ONLINE_AFK_END_REQ));

        // Sets the target again so that closing the prompt has something to give up.
        Game.PVAIRevengeMgr.DoGetRevengeTarget("Zed", 77);
        go.SendMessage("OnClickClose");
        // Waits for the unrevenge request; the type parameter only decides how its body is read.
        Sent<C2SStructPvaiBegin>(C2S_ActionEnumEnum.C2S_PVAI_UNREVENGE_REQ);
        EngineHost.Step();
        // After a frame the closed prompt object is destroyed.
        Assert.True(go == null);
        GameObject hall = new GameObject("GameHallUI(Clone)");
        // With a hall present, 31 ticks bring no new prompt because closing gave the target up.
        for (int i = 0; i < 31; i++)
        {
            EngineHost.Step();
            Game.PVAIRevengeMgr.Update();
        }
        Assert.Null(hall.GetComponentInChildren<RevengeUI>());
    }
}
