/*
 * Tests for the chat UI, run on a simulated engine host. Each test builds the GameObjects by hand,
 * or loads the registered chatSystem prefab through the HUD loader. It then steps the engine,
 * sends Unity-style messages such as OnClick, and checks active flags, label texts, positions and
 * panel clip ranges. Incoming talk lines go through a fresh MsgProcessMgr_bw queue that is
 * processed on the spot. Outgoing requests are read back from the Server that ConnectServer
 * returns, polled with a bounded wait. Each test gets a new instance, so the constructor and
 * Dispose wrap every test method.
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

// chat: the chat system as the HUD loads it (ticker, full window, channel bar, input bar, faces, player menu,
// private box, debug console); server messages through MsgProcessMgr_bw, requests checked at the server stand-in.
public class ChatTests : IDisposable
{
    /// <summary>
    /// Set only by Connect, so it stays null in tests that never open a socket; Dispose checks for
    /// that.
    /// </summary>
    Server _server;

    public ChatTests()
    {
        // xUnit creates a new ChatTests for every test method, so every test starts from its own
        // NewGame call.
        NewGame();
    }

    public void Dispose()
    {
        // The socket and the server are torn down only when Connect ran. Local game data and the
        // engine host are reset after every test in any case.
        if (_server != null)
        {
            // The client socket is closed before the server is stopped.
            Game.ClientNetWork.SocketClose();
            _server.Stop();
        }
        Game.Instance.ClearLocalData_bw();
        EngineHost.Reset();
    }

    /// What a receiver of the scene gets.
    class Receiver : MonoBehaviour
    {
        /// <summary>
        /// Keys are recorded in arrival order, so a test can compare the whole sequence.
        /// </summary>
        public List<string> Got = new List<string>();
        /// <summary>
        /// SendMessage finds this method by the name the face button holds. The argument is cast to
        /// string, so a non-string key throws InvalidCastException.
        /// </summary>
        void OnSetFaceCode(object key) { Got.Add((string)key); }
    }

    /// Connects Game's socket to a server stand-in that answers nothing.
    void Connect()
    {
        _server = ConnectServer();
    }

    /// The first request the server stand-in received.
    Server.Request Request()
    {
        // Polls at most 500 times with a 10 ms sleep, about five seconds in all. If nothing has
        // arrived by then, indexing the empty list throws, and the test fails there.
        for (int i = 0; i < 500 && _server.Received().Count == 0; i++)
        {
            Thread.Sleep(10);
        }
        return _server.Received()[0];
    }

    /// <summary>
    /// A bare ChatShowControl with empty SimpleUI and MainUI children, for tests that only need the
    /// window swap and the ticker's position.
    /// </summary>
    static ChatShowControl ChatSystem(out GameObject simple, out GameObject main)
    {
        GameObject chat = new GameObject("chatSystem");
        GameObject s = Child(chat, "SimpleUI");
        GameObject m = Child(chat, "MainUI");
        // The cross-button test checks that this starting position is kept until the first click.
        s.transform.localPosition = new Vector3(-200, -250, 0);
        simple = s;
        main = m;
        // The lambda uses the locals s and m because C# does not allow out parameters to be
        // captured inside a lambda.
        return Add<ChatShowControl>(chat, c => { c.simpleUI = s; c.MainUI = m; });
    }

    /// <summary>
    /// The font may be null; the input bar's channel labels are built that way.
    /// </summary>
    static UILabel Label(GameObject parent, string name, UIFont font)
    {
        UILabel label = Child(parent, name).AddComponent<UILabel>();
        label.font = font;
        return label;
    }

    /// A chat row as the prefabs hold it: name, channel, line grid, line and face prefabs.
    static ChatMsgMgr_bw Row(GameObject go, UIFont font)
    {
        // The name and channel labels, the line grid and the two prefabs are what the tests later
        // read through labelrole, channelLabel and _infoGrid.
        ChatMsgMgr_bw row = go.AddComponent<ChatMsgMgr_bw>();
        row.labelrole = Label(go, "Name", font);
        row.channelLabel = Label(go, "Channel", font);
        row._infoGrid = Child(go, "Grid").AddComponent<UIGrid>();
        row.m_MsgInfoPrefab = new GameObject("Line");
        row.m_MsgInfoPrefab.AddComponent<UILabel>();
        row.m_FacePrefab = new GameObject("Face");
        row.m_FacePrefab.AddComponent<UISprite>();
        return row;
    }

    /// The chatSystem prefab: ChatManager, the small ticker with its open button, the full window.
    static GameObject ChatPrefab()
    {
        // LoadChat calls this each time, so the prefab is registered under the path the loader
        // asks for, with a factory that builds the whole tree.
        return EngineHost.RegisterPrefab("PrefabN/UI/chat_new/chatSystem", () =>
        {
            UIFont font = new GameObject("Font").AddComponent<UIFont>();
            GameObject root = new GameObject("chatSystem");
            GameObject small = Child(root, "SimpleUI");
            ChatSmallUI_bw s = small.AddComponent<ChatSmallUI_bw>();
            // Two rows, so the ticker shows exactly the two newest lines in the first chat-1 test.
            s.ChatList = new[] { Row(Child(small, "Row0"), font), Row(Child(small, "Row1"), font) };
            s.m_FacePrefab = new GameObject("chatFace");
            // The only face sprite is "smile", which is why the face key /F000 draws a "smile"
            // sprite in the incoming-line test.
            s.m_FacePrefab.AddComponent<UIAtlas>().spriteList.Add(new UIAtlas.Sprite { name = "smile" });
            GameObject main = Child(root, "MainUI");
            ChatUI_bw ui = main.AddComponent<ChatUI_bw>();
            // The open button sits under SimpleUI, so GetComponentInChildren on the ticker finds
            // it, and the HUD test can match it against the cross button's _ChatMgr.
            ChatShowControl show = Child(small, "Open").AddComponent<ChatShowControl>();
            show.simpleUI = small;
            show.MainUI = main;
            ChatManager mgr = root.AddComponent<ChatManager>();
            mgr.m_mainUI = ui;
            // The chained assignment gives ChatManager and the full window the same ticker
            // component.
            mgr.m_simpleUI = ui._chatSmallUI = s;
            // The row prefab carries a drag object and a box collider alongside its ChatMsgMgr_bw.
            // The guild test reads that component from each cloned row.
            ui._objChatMsgItemPrefab = new GameObject("ChatRow");
            ui._objChatMsgItemPrefab.AddComponent<UIDragObject>();
            ui._objChatMsgItemPrefab.AddComponent<BoxCollider>();
            Row(ui._objChatMsgItemPrefab, font);
            // Four tabs with pageType 0 to 3. The guild test clicks tab 2, and the full-window
            // test reads all four page names.
            ui._channelPageBtnList = new ChatPageButton[4];
            ui.pageName = new UILabel[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject tab = Child(main, "Tab" + i);
                ui._channelPageBtnList[i] = tab.AddComponent<ChatPageButton>();
                ui._channelPageBtnList[i].pageType = i;
                ui._channelPageBtnList[i].Button = tab.AddComponent<UIRadioLableButton>();
                ui.pageName[i] = Label(tab, "Label", font);
            }
            ui._publicInputBox = Label(main, "Input", font);
            ui._objMsgContainer = Child(main, "Msgs");
            // The UIPanel on MainUI gives the clipRange whose w the tests compare: 400 with the
            // input bar closed, 340 with it open, 160 with the face panel up.
            ui._pMsgPage = main.AddComponent<UIPanel>();
            ui.PrivateChat = Child(main, "Private").AddComponent<PrivateChatInputNameMgr_bw>();
            ui.PrivateChat._InputLabel = Label(ui.PrivateChat.gameObject, "Msg", font);
            ui.PrivateChat._ChatName = Label(ui.PrivateChat.gameObject, "Name", font);
            ui._objSelectMenu = Child(main, "Menu");
            ui._objSelectMenu.AddComponent<ChatPopMenu_bw>();
            ui._objChatInputUI = Child(main, "InputBar");
            ui.m_btnKeyBoard = Child(main, "KeyBoard");
            ui._ChannelBtnSelect = Child(main, "Channel").AddComponent<ChatSelectChannel_bw>();
            // Starts with no choices; InputBar adds three choice children later, for the tests
            // that need them.
            ui._ChannelBtnSelect.chooseButton = new GameObject[0];
            ui._ChannelBtnSelect.currentChannelText = Label(main, "ChannelText", font);
            return root;
        });
    }

    /// The chat system as the HUD loads it: ComLoadChatSystem through the first scene's Global.
    static ChatUI_bw LoadChat()
    {
        // The client role is set before the prefab loads, under id 1 and the name "Me".
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 1, role_name = "Me" };
        ChatPrefab();
        GameObject g = new GameObject("Global");
        g.AddComponent<BundleDownLoadControl>();
        UISprite bg = Child(g, "Bg").AddComponent<UISprite>();
        bg.gameObject.AddComponent<TweenColor>().duration = 100000f;
        Add<Global>(g, x => x._BgSprite = bg);
        // Global gets its own step before the HUD object exists. The second step then runs
        // ComLoadChatSystem's loading.
        EngineHost.Step();
        new GameObject("HUD").AddComponent<ComLoadChatSystem>();
        EngineHost.Step();
        // Returns the full window of the first ChatManager found, which the ticker is reached
        // through as _chatSmallUI.
        return ((ChatManager)UnityEngine.Object.FindObjectOfType(typeof(ChatManager))).m_mainUI;
    }

    /// The loaded chat opened by the ticker's button: the full window after its Start.
    static ChatUI_bw OpenChat()
    {
        ChatUI_bw ui = LoadChat();
        ui._chatSmallUI.GetComponentInChildren<ChatShowControl>().SendMessage("OnClick");
        EngineHost.Step();
        return ui;
    }

    static void Talk(S2CStructTalkMessage.TalkMessageEnum type, string message, string name)
    {
        // A new queue per call. MsgProcess runs the pushed response before Talk returns, so the UI
        // already shows the line when the test asserts.
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        queue.PushMsg(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, BuildMessage_bw.PbSerialize(new S2CStructTalkMessage
        {
            msg_type = type, message = message, send_role_name = name, send_role_id = 7, send_role_vip = 1
        }));
        queue.MsgProcess();
    }

    static string[] Lines(ChatMsgMgr_bw row)
    {
        List<string> lines = new List<string>();
        // Reads the UILabel text of each child of the row's grid, in transform order.
        foreach (Transform line in row._infoGrid.transform)
        {
            lines.Add(line.GetComponent<UILabel>().text);
        }
        return lines.ToArray();
    }

    [Fact] // chat-2 (the click)
    public void ChatButtonSwapsTheSmallAndTheFullWindow()
    {
        GameObject simple, main;
        ChatShowControl show = ChatSystem(out simple, out main);
        // One step, then the start state: the ticker is shown and the full window is hidden.
        EngineHost.Step();
        Assert.True(simple.active);
        Assert.False(main.active);

        // Each OnClick swaps the two, so two clicks return to the start state.
        show.SendMessage("OnClick");
        Assert.False(simple.active);
        Assert.True(main.active);
        show.SendMessage("OnClick");
        Assert.True(simple.active);
        Assert.False(main.active);
    }

    [Fact] // chat-3
    public void SmallChatFollowsTheCrossButtonUpAndDown()
    {
        GameObject simple, main;
        ChatShowControl show = ChatSystem(out simple, out main);
        CrossButtonMove_bw cross = Add<CrossButtonMove_bw>(new GameObject("CrossBtn"), c =>
        {
            // An empty node list leaves the chat ticker as the only thing the cross button moves.
            c._NodeList = new CrossBtnMoveGO[0];
            c._ChatMgr = show;
        });
        EngineHost.Step();
        Assert.Equal(new Vector3(-200, -250, 0), simple.transform.localPosition);

        cross.SendMessage("OnClick");
        // Two frames per click. The first click moves the ticker from (-200,-250) to (-156,-146),
        // a rise of 104. The second brings y back to -250 but leaves x at -156.
        EngineHost.Run(2);
        Assert.Equal(new Vector3(-156, -146, 0), simple.transform.localPosition);
        cross.SendMessage("OnClick");
        EngineHost.Run(2);
        Assert.Equal(new Vector3(-156, -250, 0), simple.transform.localPosition);
    }

    [Fact] // chat-6 (the channel bar)
    public void ChannelBarOpensItsChoicesAndShowsTheChannelCutToFit()
    {
        GameObject bar = new GameObject("ChannelBtn");
        GameObject world = Child(bar, "World");
        GameObject person = Child(bar, "Person");
        UILabel text = Child(bar, "Text").AddComponent<UILabel>();
        text.font = new GameObject("Font").AddComponent<UIFont>();
        ChatSelectChannel_bw select = Add<ChatSelectChannel_bw>(bar, c =>
        {
            c.chooseButton = new[] { world, person };
            c.currentChannelText = text;
        });
        // Before the first click the choices are inactive.
        Assert.False(world.active);

        select.SendMessage("OnClick");
        Assert.True(world.active && person.active);
        // A nine-character name comes back as its first five characters.
        select.SetCurrentText("世界频道很长的名字");
        Assert.Equal("世界频道很", text.text);
        // SetPersonText sets the label to text 23 of ExlDataMgr, hides every choice and clears
        // _bOpen.
        select.SetPersonText();

        Assert.Equal(ExlDataMgr.GetText(23), text.text);
        Assert.False(world.active || person.active);
        Assert.False(select._bOpen);
    }

    [Fact] // chat-9 (the face list and its buttons)
    public void FaceListBuildsOneButtonAKeyAndAClickSendsTheKey()
    {
        GameObject atlasGo = new GameObject("chatFace");
        UIAtlas atlas = atlasGo.AddComponent<UIAtlas>();
        // Seventeen sprites, face0 to face16, so key and button index 16 are the last of each.
        for (int i = 0; i < 17; i++)
        {
            atlas.spriteList.Add(new UIAtlas.Sprite { name = "face" + i });
        }
        GameObject button = EngineHost.RegisterPrefab("FaceButton", () =>
        {
            GameObject b = new GameObject("FaceButton");
            b.AddComponent<ChatFaceButtonMessage>().m_functionName = "OnSetFaceCode";
            Child(b, "Icon").AddComponent<UISprite>();
            return b;
        });
        Receiver input = new GameObject("ChatInput").AddComponent<Receiver>();
        GameObject page = new GameObject("FacePage");
        // The page starts with one old child, yet holds 17 after a step rather than 18. So
        // building the list removes what was there.
        Child(page, "Old");
        ChatLoadFaceList list = Add<ChatLoadFaceList>(new GameObject("FacePanel"), c =>
        {
            c.m_faceIconResource = atlasGo;
            c.m_faceButtonProfeb = button;
            c.m_parentPage = page;
            c.m_target = input.gameObject;
        });
        EngineHost.Step();

        Assert.Equal(17, page.transform.childCount);
        // Keys are "/F" plus the index padded to three digits: index 16 gives "/F016".
        Assert.Equal("/F016", ChatConfig_bw.mKeyList[16]);
        GameObject last = list.m_faceList[16];
        Assert.Equal("face16", last.GetComponentInChildren<UISprite>().spriteName);
        // Button 16 sits one 52-unit step right of -365 and one below 43, at (-313, -9, -1).
        Assert.Equal(new Vector3(-365 + 52, 43 - 52, -1), last.transform.localPosition);
        // The click sends the button's key to the target under the function name the button prefab
        // holds.
        last.SendMessage("OnClick");
        Assert.Equal(new[] { "/F016" }, input.Got);
    }

    [Fact] // chat-12
    public void PrivateBoxAsksToAddTheTypedNameAsFriendAndCloses()
    {
        // The socket must be connected before the click, so that the friend request reaches the
        // server.
        Connect();
        GameObject box = new GameObject("PrivateChat");
        PrivateChatInputNameMgr_bw mgr = box.AddComponent<PrivateChatInputNameMgr_bw>();
        mgr._InputLabel = Child(box, "Input").AddComponent<UILabel>();
        mgr._ChatName = Child(box, "Name").AddComponent<UILabel>();
        UIButtonMessage add = Child(box, "AddFriend").AddComponent<UIButtonMessage>();
        add.target = box;
        // The button calls OnAddFriendByName_bw on the box itself.
        add.functionName = "OnAddFriendByName_bw";
        mgr.SetChatName_bw("Lily");

        add.SendMessage("OnClick");
        Server.Request request = Request();

        Assert.Equal(C2S_ActionEnumEnum.C2S_FRIEND_ADD_NAME_REQ, request.MsgId);
        Assert.Equal("Lily", Body<StructString>(request).value);
        // Sending the request also deactivates the box.
        Assert.False(box.active);
        mgr.CloseUI_bw();
        // CloseUI_bw clears the stored name to an empty string.
        Assert.Equal("", mgr.GetChatName_bw());
    }

    [Fact] // chat-13
    public void DebugConsoleListsChatLinesAndSendsBangLinesAsGmCommands()
    {
        Connect();
        ChatWindow window = new GameObject("ChatWindow").AddComponent<ChatWindow>();
        EngineHost.Step();
        // The backquote is held in keysUp for one step only, and it opens the console input.
        Input.keysUp.Add("`");
        EngineHost.Step();
        Input.keysUp.Clear();
        Assert.True(window.m_bShowInput);
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        queue.PushMsg(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, BuildMessage_bw.PbSerialize(new S2CStructTalkMessage
        {
            msg_type = S2CStructTalkMessage.TalkMessageEnum.WORLD, message = "hello", send_role_name = "Ann"
        }));
        queue.MsgProcess();

        // Simulates typing "!additem 5" into the focused box and pressing return during one OnGUI
        // pass.
        GUI.s_FocusedControl = "inputbox";
        GUILayout.s_Typed = "!additem 5";
        Event.s_Current = Event.KeyboardEvent("return");
        window.SendMessage("OnGUI");
        // The event is reset and the labels cleared, so the second OnGUI records only the listed
        // lines: the incoming "hello" and the sent command.
        Event.s_Current = new Event();
        GUILayout.s_Labels.Clear();
        window.SendMessage("OnGUI");

        Assert.Equal(new[] { "hello", "!additem 5" }, GUILayout.s_Labels);
        Server.Request request = Request();
        Assert.Equal(C2S_ActionEnumEnum.C2S_GM_COMMAND_REQ, request.MsgId);
        // The leading "!" is stripped from the GM command that is sent.
        Assert.Equal("additem 5", Body<StructString>(request).value);
    }

    [Fact]
    public void FaceKeyCutByTheLineWrapMovesWholeOntoTheFirstLine()
    {
        UIAtlas atlas = new GameObject("chatFace").AddComponent<UIAtlas>();
        atlas.spriteList.Add(new UIAtlas.Sprite { name = "smile" });
        atlas.spriteList.Add(new UIAtlas.Sprite { name = "cry" });
        ChatConfig_bw config = Singleton<ChatConfig_bw>.Instance;
        config.InitFaceKeyDictList(atlas);
        UIFont font = new GameObject("Font").AddComponent<UIFont>();

        // With width 4 the face key would be cut by the wrap. Instead the whole key stays on the
        // first line, and the rest starts the second line after three spaces.
        string[] lines = config.MakeChatMsgToLines("abcdef/F001xyz", 4, font);
        Assert.Equal(new[] { "abcdef/F001", "   xyz" }, lines);
        // "/F001" is five characters and is replaced by five spaces. The face is recorded at index
        // 2, right after "hi", with the second atlas sprite "cry".
        Assert.Equal("hi     !", config.FormatFaceString("hi/F001!"));
        // Assert.Single shows that FacePosList holds exactly one entry after both calls.
        FacePosIndex face = (FacePosIndex)Assert.Single(config.FacePosList);
        Assert.Equal(2, face.index);
        Assert.Equal("cry", face.spriteName);
    }

    [Fact]
    public void BackquoteTypedIntoTheConsoleDoesNotCloseIt()
    {
        ChatWindow window = new GameObject("ChatWindow").AddComponent<ChatWindow>();
        // The console starts open, with its input box focused.
        window.m_bShowInput = true;
        GUI.s_FocusedControl = "inputbox";
        Input.keysUp.Add("`");
        EngineHost.Step();
        // While the input is focused, the held backquote does not close the console. Once focus is
        // cleared, the same key, never removed from keysUp, closes it on the next step.
        Assert.True(window.m_bShowInput);
        GUI.s_FocusedControl = "";
        EngineHost.Step();
        Assert.False(window.m_bShowInput);
    }

    /// <summary>
    /// A line from Ann with sender id 7; the type and text vary per test.
    /// </summary>
    static S2CStructTalkMessage Line(S2CStructTalkMessage.TalkMessageEnum type, string message)
    {
        return new S2CStructTalkMessage { msg_type = type, message = message, send_role_name = "Ann", send_role_id = 7 };
    }

    /// <summary>
    /// Waits about five seconds at most, until count requests have arrived. It then returns
    /// whatever arrived, so a short list fails at the indexing in the caller.
    /// </summary>
    List<Server.Request> Requests(int count)
    {
        for (int i = 0; i < 500 && _server.Received().Count < count; i++)
        {
            Thread.Sleep(10);
        }
        return _server.Received();
    }

    [Fact] // chat-1
    public void SmallChatShowsTheLastTwoLinesAndEachNewOne()
    {
        // A line with no type set. The ticker shows it through its channel label with the tag and
        // colour asserted below.
        Game.ChatContents.Add(new ChatCellData(new S2CStructTalkMessage { message = "old" }));
        Game.ChatContents.Add(new ChatCellData(Line(S2CStructTalkMessage.TalkMessageEnum.PRIVATE, "psst")));
        // The two stored lines fill the ticker's two rows when the chat loads.
        ChatSmallUI_bw small = LoadChat()._chatSmallUI;

        Assert.Equal("/F000", ChatConfig_bw.mKeyList[0]);
        Assert.Equal("[ffff66][系统]old[-]", small.ChatList[0].channelLabel.text);
        Assert.Equal("[a0bcfc][Ann]对你说:[-]", small.ChatList[1].labelrole.text);
        // A new line shifts the rows up: the whisper moves from row 1 to row 0, and Bob's world
        // line takes row 1.
        Talk(S2CStructTalkMessage.TalkMessageEnum.WORLD, "hi", "Bob");
        Assert.Equal("[a0bcfc][Ann]对你说:[-]", small.ChatList[0].labelrole.text);
        Assert.Equal("[ffd205][Bob]:[-]", small.ChatList[1].labelrole.text);
        Assert.Equal(new[] { "[ff6600][ffd205]hi[-][-]" }, Lines(small.ChatList[1]));
    }

    [Fact] // chat-4
    public void FullChatOpensOnTheWorldChannelWithItsTabsAndBarsReset()
    {
        Game.ChatContents.Add(new ChatCellData(Line(S2CStructTalkMessage.TalkMessageEnum.WORLD, "hi")));
        Game.ChatContents.Add(new ChatCellData(Line(S2CStructTalkMessage.TalkMessageEnum.System, "sys")));
        ChatUI_bw ui = OpenChat();

        Assert.Equal(new[] { "综合", "世界", "公会", "私聊" }, Array.ConvertAll(ui.pageName, l => l.text));
        Assert.Equal(CHAT_ChannelType.WORLD, ui.currentChannel);
        Assert.Equal("世界", ui._ChannelBtnSelect.currentChannelText.text);
        // Both stored lines, world and system, get a row even though the current channel is world.
        Assert.Equal(2, ui._objMsgContainer.transform.childCount); // the all page: every channel
        // The menu, the private box and the input bar start hidden. The keyboard button and the
        // public input show.
        Assert.False(ui._objSelectMenu.active || ui.PrivateChat.gameObject.active || ui._objChatInputUI.active);
        Assert.True(ui.m_btnKeyBoard.active && ui._publicInputBox.gameObject.active);
        Assert.Equal(400, ui._pMsgPage.clipRange.w);
    }

    [Fact] // chat-5
    public void GuildTabRefillsTheLastTwentyGuildLinesAndSnapsToTheBottom()
    {
        // Twenty-one guild lines plus one world line. The guild tab keeps only the last twenty
        // guild lines, so m0 is dropped and m1 is first.
        for (int i = 0; i < 21; i++)
        {
            Game.ChatContents.Add(new ChatCellData(Line(S2CStructTalkMessage.TalkMessageEnum.TRADEUNION, "m" + i)));
        }
        Game.ChatContents.Add(new ChatCellData(Line(S2CStructTalkMessage.TalkMessageEnum.WORLD, "w")));
        ChatUI_bw ui = OpenChat();
        ui._channelPageBtnList[2].Button.SendMessage("OnClick");

        Transform rows = ui._objMsgContainer.transform;
        Assert.Equal(CHAT_ChannelType.GANE, ui.currentChannel);
        Assert.Equal(20, rows.childCount);
        Assert.Equal(new[] { "[00ff00][ffffff]m1[-][-]" }, Lines(rows.GetChild(0).GetComponent<ChatMsgMgr_bw>()));
        // Snapping to the bottom sets the container y to 20*35-400 = 300.
        Assert.Equal(20 * 35 - 400, rows.localPosition.y);
    }

    [Fact] // chat-7
    public void SendSpeaksOnTheWorldAndToTheWhisperedNameButNotOnTheGuildWithoutOne()
    {
        Connect();
        List<string> prompts = new List<string>();
        // Collects the text of every centre prompt shown while the test's handler is attached.
        Game.DisplayPromptCenterDelegate onPrompt = (id, text, color) => prompts.Add(text);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        ChatUI_bw ui = OpenChat();
        // Speaking on the guild channel here brings up a prompt and sends nothing. So the two
        // requests read later are the world line and the whisper, in that order.
        ui.currentChannel = CHAT_ChannelType.GANE;
        ui._publicInputBox.text = "guild";
        ui.SendMessage("OnChatSpeak");
        ui.currentChannel = CHAT_ChannelType.WORLD;
        ui._publicInputBox.text = "hi all";
        ui.SendMessage("OnChatSpeak");
        // StartPrivateChannel switches to the whisper bar addressed to Bob, so the third speak
        // reads the private input.
        ui.StartPrivateChannel("Bob", 7);
        ui.PrivateChat._InputLabel.text = "psst";
        ui.SendMessage("OnChatSpeak");
        Game.Instance.DisplayPromptCenterEvt -= onPrompt;

        Assert.Equal(new[] { "你还没有加入公会" }, prompts);
        List<Server.Request> sent = Requests(2);
        C2SStructTalkMessage world = Body<C2SStructTalkMessage>(sent[0]), whisper = Body<C2SStructTalkMessage>(sent[1]);
        Assert.Equal(new object[] { 1, "hi all", 3, "psst", "Bob" },
            new object[] { world.msg_type, world.message, whisper.msg_type, whisper.message, whisper.receive_role_name });
        // The concatenation is empty only if both inputs were cleared after sending.
        Assert.Equal("", ui._publicInputBox.text + ui.PrivateChat._InputLabel.text);
    }

    [Fact] // chat-8
    public void IncomingWorldLineAddsARowWithTheColouredNameTheFaceAndTheChannel()
    {
        ChatUI_bw ui = OpenChat();
        // The face key becomes five spaces in the line text, plus a "smile" sprite inside the
        // grid.
        Talk(S2CStructTalkMessage.TalkMessageEnum.WORLD, "hi/F000", "Ann");

        ChatMsgMgr_bw row = ui._objMsgContainer.GetComponentInChildren<ChatMsgMgr_bw>();
        Assert.Equal("[ffd205]Ann: [-]", row.labelrole.text);
        Assert.Equal("[ff6600][世界][-]", row.channelLabel.text);
        Assert.Equal(new[] { "[ff6600][ffd205]hi     [-][-]" }, Lines(row));
        Assert.Equal("smile", row._infoGrid.GetComponentInChildren<UISprite>().spriteName);
        // Eleven more lines make twelve rows. The spring target is then 12*35+10-400 = 30.
        for (int i = 0; i < 11; i++)
        {
            Talk(S2CStructTalkMessage.TalkMessageEnum.WORLD, "hi", "Ann");
        }
        Assert.Equal(12 * 35 + 10 - 400, ui._objMsgContainer.GetComponent<SpringPosition>().target.y);
    }

    [Fact] // chat-10
    public void NameClickOpensThePlayerMenuForFriendEquipmentAndWhisper()
    {
        Connect();
        ChatUI_bw ui = OpenChat();
        Talk(S2CStructTalkMessage.TalkMessageEnum.WORLD, "hi", "Ann");
        ChatMsgMgr_bw row = ui._objMsgContainer.GetComponentInChildren<ChatMsgMgr_bw>();

        // A name click shows the menu at (0,-70,-20). Each menu action hides it again, so the name
        // is clicked before each one.
        row.SendMessage("OnClickName");
        ChatPopMenu_bw menu = ui._objSelectMenu.GetComponentInChildren<ChatPopMenu_bw>();
        Assert.Equal(new Vector3(0, -70, -20), ui._objSelectMenu.transform.localPosition);
        // Sends a friend request by the sender's id 7.
        menu.SendMessage("AddFriendEvt");
        Assert.False(ui._objSelectMenu.active);
        row.SendMessage("OnClickName");
        // Sends an equipment-list request for role 7.
        menu.SendMessage("ShowEquip");
        row.SendMessage("OnClickName");
        // Opens the whisper to the clicked sender, so the private box holds "Ann".
        menu.SendMessage("OnChat");

        Assert.Equal("Ann", ui.PrivateChat.GetChatName_bw());
        List<Server.Request> sent = Requests(2);
        Assert.Equal(C2S_ActionEnumEnum.C2S_FRIEND_ADD_REQ, sent[0].MsgId);
        Assert.Equal(7, Body<StructLong>(sent[0]).value);
        Assert.Equal(C2S_ActionEnumEnum.C2S_FRIEND_EQUIP_LIST_REQ, sent[1].MsgId);
        Assert.Equal(7, Body<C2SStructRoleId>(sent[1]).role_id);
    }

    [Fact] // chat-11
    public void PrivateChatEventOpensTheFullWindowOnTheWhisperBar()
    {
        ChatUI_bw ui = LoadChat();
        // The private-player event needs one step before the full window shows on the whisper bar
        // with a 340 clip.
        Game.MonitorChatPrivateContent_bw(new S2CStructTalkPrivatePlayer { role_id = 7, role_name = "Bob" });
        EngineHost.Step();

        Assert.True(ui.gameObject.active && ui._objChatInputUI.active && ui.PrivateChat.gameObject.active);
        Assert.False(ui.m_btnKeyBoard.active || ui._publicInputBox.gameObject.active);
        Assert.Equal(CHAT_ChannelType.PERSON, ui.currentChannel);
        Assert.Equal("私聊", ui._ChannelBtnSelect.currentChannelText.text);
        Assert.Equal("Bob", ui.PrivateChat.GetChatName_bw());
        Assert.Equal(340, ui._pMsgPage.clipRange.w);
    }

    [Fact] // chat-2 (the close button and ShowChatSimpleUIEvt through ChatManager)
    public void ClosingTheFullChatOrTheGuideEventBringsBackTheTicker()
    {
        ChatUI_bw ui = OpenChat();
        // Closing the full window shows the ticker, and the ticker's button opens the window
        // again.
        ui.SendMessage("OnCloseUI");
        Assert.False(ui.gameObject.active);
        Assert.True(ui._chatSmallUI.gameObject.active);
        ui._chatSmallUI.GetComponentInChildren<ChatShowControl>().SendMessage("OnClick");
        Assert.True(ui.gameObject.active);

        // The simple-UI event hides the full window and shows the ticker, going through
        // ChatManager.
        Game.MonitorShowChatSimpleUI_bw();
        Assert.False(ui.gameObject.active);
        Assert.True(ui._chatSmallUI.gameObject.active);
    }

    [Fact] // commonui-8
    public void HudLoadsTheChatClosedWithTheTickerBesideTheCrossButton()
    {
        // The cross button exists before the chat loads, which lets the loader link the ticker's
        // open button to it as _ChatMgr.
        CrossButtonMove_bw cross = Add<CrossButtonMove_bw>(Child(new GameObject("MainUIPanel"), "CrossBtn"), c =>
        {
            c._NodeList = new CrossBtnMoveGO[0];
        });
        ChatUI_bw ui = LoadChat();

        // The window's parent is the loaded chatSystem root, placed under the HUD at z -10.
        Transform chat = ui.transform.parent;
        Assert.Equal("HUD", chat.parent.name);
        Assert.Equal(-10, chat.localPosition.z);
        Assert.False(ui.gameObject.active);
        Assert.True(ui._chatSmallUI.gameObject.active);
        // The ticker starts at x -156, the same x the cross-button test reaches after its first
        // click.
        Assert.Equal(-156, ui._chatSmallUI.transform.localPosition.x);
        Assert.Same(ui._chatSmallUI.GetComponentInChildren<ChatShowControl>(), cross._ChatMgr);
    }

    /// The input bar's control: channel choices world and private under their labels, face panel, public input.
    static ChatInputControl InputBar(ChatUI_bw ui)
    {
        // Three channel choices go under the channel bar, and the control goes on the input bar
        // that ChatUI_bw already owns.
        GameObject bar = ui._objChatInputUI;
        UILabel[] names = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject choice = Child(ui._ChannelBtnSelect.gameObject, "Choice" + i);
            // The labels get no font; they only receive channel names.
            names[i] = Label(choice, "Label", null);
            Add<ChooseBtnMessage>(choice, c =>
            {
                c.m_father = ui._ChannelBtnSelect;
                c.m_main = ui;
                // The lambda captures the shared loop variable i, so the cast uses i as it is when
                // the initializer runs. Choices 0 to 2 map to channel values 1 to 3.
                c.channel = (CHAT_ChannelType)(i + 1);
            });
        }
        return Add<ChatInputControl>(bar, c =>
        {
            c.m_FacePannel = Child(bar, "Faces");
            c.m_SeletChannel = ui._ChannelBtnSelect;
            c._chatInput = Child(bar, "Private").AddComponent<UIInput>();
            // The private input starts inactive, leaving the public input as the visible one.
            c._chatInput.gameObject.SetActive(false);
            c.m_publicInput = Child(bar, "Public").AddComponent<UIInput>();
            c.m_channelName = names;
            c.m_main = ui;
        });
    }

    [Fact] // chat-6 (the choices, the channel names and the input bar of the full window)
    public void ChoosingPrivateSwapsTheInputsAndTheKeyboardButtonOpensTheBarOverASmallerPage()
    {
        ChatUI_bw ui = OpenChat();
        // OnHideChatInput toggles the bar. Here it opens it, hides the keyboard button and shrinks
        // the clip to 340; a second call closes it and restores 400.
        ui.SendMessage("OnHideChatInput");
        Assert.True(ui._objChatInputUI.active);
        Assert.False(ui.m_btnKeyBoard.active);
        Assert.Equal(340, ui._pMsgPage.clipRange.w);
        ChatInputControl bar = InputBar(ui);
        ui.currentChannel = CHAT_ChannelType.GANE;
        // After a step the choice labels are filled, and the guild channel set just before comes
        // back as world.
        EngineHost.Step();

        Assert.Equal(new[] { "世界", "公会", "私聊" }, Array.ConvertAll(bar.m_channelName, l => l.text));
        Assert.Equal(CHAT_ChannelType.WORLD, ui.currentChannel);
        // Clicking the third choice's GameObject switches to the private channel, swapping the
        // public input for the private box.
        bar.m_channelName[2].transform.parent.SendMessage("OnClick");
        Assert.Equal(CHAT_ChannelType.PERSON, ui.currentChannel);
        Assert.True(ui.PrivateChat.gameObject.active);
        Assert.False(ui._publicInputBox.gameObject.active);
        Assert.Equal("私聊", ui._ChannelBtnSelect.currentChannelText.text);
        ui.SendMessage("OnHideChatInput");
        Assert.False(ui._objChatInputUI.active || ui.PrivateChat.gameObject.active);
        Assert.Equal(400, ui._pMsgPage.clipRange.w);
    }

    [Fact] // chat-9 (a face key into the input and the face panel)
    public void FaceKeyGoesIntoThePublicInputAndOpensAndClosesTheFacePanel()
    {
        ChatUI_bw ui = OpenChat();
        ui.SendMessage("OnHideChatInput");
        ChatInputControl bar = InputBar(ui);
        EngineHost.Step();

        // The face key goes into the public input. The 30 frames let the face panel open to full
        // scale, with the page clipped to 160.
        bar.SendMessage("OnSetFaceCode", "/F000");
        EngineHost.Run(30);
        Assert.Equal("/F000", bar.m_publicInput.text);
        Assert.Equal(1, bar.m_FacePannel.transform.localScale.y);
        Assert.Equal(160, ui._pMsgPage.clipRange.w);
        // A second call closes the panel to a scale of 0.0001 and puts the clip back at 340.
        bar.SendMessage("OnShowFacePannel");
        EngineHost.Run(30);
        Assert.Equal(0.0001f, bar.m_FacePannel.transform.localScale.y);
        Assert.Equal(340, ui._pMsgPage.clipRange.w);
    }
}
