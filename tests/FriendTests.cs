using System;
using System.IO;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// friend: friend requests answered one box at a time, the revenge prompt and its answer.
// The friend panel, small menu and gear view wait for the items area (EquipDeCraftCellMgr_bw) and have no test here.
public class FriendTests : IDisposable
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    Server _Server;

    public FriendTests()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Root;
        ExlDataMgr.Instance.Init();
        Game.ClientNetWork.SocketClose();
        Game.Instance._FriendMgr = new FriendManager_bw();
        Game.PVAIRevengeMgr.Clear();
        Game.BattleVSPlayer.DoArenaChangedNumber(0);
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
        _Server = new Server(new Scenario("{}"));
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)_Server.Start(0), null);
        WaitUntil(Game.ClientNetWork.IsConnected);
    }

    public void Dispose()
    {
        Game.ClientNetWork.SocketClose();
        _Server.Stop();
        EngineHost.Reset();
    }

    static T Widget<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    static void WaitUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    // the n-th request with this id the server got
    T Sent<T>(int id, int n = 1) where T : class
    {
        WaitUntil(() => _Server.Received().FindAll(r => r.MsgId == id).Count >= n);
        byte[] body = _Server.Received().FindAll(r => r.MsgId == id)[n - 1].Body;
        return body == null ? null : BuildMessage_bw.PbDeSerialize<T>(new MemoryStream(body));
    }

    int Count(int id)
    {
        Thread.Sleep(50);
        return _Server.Received().FindAll(r => r.MsgId == id).Count;
    }

    static void Push(int id, object body)
    {
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        queue.PushMsg(id, BuildMessage_bw.PbSerialize(body));
        queue.MsgProcess();
    }

    static UIMessageBoxController[] Boxes(GameObject parent)
    {
        return parent.GetComponentsInChildren<UIMessageBoxController>();
    }

    [Fact] // friend-8
    public void FriendRequestsWaitForTheBoxAndAreAnsweredOneAtATime()
    {
        S2CStructFriendApplyList applies = new S2CStructFriendApplyList();
        applies.friends.Add(new StructFriend { roleId = 1, role_name = "Ann" });
        applies.friends.Add(new StructFriend { roleId = 2, role_name = "Bo" });
        Push(S2C_ActionEnumEnum.S2C_FRIEND_APPLY_FRIEND_RESP, applies);
        GameObject hall = new GameObject("GameHallUI");
        hall.AddComponent<MsgBoxFriendAdd>();

        EngineHost.Step();
        UIMessageBoxController box = Assert.Single(Boxes(hall));
        Assert.Equal("Ann请求加你为好友，是否同意？", box.Message);
        box.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
        C2SStructFriendAgree agree = Sent<C2SStructFriendAgree>(C2S_ActionEnumEnum.C2S_FRIEND_APPLY_FRIEND_REQ);
        Assert.Equal("Ann", agree.role_name);
        Assert.Equal(1, agree.agree);

        EngineHost.Step();
        box = Assert.Single(Boxes(hall));
        Assert.Equal("Bo请求加你为好友，是否同意？", box.Message);
        box.transform.Find("CancelBtn").gameObject.SendMessage("OnClick");
        agree = Sent<C2SStructFriendAgree>(C2S_ActionEnumEnum.C2S_FRIEND_APPLY_FRIEND_REQ, 2);
        Assert.Equal("Bo", agree.role_name);
        Assert.Equal(0, agree.agree);
        EngineHost.Step();
        Assert.Empty(Boxes(hall));
        Assert.False(Game.Instance._FriendMgr.m_bShowBox);
    }

    // the arena attacker arrives; the manager is ticked each frame as GuideGlobalMgr_bw does
    [Fact] // friend-9
    public void RevengePromptOpensInTheHallOnlyWhenNoOtherBoxIsOpen()
    {
        Game.ClientNetWork.SocketClose();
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
        GameObject hall = new GameObject("GameHallUI(Clone)");
        GameObject notice = new GameObject("AutoMessageBox(Clone)");

        Push(S2C_ActionEnumEnum.S2C_PVAI_ATTACKER, new S2CStructPvaiAttacker { role_id = 77, role_name = "Zed" });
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
        Assert.Single(hall.GetComponentsInChildren<RevengeUI>());
    }

    [Fact] // friend-10
    public void RevengeNeedsArenaChancesAndClosingGivesItUp()
    {
        GameObject go = new GameObject("RevengeUI");
        RevengeUI ui = go.AddComponent<RevengeUI>();
        ui.infoLbl = Widget<UILabel>(go, "Info");
        ui.InitData("Zed", 77);
        string prompt = null;
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, color) => prompt = txt;
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        try
        {
            go.SendMessage("OnClickRevenge");
            Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4042), prompt);
            Assert.Equal(0, Count(C2S_ActionEnumEnum.C2S_PVAI_BEGIN_REQ));
        }
        finally
        {
            Game.Instance.DisplayPromptCenterEvt -= onPrompt;
        }

        Game.BattleVSPlayer.DoArenaChangedNumber(2);
        go.SendMessage("OnClickRevenge");
        C2SStructPvaiBegin begin = Sent<C2SStructPvaiBegin>(C2S_ActionEnumEnum.C2S_PVAI_BEGIN_REQ);
        Assert.Equal(77, begin.role_id);
        Assert.Equal(2, begin.type);
        Assert.Equal(1, Count(C2S_ActionEnumEnum.C2S_ONLINE_AFK_END_REQ));

        Game.PVAIRevengeMgr.DoGetRevengeTarget("Zed", 77);
        go.SendMessage("OnClickClose");
        Sent<C2SStructPvaiBegin>(C2S_ActionEnumEnum.C2S_PVAI_UNREVENGE_REQ);
        EngineHost.Step();
        Assert.True(go == null);
        GameObject hall = new GameObject("GameHallUI(Clone)");
        for (int i = 0; i < 31; i++)
        {
            EngineHost.Step();
            Game.PVAIRevengeMgr.Update();
        }
        Assert.Null(hall.GetComponentInChildren<RevengeUI>());
    }
}
