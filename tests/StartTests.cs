/*
 * Drives the client from Program.LoadStart through the start scenes, with EngineHost.Step as the
 * frame loop, against a local Server that answers requests from a JSON scenario. Each test starts
 * its server (or none), runs frames through RunUntil until a condition holds or a frame limit
 * passes, then checks scene names, stored addresses, prompts, requests and quit state. The
 * constructor and Dispose both reset the engine, close Game's socket and clear GainLoginServerIP.
 * Those are reached through the type itself and live across tests, so one test would otherwise
 * leak into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

// start: the program's start as the example host drives it: Global.Start, the fade, Game.InitGame_bw, LoginUI, LoginMain_bw.
public class StartTests : IDisposable
{
    // the port the settings (Resources/ClientConfig.txt, PortGetServerIp) point the client at
    const int SettingsPort = 17001;

    /// <summary>
    /// Resetting first and pointing ResourcesRoot at the copied Resources folder gives every test
    /// the same tables and settings.
    /// </summary>
    public StartTests()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        // A test that waits on GainLoginServerIP or IsConnected would pass at once on an earlier
        // test's connection if these were left as they were.
        Game.ClientNetWork.SocketClose();
        Game.GainLoginServerIP = false;
    }

    public void Dispose()
    {
        Game.ClientNetWork.SocketClose();
        Game.GainLoginServerIP = false;
        EngineHost.Reset();
    }

    // frames as the player runs them, until done or the frame limit
    static void RunUntil(Func<bool> done, int frames)
    {
        // done is checked before each frame, so nothing runs when it already holds. With 2000
        // frames and the 2 ms sleep, a wait lasts about four seconds plus frame time. The sleep
        // gives the socket and server threads time to deliver between frames.
        for (int i = 0; i < frames && !done(); i++)
        {
            EngineHost.Step();
            Thread.Sleep(2);
        }
    }

    [Fact] // start-1, start-4, start-5, login: the login-server address
    public void StartReachesLoginUIAndStoresTheLoginServerAddress()
    {
        Server server = new Server(new Scenario(
            "{ \"C2S_GET_LOGIN_SERVER_REQ\": [ { \"id\": \"S2C_GET_LOGIN_SERVER_RESP\", \"body\": { \"value\": \"127.0.0.1:7001\" } } ] }"));
        // The client reaches the server through its settings, so the server must listen on
        // SettingsPort rather than on a free port.
        server.Start(SettingsPort);
        try
        {
            Program.LoadStart();
            RunUntil(() => Game.GainLoginServerIP, 2000);

            Assert.Equal("LoginUI", Application.loadedLevelName);
            // GC_Text_36 is read from the loaded text table; the drop and no-server tests look for
            // the same text.
            Assert.Equal("网络连接已断开", ExlDataMgr.GetText(GCGameText_bw.GC_Text_36));
            Assert.True(Game.ClientNetWork.IsConnected());
            Assert.Equal("127.0.0.1", GameIpConfig_bw.LoginServerIp);
            Assert.Equal((ushort)7001, GameIpConfig_bw.LoginServerPort);
            Assert.Empty(EngineHost.Errors);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact] // start-6
    public void SdkLogoutSendsLogoutAndReopensLoginUIAndSdkExitQuits()
    {
        Server server = new Server(new Scenario("{}"));
        server.Start(SettingsPort);
        try
        {
            Program.LoadStart();
            RunUntil(() => Game.ClientNetWork.IsConnected(), 2000);
            // Leaving LoginUI first means the later scene check proves that the logout reopened
            // it.
            Application.LoadLevel("Empty");

            Global.Instance.SendMessage("LogoutGame", "switch account");
            // Frames run until the logout request reaches the server or 200 frames pass; the
            // assert below then decides.
            RunUntil(() => server.Received().Exists(r => r.MsgId == C2S_ActionEnumEnum.C2S_ROLE_LOGOUT_REQ), 200);

            Assert.Contains(server.Received(), r => r.MsgId == C2S_ActionEnumEnum.C2S_ROLE_LOGOUT_REQ);
            Assert.Equal("LoginUI", Application.loadedLevelName);
            Global.Instance.SendMessage("CallBackGameExit", "exit");
            Assert.True(EngineHost.QuitRequested);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact] // gamehub-3: a drop on the login screen, after a relogin has started the game again
    public void DropOnTheLoginScreenShowsTheDisconnectTextOnce()
    {
        Server server = new Server(new Scenario("{}"));
        server.Start(SettingsPort);
        List<string> prompts = new List<string>();
        // The handler is kept in a local so finally can remove the same delegate, because
        // Game.Instance outlives the test.
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, color) => prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        try
        {
            Program.LoadStart();
            RunUntil(() => Game.ClientNetWork.IsConnected(), 2000);
            Global.Instance.SendMessage("LogoutGame", "relogin");
            RunUntil(() => Game.ClientNetWork.IsConnected(), 200);
            // After the relogin has reconnected, stopping the server drops the connection while
            // the login screen is shown.
            server.Stop();
            RunUntil(() => prompts.Count > 0, 200);
            // Five more frames give a repeated prompt the chance to appear, so the assert can
            // demand exactly one.
            EngineHost.Run(5);

            Assert.Equal(new[] { ExlDataMgr.GetText(GCGameText_bw.GC_Text_36) }, prompts);
            Assert.Empty(EngineHost.Errors);
        }
        finally
        {
            Game.Instance.DisplayPromptCenterEvt -= onPrompt;
            server.Stop();
        }
    }

    [Fact] // login: no server
    public void WithNoServerLoginTriesThreeTimesThenShowsTheDisconnectBox()
    {
        Program.LoadStart();
        RunUntil(() => Application.loadedLevelName == "LoginUI", 100);
        GameObject main = GameObject.Find("Main");

        // No message box may appear for 440 frames (three tries of 150, less 10), and it must
        // appear within the next 20. That places it between frame 440 and frame 460 of the wait.
        RunUntil(() => main.GetComponentInChildren<UIMessageBoxController>() != null, 3 * 150 - 10);
        Assert.Null(main.GetComponentInChildren<UIMessageBoxController>());
        RunUntil(() => main.GetComponentInChildren<UIMessageBoxController>() != null, 20);

        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_36), main.GetComponentInChildren<UIMessageBoxController>().Message);
        // The flag stays false because no server ever answered.
        Assert.False(Game.GainLoginServerIP);
    }

    [Fact] // start-9, start-10
    public void LoadingShowsAWaitingTipAndLoadsTheNextScene()
    {
        Program.LoadStart();
        RunUntil(() => Application.loadedLevelName == "LoginUI", 100);
        TestScene.LoadingScene();
        EngineHost.RegisterScene("Arena", () => new GameObject("Arena"));

        // The scene change goes through Loading, and Arena must be reached within 20 frames.
        Game.Instance.LoadSceneLevelAsync_bw("Arena", GameClientStatus_bw.GC_Null);
        RunUntil(() => Application.loadedLevelName == "Arena", 20);

        Assert.Equal("Arena", Application.loadedLevelName);
        LoadingMgr_bw loading = TestScene.Loading;
        Assert.Contains(loading._Introduce.text, new[] { "强化装备可以大幅提升战斗力", "每天记得领取登录奖励" });
        Assert.True(loading._Introduce.enabled);
    }

    [Fact] // start-8
    public void PrefabNamedOnTheObjectIsAddedAsItsChild()
    {
        Program.LoadStart();
        RunUntil(() => Application.loadedLevelName == "LoginUI", 100);
        EngineHost.RegisterPrefab("PrefabN/UI/Top", () => new GameObject("Top"));
        LoadPrefeb_bw loader = new GameObject("Holder").AddComponent<LoadPrefeb_bw>();
        // The component is given the full asset path, while the prefab is registered under
        // PrefabN/UI/Top. One Step is expected to load it by the shorter path and parent the copy,
        // which Unity names Top(Clone).
        loader._PrefabName = "Assets/Resources/PrefabN/UI/Top.prefab";

        EngineHost.Step();

        Assert.Equal(1, loader.transform.childCount);
        Assert.Equal("Top(Clone)", loader.transform.GetChild(0).name);
    }
}
