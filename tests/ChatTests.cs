using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// chat: the chat pieces in the build (small/full toggle, cross-button follow, channel bar, faces, private box,
// debug console); server messages through MsgProcessMgr_bw, requests checked at the server stand-in.
public class ChatTests : IDisposable
{
    Server _server;

    public ChatTests()
    {
        NewGame();
    }

    public void Dispose()
    {
        if (_server != null)
        {
            Game.ClientNetWork.SocketClose();
            _server.Stop();
        }
        Game.Instance.ClearLocalData_bw();
        EngineHost.Reset();
    }

    /// What a receiver of the scene gets.
    class Receiver : MonoBehaviour
    {
        public List<string> Got = new List<string>();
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
        for (int i = 0; i < 500 && _server.Received().Count == 0; i++)
        {
            Thread.Sleep(10);
        }
        return _server.Received()[0];
    }

    static ChatShowControl ChatSystem(out GameObject simple, out GameObject main)
    {
        GameObject chat = new GameObject("chatSystem");
        GameObject s = Child(chat, "SimpleUI");
        GameObject m = Child(chat, "MainUI");
        s.transform.localPosition = new Vector3(-200, -250, 0);
        simple = s;
        main = m;
        return Add<ChatShowControl>(chat, c => { c.simpleUI = s; c.MainUI = m; });
    }

    [Fact] // chat-2 (the click; ChatUI_bw and ChatManager wait for FriendEquipMgr_bw)
    public void ChatButtonSwapsTheSmallAndTheFullWindow()
    {
        GameObject simple, main;
        ChatShowControl show = ChatSystem(out simple, out main);
        EngineHost.Step();
        Assert.True(simple.active);
        Assert.False(main.active);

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
            c._NodeList = new CrossBtnMoveGO[0];
            c._ChatMgr = show;
        });
        EngineHost.Step();
        Assert.Equal(new Vector3(-200, -250, 0), simple.transform.localPosition);

        cross.SendMessage("OnClick");
        EngineHost.Run(2);
        Assert.Equal(new Vector3(-156, -146, 0), simple.transform.localPosition);
        cross.SendMessage("OnClick");
        EngineHost.Run(2);
        Assert.Equal(new Vector3(-156, -250, 0), simple.transform.localPosition);
    }

    [Fact] // chat-6 (the channel bar; ChooseBtnMessage and ChatUI_bw wait for FriendEquipMgr_bw)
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
        Assert.False(world.active);

        select.SendMessage("OnClick");
        Assert.True(world.active && person.active);
        select.SetCurrentText("世界频道很长的名字");
        Assert.Equal("世界频道很", text.text);
        select.SetPersonText();

        Assert.Equal(ExlDataMgr.GetText(23), text.text);
        Assert.False(world.active || person.active);
        Assert.False(select._bOpen);
    }

    [Fact] // chat-9 (the face list and its buttons; ChatInputControl waits for FriendEquipMgr_bw)
    public void FaceListBuildsOneButtonAKeyAndAClickSendsTheKey()
    {
        GameObject atlasGo = new GameObject("chatFace");
        UIAtlas atlas = atlasGo.AddComponent<UIAtlas>();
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
        Assert.Equal("/F016", ChatConfig_bw.mKeyList[16]);
        GameObject last = list.m_faceList[16];
        Assert.Equal("face16", last.GetComponentInChildren<UISprite>().spriteName);
        Assert.Equal(new Vector3(-365 + 52, 43 - 52, -1), last.transform.localPosition);
        last.SendMessage("OnClick");
        Assert.Equal(new[] { "/F016" }, input.Got);
    }

    [Fact] // chat-12
    public void PrivateBoxAsksToAddTheTypedNameAsFriendAndCloses()
    {
        Connect();
        GameObject box = new GameObject("PrivateChat");
        PrivateChatInputNameMgr_bw mgr = box.AddComponent<PrivateChatInputNameMgr_bw>();
        mgr._InputLabel = Child(box, "Input").AddComponent<UILabel>();
        mgr._ChatName = Child(box, "Name").AddComponent<UILabel>();
        UIButtonMessage add = Child(box, "AddFriend").AddComponent<UIButtonMessage>();
        add.target = box;
        add.functionName = "OnAddFriendByName_bw";
        mgr.SetChatName_bw("Lily");

        add.SendMessage("OnClick");
        Server.Request request = Request();

        Assert.Equal(C2S_ActionEnumEnum.C2S_FRIEND_ADD_NAME_REQ, request.MsgId);
        Assert.Equal("Lily", Body<StructString>(request).value);
        Assert.False(box.active);
        mgr.CloseUI_bw();
        Assert.Equal("", mgr.GetChatName_bw());
    }

    [Fact] // chat-13
    public void DebugConsoleListsChatLinesAndSendsBangLinesAsGmCommands()
    {
        Connect();
        ChatWindow window = new GameObject("ChatWindow").AddComponent<ChatWindow>();
        EngineHost.Step();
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

        GUI.s_FocusedControl = "inputbox";
        GUILayout.s_Typed = "!additem 5";
        Event.s_Current = Event.KeyboardEvent("return");
        window.SendMessage("OnGUI");
        Event.s_Current = new Event();
        GUILayout.s_Labels.Clear();
        window.SendMessage("OnGUI");

        Assert.Equal(new[] { "hello", "!additem 5" }, GUILayout.s_Labels);
        Server.Request request = Request();
        Assert.Equal(C2S_ActionEnumEnum.C2S_GM_COMMAND_REQ, request.MsgId);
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

        string[] lines = config.MakeChatMsgToLines("abcdef/F001xyz", 4, font);
        Assert.Equal(new[] { "abcdef/F001", "   xyz" }, lines);
        Assert.Equal("hi     !", config.FormatFaceString("hi/F001!"));
        FacePosIndex face = (FacePosIndex)Assert.Single(config.FacePosList);
        Assert.Equal(2, face.index);
        Assert.Equal("cry", face.spriteName);
    }

    [Fact]
    public void BackquoteTypedIntoTheConsoleDoesNotCloseIt()
    {
        ChatWindow window = new GameObject("ChatWindow").AddComponent<ChatWindow>();
        window.m_bShowInput = true;
        GUI.s_FocusedControl = "inputbox";
        Input.keysUp.Add("`");
        EngineHost.Step();
        Assert.True(window.m_bShowInput);
        GUI.s_FocusedControl = "";
        EngineHost.Step();
        Assert.False(window.m_bShowInput);
    }
}
