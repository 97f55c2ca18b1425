using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;

// What the area tests share: scene objects as a scene or prefab holds them, server frames in, requests read back.
static class TestScene
{
    public static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// Adds a script with its inspector fields set before its Awake/OnEnable, as a scene or prefab holds them.
    public static T Add<T>(GameObject go, Action<T> inspector) where T : Component
    {
        bool was = go.activeSelf;
        go.SetActive(false);
        T c = go.AddComponent<T>();
        inspector(c);
        go.SetActive(was);
        return c;
    }

    public static UILabel Label(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<UILabel>();
    }

    /// A server frame: parsed on "the receive thread", processed on the main thread.
    public static void Push<T>(int id, T body)
    {
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        queue.PushMsg(id, body == null ? null : BuildMessage_bw.PbSerialize(body));
        queue.MsgProcess();
    }

    public static T Body<T>(Server.Request r)
    {
        return BuildMessage_bw.PbDeSerialize<T>(new MemoryStream(r.Body));
    }

    /// An NGUI button that sends function to target when clicked.
    public static void Button(GameObject btn, GameObject target, string function)
    {
        UIButtonMessage msg = btn.AddComponent<UIButtonMessage>();
        msg.target = target;
        msg.functionName = function;
    }

    /// The message box prefab: its text label, OK and Cancel sending to the box.
    public static void MessageBoxPrefab()
    {
        EngineHost.RegisterPrefab(MessageBox.mMBPrefabPath, () =>
        {
            GameObject box = new GameObject("MessageBox");
            UIMessageBoxController c = box.AddComponent<UIMessageBoxController>();
            c.m_LabelMessage = Label(box, "Message");
            c.m_OkBtn = Child(box, "OkBtn").AddComponent<UIImageButton>();
            c.m_CancelBtn = Child(box, "CancelBtn").AddComponent<UIImageButton>();
            Button(c.m_OkBtn.gameObject, box, "OnClickOK");
            Button(c.m_CancelBtn.gameObject, box, "OnClickCancel");
            return box;
        });
    }

    /// The fading notice box prefab.
    public static void AutoMessageBoxPrefab()
    {
        EngineHost.RegisterPrefab("PrefabN/UI/Common/AutoMessageBox", () =>
        {
            GameObject box = new GameObject("AutoMessageBox");
            box.tag = "AutoMessageBox";
            box.AddComponent<UIFade>();
            UIAwardBox award = box.AddComponent<UIAwardBox>();
            award.m_labelTitle = Label(box, "Title");
            award.m_labelAwardContent = Label(box, "Content");
            award.m_labelAutoCloseDesc = Label(box, "CloseDesc");
            return box;
        });
    }

    public static UIMessageBoxController Box(GameObject parent)
    {
        return parent.GetComponentInChildren<UIMessageBoxController>();
    }

    /// A server stand-in that answers nothing, with the game's socket connected to it.
    public static Server ConnectServer()
    {
        Server server = new Server(new Scenario("{}"));
        int port = server.Start(0);
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)port, null);
        for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
        {
            Thread.Sleep(10);
        }
        return server;
    }

    /// The requests the server has received once there are n of them (and none more on the way).
    public static List<Server.Request> WaitRequests(Server server, int n)
    {
        for (int i = 0; i < 500 && server.Received().Count < n; i++)
        {
            Thread.Sleep(10);
        }
        Thread.Sleep(50);
        return server.Received();
    }

    /// A fresh engine and game: the tables of the Resources folder the build copies beside the tests, no role data.
    public static void NewGame()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        ExlDataMgr.Instance.Init();
        Game.Instance.ClearLocalData_bw();
        Game.Instance.CurStatus = GameClientStatus_bw.GC_Unknown; // not the battle an earlier test entered
        Game.ClientRoleInfo = new StructRoleInfo();
    }
}
