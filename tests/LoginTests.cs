/*
 * Drives the client's login flow inside EngineHost, from account login to entering the city. Each
 * test builds the scene objects it needs by hand, wires them into the component under test, and
 * drives it with SendMessage or engine steps. Outgoing requests are checked as they arrive at a
 * local Server on a loopback port. Server replies are injected with Push, which runs the handler
 * at once on the test thread. The constructor resets engine, tables, prefs, socket and Game
 * statics. Dispose undoes shared state, and if WithResources made a temporary Resources copy, it
 * reloads the original tables and deletes that copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// login: login scene, account/SDK/CK login, phone bind, server list, panels, roles, create role, spinner, passport,
// change account/role, reconnect. Server replies come in as frames; requests are checked at the server stand-in.
public class LoginTests : IDisposable
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// Set only by tests that call Serve or build a Server themselves; Dispose stops it only when
    /// it is non-null.
    /// </summary>
    Server _Server;
    /// <summary>
    /// The port that Server.Start(0) returned, so Connect and the address setters target whatever
    /// free port the OS chose.
    /// </summary>
    int _Port;
    /// <summary>
    /// Stays null unless WithResources ran; Dispose uses a non-null value as the signal to reload
    /// from Root and delete the folder.
    /// </summary>
    string _Tmp;
    /// <summary>
    /// Field initializers run before the constructor body, so this captures the prefab before the
    /// constructor replaces it, and Dispose can put it back.
    /// </summary>
    GameObject _OldSpinner = LittleLoading.prefab;

    public LoginTests()
    {
        // Reset runs before ResourcesRoot is set and the tables load, so the loads below read from
        // Root on a freshly reset host.
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Root;
        ExlDataMgr.Instance.Init();
        Singleton<GameClientConfig_bw>.Instance.Init();
        // Saved account, server and role ids would otherwise steer later tests, since screens read
        // keys such as CurrServerId and lastRoleId back from prefs.
        PlayerPrefs.DeleteAll();
        // Game.ClientNetWork is static and outlives test instances, so a socket left open by an
        // earlier test is closed before anything connects.
        Game.ClientNetWork.SocketClose();
        Game.Instance.ClearLocalData_bw();
        Game.Instance._IsChangeRole = false;
        Game.Instance.CurStatus = GameClientStatus_bw.GC_Login;
        // True means the login server address counts as known; the test for the unknown case sets
        // it false itself after construction.
        Game.GainLoginServerIP = true;
        // Tests later expect 3 here after a gate list or an auth reply, so it starts from 0.
        Game.LoginGameStatus = 0;
        GameClientConfig_bw config = Singleton<GameClientConfig_bw>.Instance;
        config.SaveAccount = 0;
        config.SavePassword = 0;
        Singleton<PluginMgr>.Instance.isCKChangeAccout = false;
        // LastRequest holds the latest SDK call as text such as "1:Login"; clearing it stops one
        // test's SDK calls from satisfying the next test's assertions.
        ChannelSdk.LastRequest = null;
        MessageBoxPrefab();
        // Open instantiates this object instead of a real asset: a bare "LittleLoading" with a
        // "duqutiao" child, whose rotation the spinner test watches, and the LittleLoading
        // component itself.
        LittleLoading.prefab = EngineHost.RegisterPrefab("PrefabN/UI/LittleLoading/LittleLoading", () =>
        {
            GameObject go = new GameObject("LittleLoading");
            Child(go, "duqutiao");
            go.AddComponent<LittleLoading>();
            return go;
        });
    }

    public void Dispose()
    {
        // The socket is closed before the server stops, and the static flags the tests change are
        // set back to their default values.
        Game.ClientNetWork.SocketClose();
        LittleLoading.prefab = _OldSpinner;
        Game.Instance._IsChangeRole = false;
        Game.GainLoginServerIP = false;
        Singleton<PluginMgr>.Instance.isCKChangeAccout = false;
        if (_Server != null)
        {
            _Server.Stop();
        }
        // When a test swapped in a temporary copy, the host is pointed back at Root and all three
        // loaders run again, so later tests do not read the replaced files; the copy is deleted
        // only after nothing points at it.
        EngineHost.Reset();
        if (_Tmp != null)
        {
            EngineHost.ResourcesRoot = Root;
            ExlDataMgr.Instance.Init();
            Singleton<GameClientConfig_bw>.Instance.Init();
            Singleton<PluginMgr>.Instance.Init();
            Directory.Delete(_Tmp, true);
        }
    }

    // ---------------------------------------------------------------- host helpers

    static T Widget<T>(GameObject parent, string name) where T : Component
    {
        // Each widget gets its own named child of parent, so screens and tests can reach it by
        // name with Find.
        return Child(parent, name).AddComponent<T>();
    }

    static void Ok(UIMessageBoxController box)
    {
        // Presses the box the way a UI click does, by sending OnClick to its OkBtn child; a box
        // without that child makes Find return null and the call throw.
        box.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
    }

    // the spinner LittleLoading put under "Camera", or null
    static GameObject Spinner()
    {
        // GameObject.Find returns the first active object named "Camera", and the spinner is taken
        // to be its first child, so the tests create no other child under it before opening the
        // spinner.
        GameObject camera = GameObject.Find("Camera");
        return camera != null && camera.transform.childCount > 0 ? camera.transform.GetChild(0).gameObject : null;
    }

    // tables and settings for this test: a copy of Resources with these files replaced
    void WithResources(params string[] fileAndText)
    {
        // A GUID-named folder under the temp path gives each call its own copy, separate from Root
        // and from other runs.
        _Tmp = Path.Combine(Path.GetTempPath(), "logintest-" + Guid.NewGuid().ToString("N"));
        foreach (string f in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
        {
            // Every enumerated path starts with Root, so cutting Root.Length characters leaves the
            // relative part with its leading separator; for example Root/Data/Fashion.txt becomes
            // _Tmp/Data/Fashion.txt.
            string copy = _Tmp + f.Substring(Root.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(f, copy);
        }
        // Arguments come in name, text pairs, for example "ClientConfig.txt", "Platform=7\n"; an
        // odd count indexes past the end on the last name.
        for (int i = 0; i < fileAndText.Length; i += 2)
        {
            // WriteAllText overwrites or creates the file but makes no folders, so a name such as
            // "Data/GameEquip.txt" needs its folder to have come over in the copy.
            File.WriteAllText(Path.Combine(_Tmp, fileAndText[i]), fileAndText[i + 1]);
        }
        // The host is pointed at the copy first and then tables, client config and plugin settings
        // reload, so all three read the replaced files; PluginMgr reloads here and in Dispose but
        // not in the constructor.
        EngineHost.ResourcesRoot = _Tmp;
        ExlDataMgr.Instance.Init();
        Singleton<GameClientConfig_bw>.Instance.Init();
        Singleton<PluginMgr>.Instance.Init();
    }

    // ---------------------------------------------------------------- server helpers

    void Serve()
    {
        // The empty scenario scripts no replies, so tests that use Serve only read what the server
        // received and inject replies with Push.
        _Server = new Server(new Scenario("{}"));
        // Port 0 lets the OS choose a free port, and Start returns the port it chose.
        _Port = _Server.Start(0);
    }

    // the server stand-in as the login server whose address the client already has
    void ServeAsLoginServer()
    {
        Serve();
        // With GainLoginServerIP already true from the constructor, setting these is all a screen
        // needs to connect straight to this server.
        GameIpConfig_bw.LoginServerIp = "127.0.0.1";
        GameIpConfig_bw.LoginServerPort = (ushort)_Port;
    }

    static int ClosedPort()
    {
        // Binds an ephemeral loopback port and releases it at once, so a connect there will most
        // likely find no listener; another process could take the port in between.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static void WaitUntil(Func<bool> done)
    {
        // Up to 500 rounds with 10 ms sleeps, about five seconds. Each round pumps ProcessMsg so
        // connect callbacks and queued frames run on this thread. The final Assert fails the test
        // on timeout instead of letting it continue.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Game.ClientNetWork.ProcessMsg();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    void Connect()
    {
        // No callback is given; readiness is observed by polling IsConnected below.
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)_Port, null);
        WaitUntil(Game.ClientNetWork.IsConnected);
    }

    // the n-th request with this id the server got (the main thread runs the connect callbacks meanwhile)
    T Sent<T>(int id, int n = 1) where T : class
    {
        // n counts from 1, so Sent<T>(id, 2) waits for a second request with that id, as the quit
        // path does after an earlier logout.
        WaitUntil(() => _Server.Received().FindAll(r => r.MsgId == id).Count >= n);
        // Received() is read again after the wait, so the list has at least n matches; a request
        // with no body yields null instead of a decoded message.
        byte[] body = _Server.Received().FindAll(r => r.MsgId == id)[n - 1].Body;
        return body == null ? null : BuildMessage_bw.PbDeSerialize<T>(new MemoryStream(body));
    }

    int Count(int id)
    {
        // Count is used to prove a request was not sent, so it sleeps 50 ms to let anything in
        // flight reach the server first; it does not pump ProcessMsg.
        Thread.Sleep(50);
        return _Server.Received().FindAll(r => r.MsgId == id).Count;
    }

    // a server frame: parsed on "the receive thread", processed on the main thread
    static void Push(int id, object body)
    {
        // A new queue per frame means nothing queued elsewhere is processed. MsgProcess runs the
        // handler before Push returns, which is why tests assert right after it. A null body is
        // queued as a null payload, as the logout reply is.
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        queue.PushMsg(id, body == null ? null : BuildMessage_bw.PbSerialize(body));
        queue.MsgProcess();
    }

    // ---------------------------------------------------------------- screens

    static PanelController_bw Panel(GameObject parent, string name)
    {
        // A controller with no panels linked; tests set _NextPanel, _ReturnPanel and similar
        // fields on it afterwards where a flow needs them.
        return Add<PanelController_bw>(Child(parent, name), p => { });
    }

    static LoginUI_bw LoginScreen(GameObject main, PhoneNumBindMgr bind = null)
    {
        GameObject go = Child(main, "Login");
        return Add<LoginUI_bw>(go, ui =>
        {
            ui._LabelAccount = Widget<UILabel>(go, "Account");
            ui._LabelPassword = Widget<UILabel>(go, "Password");
            ui._SpriteSelAccount = Widget<UISprite>(go, "SelAccount");
            ui._SpriteSelPassword = Widget<UISprite>(go, "SelPassword");
            // Only the account selection sprite is listed as a default object, and the UC test
            // checks that it is hidden once the SDK login starts.
            ui.allDefaultObjs = new GameObject[] { ui._SpriteSelAccount.gameObject };
            ui.platformObj = Child(go, "Platform");
            ui.LeftBtn = Child(go, "Left");
            ui.RightBtn = Child(go, "Right");
            // May be null; only the CK tests pass a phone panel, and they also set the back link
            // bind.loguiUI themselves.
            ui.phBingMgr = bind;
        });
    }

    static PhoneNumBindMgr PhoneBind(GameObject main)
    {
        GameObject go = Child(main, "PhoneBind");
        PhoneNumBindMgr bind = Add<PhoneNumBindMgr>(go, b =>
        {
            // Two tabs; the phone test expects the first to be checked once the panel has started.
            b.radioBtns = new UIRadioButton[] { Widget<UIRadioButton>(go, "Tab1"), Widget<UIRadioButton>(go, "Tab2") };
            b.pnLabel = Widget<UILabel>(go, "Phone");
            b.pnSprite = Widget<UISprite>(go, "PhoneIcon");
            b.vnLabel = Widget<UILabel>(go, "Code");
            b.vnSprite = Widget<UISprite>(go, "CodeIcon");
            b.VerfityBtn = Child(go, "Verify");
            // The verify button needs a collider because the code cooldown turns its enabled flag
            // off and on, which the phone test reads.
            b.VerfityBtn.AddComponent<BoxCollider>();
            b.VerfitySprite = Widget<UISprite>(b.VerfityBtn, "Bg");
            b.VerfityLabel = Widget<UILabel>(b.VerfityBtn, "Label");
            b.EnterBtn = Child(go, "Enter");
            b.EnterBtn.AddComponent<UIButtonMessage>();
            b.EnterLabel = Widget<UILabel>(b.EnterBtn, "Label");
            b.loginAndRegisterGo = Child(go, "Register");
            b.loginAndRegisterGo.AddComponent<UIButtonMessage>();
            b.loginAndRegisterLabel = Widget<UILabel>(b.loginAndRegisterGo, "Label");
            b.kefuLabel = Widget<UILabel>(go, "Service");
        });
        // Built hidden, because the CK flows are expected to show it themselves after a state 1
        // auto-login reply or a change of account.
        go.SetActive(false);
        return bind;
    }

    // ---------------------------------------------------------------- login scene and account login

    [Fact] // login-1
    public void AfterChangeRoleTheLoginSceneOpensTheRolePanelAndAuthenticates()
    {
        // The socket is up before the login main exists, so the auth request it makes has a
        // connection to go out on.
        Serve();
        Connect();
        Game.Instance._UserID = 42;
        Game.Instance._TokenStr = "tk";
        Game.Instance._IsChangeRole = true;
        GameObject main = new GameObject("Main");
        PanelController_bw init = Panel(main, "Init");
        PanelController_bw role = Panel(main, "SelectRole");
        role.gameObject.SetActive(false);

        // No engine step follows: the auth request and the panel switch must come from building
        // the component alone, with user id and token taken from Game.
        Add<LoginMain_bw>(Child(main, "LoginMain"), l => { l._InitPanel = init; l._RolePanel = role; });

        C2SStructAuth auth = Sent<C2SStructAuth>(C2S_ActionEnumEnum.C2S_AUTH_REQ);
        Assert.Equal(42, auth.user_id);
        Assert.Equal("tk", auth.token);
        Assert.True(role.gameObject.active);
        Assert.False(init.gameObject.active);
    }

    [Fact] // login-2
    public void AccountLoginSavesTheTickedSettingsAndLogsInAtTheLoginServer()
    {
        ServeAsLoginServer();
        GameObject main = new GameObject("Main");
        // A "Camera" object must exist for the spinner to attach to, and Spinner() looks it up by
        // that name.
        new GameObject("Camera");
        LoginUI_bw ui = LoginScreen(main);
        ui._LabelAccount.text = "ann";
        ui._LabelPassword.text = "pw";

        // The save-account toggle is set before entering; the checks show the account flag becomes
        // 1, the password flag stays 0, and only the name goes into prefs.
        ui.gameObject.SendMessage("SaveAccount_bw");
        ui.gameObject.SendMessage("OnClickEnter_bw");

        C2SStructLogin login = Sent<C2SStructLogin>(C2S_ActionEnumEnum.C2S_LOGIN_REQ);
        Assert.Equal("ann", login.user_name);
        Assert.Equal("pw", login.password);
        Assert.Equal(0, login.channel);
        // The spinner covers the wait for the login reply.
        Assert.True(Spinner().activeSelf);
        Assert.Equal("ann", PlayerPrefs.GetString(CreatePassport.UserNameKey));
        Assert.Equal("", PlayerPrefs.GetString(CreatePassport.PassWordKey));
        Assert.Equal(1, Singleton<GameClientConfig_bw>.Instance.SaveAccount);
        Assert.Equal(0, Singleton<GameClientConfig_bw>.Instance.SavePassword);
    }

    [Fact] // login-2: the login server does not answer
    public void LoginServerNotReachedShowsTheRetryBoxAfterThreeWaits()
    {
        GameIpConfig_bw.LoginServerIp = "127.0.0.1";
        // Nothing listens on this port, so the connect attempts fail.
        GameIpConfig_bw.LoginServerPort = (ushort)ClosedPort();
        GameObject main = new GameObject("Main");
        new GameObject("Camera");
        LoginUI_bw ui = LoginScreen(main);
        ui._LabelAccount.text = "ann";

        ui.gameObject.SendMessage("OnClickEnter_bw");
        // Just short of three 150-step waits there is no box yet; 15 more steps cross the mark and
        // the retry box appears with text GC_Text_34.
        EngineHost.Run(3 * 150 - 5);
        Assert.Null(Box(main));
        EngineHost.Run(15);

        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_34), Box(main).Message);
    }

    [Fact] // login-2: the address is not known yet
    public void LoginBeforeTheLoginServerAddressSendsNothing()
    {
        Game.GainLoginServerIP = false;
        GameObject main = new GameObject("Main");
        new GameObject("Camera");
        LoginUI_bw ui = LoginScreen(main);
        // The server starts after the screen is built, so a login request, had one been made,
        // would show up in Count.
        ServeAsLoginServer();

        ui.gameObject.SendMessage("OnClickEnter_bw");

        Assert.Equal(0, Count(C2S_ActionEnumEnum.C2S_LOGIN_REQ));
        Assert.False(Game.ClientNetWork.IsConnected());
    }

    [Fact] // login-3
    public void GateListClosesTheSpinnerAndSlidesToTheServerPanel()
    {
        GameObject main = new GameObject("Main");
        new GameObject("Camera");
        PanelController_bw servers = Panel(main, "SelectServer");
        servers.gameObject.SetActive(false);
        GameObject loginPanel = Child(main, "LoginPanel");
        // The tween's _LeftTo is where the login content must end up once the panel has slid away.
        UITweenPosition slide = Add<UITweenPosition>(Child(loginPanel, "Content"), t => t._LeftTo = new Vector3(-960, 0, 0));
        PanelController_bw login = Add<PanelController_bw>(loginPanel, p => { p._NextPanel = servers; p._UITweenPosition = slide; });
        LoginUI_bw ui = LoginScreen(main);
        ui._NextPanel = login;
        // Two steps let the screens finish starting before the spinner opens.
        EngineHost.Run(2);
        // A 10 s timeout keeps the spinner up until the reply arrives, so the close that the reply
        // causes can be observed.
        LittleLoading.Open(10f);

        S2CStructLogined logined = new S2CStructLogined { user_id = 5, token = "t5" };
        logined.gates.Add(new StructGateInfo { gate_id = 1, gate_name = "一区" });
        // The reply stores the user id and the gate list in Game, sets LoginGameStatus to 3,
        // closes the spinner and moves on to the server panel.
        Push(S2C_ActionEnumEnum.S2C_LOGIN_RESP, logined);

        Assert.False(Spinner().activeSelf);
        Assert.True(servers.gameObject.active);
        Assert.Equal(3, Game.LoginGameStatus);
        Assert.Equal(5, Game.Instance._UserID);
        Assert.Equal("一区", Assert.Single(Game.Instance._GateInfoList).gate_name);
        // After 32 steps the content has reached _LeftTo and the login panel has been deactivated.
        EngineHost.Run(32);
        Assert.Equal(new Vector3(-960, 0, 0), slide.transform.localPosition);
        Assert.False(loginPanel.active);
    }

    // ---------------------------------------------------------------- SDK and CK user centre

    [Fact] // login-4
    public void UcPlatformOpensTheSdkLoginAndLogsInWithItsSid()
    {
        // Platform 1 with ChannelType 3 takes the UC SDK path; the channel type shows up again as
        // login.channel 3.
        WithResources("ClientConfig.txt", "Platform=1\nChannelType=3\n");
        ServeAsLoginServer();
        GameObject main = new GameObject("Main");
        new GameObject("Camera");
        LoginUI_bw ui = LoginScreen(main);
        GameObject center = Child(main, "UserCenter");
        Add<SdkUserCenter_bw>(center, c => c.sprite = Widget<UISprite>(center, "Icon"));

        // One step runs the screens' start, which asks the SDK to log in and hides the account
        // selection sprite.
        EngineHost.Step();
        Assert.Equal("1:Login", ChannelSdk.LastRequest);
        Assert.False(ui._SpriteSelAccount.gameObject.active);
        center.SendMessage("OnClick");
        Assert.Equal("1:UserCenter", ChannelSdk.LastRequest);
        Assert.True(center.activeSelf);
        Assert.Equal("UCUserCenter", center.GetComponent<SdkUserCenter_bw>().sprite.spriteName);

        // The SDK's failure text is shown unchanged in a box, while a success carrying a sid sends
        // a login request that holds that sid.
        ui.gameObject.SendMessage("UCLoginFailCallback", "登录取消");
        Assert.Equal("登录取消", Box(main).Message);
        ui.gameObject.SendMessage("UCLoginSuccessCallback", "sid-9");
        C2SStructLogin login = Sent<C2SStructLogin>(C2S_ActionEnumEnum.C2S_LOGIN_REQ);
        Assert.Equal("sid-9", login.sid);
        Assert.Equal(3, login.channel);
    }

    [Fact] // login-5
    public void CkAutoLoginAnswersOpenThePhonePanelShowTheErrorOrLogIn()
    {
        // Platform 7 takes the CK path, whose start asks the SDK for an auto-login.
        WithResources("ClientConfig.txt", "Platform=7\n");
        ServeAsLoginServer();
        GameObject main = new GameObject("Main");
        new GameObject("Camera");
        PhoneNumBindMgr bind = PhoneBind(main);
        LoginUI_bw ui = LoginScreen(main, bind);
        bind.loguiUI = ui;

        EngineHost.Step();
        Assert.Equal("7:AutoLogin", ChannelSdk.LastRequest);
        // An auto-login reply with state 1 opens the phone panel and hides the platform object.
        ui.gameObject.SendMessage("AutoLoginCallback", "{\"state\":1}");
        Assert.True(bind.gameObject.active);
        Assert.False(ui.platformObj.active);
        // The failure payload nests its data as a JSON string; a res of 108 in it maps to text
        // GC_Text_9452.
        ui.gameObject.SendMessage("UserloginFailedCallback", "{\"data\":\"{\"data\":{\"res\":108}}\"}");
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9452), Box(main).Message);

        // On success, coco becomes the uid and is also kept in Game._uId, tkn becomes the sid, and
        // the phone panel closes.
        ui.gameObject.SendMessage("UserloginSuccessCallback", "{\"state\":2,\"coco\":\"u77\",\"tkn\":\"tk5\"}");
        C2SStructLogin login = Sent<C2SStructLogin>(C2S_ActionEnumEnum.C2S_LOGIN_REQ);
        Assert.Equal("tk5", login.sid);
        Assert.Equal("u77", login.uid);
        Assert.Equal("u77", Game._uId);
        Assert.False(bind.gameObject.active);
    }

    [Fact] // login-6
    public void PhonePanelSwitchesModesAndAsksTheCodeWithACooldown()
    {
        WithResources("ClientConfig.txt", "Platform=7\n");
        GameObject main = new GameObject("Main");
        new GameObject("Camera");
        PhoneNumBindMgr bind = PhoneBind(main);
        LoginUI_bw ui = LoginScreen(main, bind);
        bind.loguiUI = ui;
        // With the change-account flag set, the screen opens the phone panel at start instead of
        // asking for an auto-login.
        Singleton<PluginMgr>.Instance.isCKChangeAccout = true;
        EngineHost.Step();
        Assert.True(bind.gameObject.active);
        // A second step lets the now-active phone panel run its own start, which checks the first
        // tab and points Enter at the screen's username login.
        EngineHost.Step();
        UIButtonMessage enter = bind.EnterBtn.GetComponent<UIButtonMessage>();
        Assert.True(bind.radioBtns[0].check);
        Assert.Same(ui.gameObject, enter.target);
        Assert.Equal("OnCKUsernameLogin", enter.functionName);
        Assert.False(bind.VerfityBtn.activeSelf);

        // The register toggle changes only the message Enter sends; phone-number mode below
        // retargets Enter to the panel itself and shows the verify button.
        bind.loginAndRegisterGo.SendMessage("OnClick");
        Assert.Equal("OnCKUsernameRegister", enter.functionName);
        bind.gameObject.SendMessage("OnCKPhoneNumLoginBtnClick");
        Assert.Same(bind.gameObject, enter.target);
        Assert.True(bind.VerfityBtn.activeSelf);
        // A ten-digit number is rejected with a box, while the eleven-digit number below is passed
        // to the SDK and starts the cooldown.
        bind.pnLabel.text = "1380013800";
        bind.gameObject.SendMessage("OnGetVerfityCode");
        Assert.Equal("手机号码不正确！", Box(main).Message);
        bind.pnLabel.text = "13800138000";
        bind.gameObject.SendMessage("OnGetVerfityCode");
        Assert.Equal("7:GetVerifyCode 13800138000", ChannelSdk.LastRequest);
        Assert.False(bind.VerfityBtn.GetComponent<BoxCollider>().enabled);
        // After 31 steps the label counts down to "58s"; 60*30 more steps end the cooldown, enable
        // the collider again and restore text GC_Text_9458.
        EngineHost.Run(31);
        Assert.Equal("58s", bind.VerfityLabel.text);
        EngineHost.Run(60 * 30);
        Assert.True(bind.VerfityBtn.GetComponent<BoxCollider>().enabled);
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9458), bind.VerfityLabel.text);

        bind.vnLabel.text = "4321";
        // Enter in phone mode sends the number and the code to the SDK and keeps the number in the
        // static PhoneNumBindMgr.phnum.
        bind.EnterBtn.SendMessage("OnClick");
        Assert.Equal("7:Loginphonenumber 13800138000 4321", ChannelSdk.LastRequest);
        Assert.Equal("13800138000", PhoneNumBindMgr.phnum);
    }

    // ---------------------------------------------------------------- servers

    SelectServerUI_bw ServerScreen(GameObject main)
    {
        // The gate row and server row prefabs are registered under test paths and handed to the
        // screen below, which instantiates them under the two grids.
        GameObject row = EngineHost.RegisterPrefab("Test/ServerGate", () =>
        {
            GameObject go = new GameObject("Gate");
            go.AddComponent<UIDragObject>();
            go.AddComponent<UIRadioButton>();
            ServerItemUI_bw s = go.AddComponent<ServerItemUI_bw>();
            s._ServerName = Widget<UILabel>(go, "Name");
            s._NewServer = Widget<UISprite>(go, "New");
            return go;
        });
        GameObject info = EngineHost.RegisterPrefab("Test/ServerInfo", () =>
        {
            GameObject go = new GameObject("Server");
            go.AddComponent<UIDragObject>();
            go.AddComponent<UIRadioButton>();
            NewsItemUI_bw n = go.AddComponent<NewsItemUI_bw>();
            n._ServerName = Widget<UILabel>(go, "Name");
            n._RoleNum = Widget<UILabel>(go, "Roles");
            n._Describe = Widget<UILabel>(go, "Desc");
            n._ServerState = Widget<UILabel>(go, "State");
            n._Hot = Widget<UISprite>(go, "Hot");
            n._Recommond = Widget<UISprite>(go, "Recommend");
            return go;
        });
        GameObject screen = Child(main, "SelectServerlist");
        return Add<SelectServerUI_bw>(screen, s =>
        {
            // Starts empty; the screen fills it with one row per gate, which is what the tests
            // index after a step.
            s._SeList = new GameObject[0];
            s._Serverlist = Widget<UIGrid>(screen, "Gates").transform;
            s._ServerListPrefeb = row;
            s._GateInfoList = Widget<UIGrid>(screen, "Servers").transform;
            s._ServerInfoPrefab = info;
        });
    }

    static List<StructGateInfo> Gates()
    {
        StructGateInfo one = new StructGateInfo { gate_id = 1, gate_name = "一区", newServer = 0 };
        one.servers.Add(new StructServerInfo { server_id = 11, server_name = "青龙", server_ip = "127.0.0.1:9001", state = 0, roles = 2 });
        one.servers.Add(new StructServerInfo { server_id = 12, server_name = "白虎", server_ip = "127.0.0.1:9002", state = 3, recommend = 1 });
        StructGateInfo two = new StructGateInfo { gate_id = 2, gate_name = "二区", newServer = 1 };
        two.servers.Add(new StructServerInfo { server_id = 21, server_name = "朱雀", server_ip = "127.0.0.1:9101", state = 2 });
        return new List<StructGateInfo> { one, two };
    }

    [Fact] // login-7
    public void ServerListHasARowAGateAndReselectsTheSavedGate()
    {
        Game.Instance._GateInfoList = Gates();
        // The saved id 2 matches gate 2's gate_id, so that gate is reselected, and its single
        // server becomes the game server.
        PlayerPrefs.SetInt("CurrServerId", 2);
        SelectServerUI_bw ui = ServerScreen(new GameObject("Main"));

        // Two steps: the rows are built first and the saved gate is reselected after that.
        EngineHost.Step();
        EngineHost.Step();

        Assert.Equal(2, ui._Serverlist.childCount);
        Assert.Equal("一区", ui._SeList[0].GetComponentInChildren<ServerItemUI_bw>()._ServerName.text);
        Assert.False(ui._SeList[0].GetComponentInChildren<ServerItemUI_bw>()._NewServer.gameObject.activeSelf);
        Assert.True(ui._SeList[1].GetComponentInChildren<ServerItemUI_bw>()._NewServer.gameObject.activeSelf);
        Assert.True(ui._SeList[1].GetComponent<UIRadioButton>().check);
        NewsItemUI_bw server = Assert.Single(ui._GateInfoList.GetComponentsInChildren<NewsItemUI_bw>());
        Assert.Equal("朱雀", server._ServerName.text);
        Assert.Equal("127.0.0.1", GameIpConfig_bw.LogicServerIP);
        Assert.Equal((ushort)9101, GameIpConfig_bw.LogicServerPort);
        // The chosen server's id goes into Game and into prefs as ChildServerId.
        Assert.Equal(21, Game.Instance._ServerID);
        Assert.Equal(21, PlayerPrefs.GetInt("ChildServerId"));
    }

    [Fact] // login-8
    public void PickingAGateListsItsServersAndPickingAServerSetsTheGameServer()
    {
        Game.Instance._GateInfoList = Gates();
        SelectServerUI_bw ui = ServerScreen(new GameObject("Main"));
        EngineHost.Step();

        // Clicking gate 1 lists its two servers and selects the first, so port 9001 is set and
        // CurrServerId now records gate 1.
        ui._SeList[0].SendMessage("OnClick");
        EngineHost.Step();
        NewsItemUI_bw[] rows = ui._GateInfoList.GetComponentsInChildren<NewsItemUI_bw>();
        Assert.Equal(2, rows.Length);
        // The role count is shown in brackets, and state 0 shows text GC_Text_9433.
        Assert.Equal("(2)", rows[0]._RoleNum.text);
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9433), rows[0]._ServerState.text);
        Assert.False(rows[0]._Hot.gameObject.activeSelf);
        // The second row, state 3 with recommend 1, shows both the hot and the recommend sprites;
        // the first shows neither hot nor recommend.
        Assert.True(rows[1]._Hot.gameObject.activeSelf);
        Assert.True(rows[1]._Recommond.gameObject.activeSelf);
        Assert.Equal((ushort)9001, GameIpConfig_bw.LogicServerPort);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrServerId"));

        // Picking the second server moves port, server id and ChildServerId to it; the server
        // rows' radio check moves while the gate row stays checked.
        rows[1].gameObject.SendMessage("OnClick");
        Assert.Equal((ushort)9002, GameIpConfig_bw.LogicServerPort);
        Assert.Equal(12, Game.Instance._ServerID);
        Assert.Equal(12, PlayerPrefs.GetInt("ChildServerId"));
        Assert.False(rows[0].GetComponent<UIRadioButton>().check);
        Assert.True(ui._SeList[0].GetComponent<UIRadioButton>().check);
    }

    // ---------------------------------------------------------------- panels and game server

    [Fact] // login-9
    public void PanelsSlideOnNextComeBackOnReturnWithLogoutAndExitQuits()
    {
        Serve();
        Connect();
        GameObject main = new GameObject("Main");
        GameObject a = Child(main, "Login");
        UITweenPosition slideA = Add<UITweenPosition>(Child(a, "Content"), t =>
        {
            t._LeftTo = new Vector3(-960, 0, 0);
            t._EnterTo = new Vector3(0, 0, 0);
        });
        // The content starts off-screen at x 960 so the enter slide toward _EnterTo can be seen.
        slideA.transform.localPosition = new Vector3(960, 0, 0);
        PanelController_bw b = Panel(main, "SelectServer");
        b.gameObject.SetActive(false);
        PanelController_bw panelA = Add<PanelController_bw>(a, p =>
        {
            p._NextPanel = b;
            p._UITweenPosition = slideA;
            p._WaitTime = 0.5f;
        });
        b._ReturnPanel = panelA;
        // The first run covers the panel's 0.5 s _WaitTime and the second the enter slide, after
        // which the content rests at _EnterTo.
        EngineHost.Run(16);
        EngineHost.Run(31);
        Assert.Equal(Vector3.zero, slideA.transform.localPosition);

        // Next activates the next panel at once and deactivates this one only after the leave
        // slide, 32 steps later.
        a.SendMessage("OnClickNext_bw");
        Assert.True(b.gameObject.active);
        EngineHost.Run(32);
        Assert.False(a.active);

        // Returning sends a role logout, reactivates the login panel with its content hidden, and
        // shows it again only after the wait, before sliding it back in.
        b.gameObject.SendMessage("OnClickReturnTweenColor_bw");
        Sent<C2SStructAuth>(C2S_ActionEnumEnum.C2S_ROLE_LOGOUT_REQ);
        Assert.True(a.active);
        Assert.False(slideA.gameObject.activeSelf);
        EngineHost.Run(16);
        Assert.True(slideA.gameObject.activeSelf);
        EngineHost.Run(31);
        Assert.Equal(Vector3.zero, slideA.transform.localPosition);

        // Exit only asks the host to quit, which the host records in QuitRequested.
        b.gameObject.SendMessage("OnClickExit_bw");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact] // login-10
    public void EnterConnectsToTheGameServerAndNoRolesLeadToCreateRole()
    {
        Serve();
        // Points the game server address at the test server, so Enter connects there.
        GameIpConfig_bw.LogicServerIP = "127.0.0.1";
        GameIpConfig_bw.LogicServerPort = (ushort)_Port;
        GameObject main = new GameObject("Main");
        new GameObject("Camera");
        PanelController_bw roles = Panel(main, "SelectRole");
        PanelController_bw create = Panel(main, "CreateRole");
        roles.gameObject.SetActive(false);
        create.gameObject.SetActive(false);
        PanelController_bw servers = Add<PanelController_bw>(Child(main, "SelectServer"), p =>
        {
            p._NextPanel = roles;
            p._ExtendPanel = create;
        });

        // Enter starts the connection and opens the spinner; the request is sent only on Land.
        servers.gameObject.SendMessage("OnClickEnter_bw");
        WaitUntil(Game.ClientNetWork.IsConnected);
        Assert.True(Spinner().activeSelf);
        servers.gameObject.SendMessage("OnClickLand_bw");
        Sent<C2SStructAuth>(C2S_ActionEnumEnum.C2S_AUTH_REQ);
        // An auth reply without roles opens role creation instead of role select and sets
        // LoginGameStatus to 3.
        Push(S2C_ActionEnumEnum.S2C_AUTH_RESP, new S2CAuth { user_id = 5 });

        Assert.True(create.gameObject.active);
        Assert.False(roles.gameObject.active);
        Assert.Equal(3, Game.LoginGameStatus);
        // 160 steps pass the 152 after which the unreachable-server test gets its box, but the
        // connection succeeded, so no disconnect box appears.
        EngineHost.Run(160);
        Assert.Null(Box(main));

        // back from role creation and entering again, twice without roles, then with one: role select
        for (int i = 0; i < 3; i++)
        {
            // Create is hidden and SelectServer toggled off and on, as when coming back to enter
            // again; replies without roles keep leading to create, and the third, with one role,
            // leads to role select.
            create.gameObject.SetActive(false);
            servers.gameObject.SetActive(false);
            servers.gameObject.SetActive(true);
            S2CAuth auth = new S2CAuth { user_id = 5 };
            if (i == 2)
                auth.roles.Add(new StructRoleSchema { role_id = 1, role_name = "Ann", role_level = 12 });
            Push(S2C_ActionEnumEnum.S2C_AUTH_RESP, auth);
        }
        Assert.True(roles.gameObject.active);
        Assert.False(create.gameObject.active);
    }

    [Fact] // login-10: the game server does not answer
    public void GameServerNotReachedShowsTheDisconnectBoxAfterFiveSeconds()
    {
        GameIpConfig_bw.LogicServerIP = "127.0.0.1";
        // Nothing listens here, so the game server connect fails.
        GameIpConfig_bw.LogicServerPort = (ushort)ClosedPort();
        GameObject main = new GameObject("Main");
        new GameObject("Camera");
        PanelController_bw servers = Panel(main, "SelectServer");

        servers.gameObject.SendMessage("OnClickEnter_bw");
        // 148 steps show no box, and four more cross the five seconds named by the test, after
        // which the disconnect box shows text GC_Text_36.
        EngineHost.Run(148);
        Assert.Null(Box(main));
        EngineHost.Run(4);

        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_36), Box(main).Message);
    }

    // ---------------------------------------------------------------- roles

    static RoleItemUI_bw RoleSlot(GameObject parent, string name, GameObject target)
    {
        GameObject go = Child(parent, name);
        return Add<RoleItemUI_bw>(go, r =>
        {
            // The avatar sits on its own root object and not under the slot, so the slot code must
            // hide it itself, as the empty-slot check shows.
            r._RoleAvatar = new GameObject(name + "Avatar").AddComponent<RoleAvatar_bw>();
            // Indexed by profession: a role with profession 2 gets blue as its back colour, as the
            // role test checks.
            r._ProfessionColor = new Color[] { Color.red, Color.green, Color.blue };
            // Clicks are reported by sending this handler name to the target, which RoleScreen
            // sets to the role screen's own object.
            r._OnClickHandler = "OnClickRoleItem_bw";
            r._OnClickTarget = target;
            r._ButtonDelete = Widget<UIImageButton>(go, "Delete");
            r._ButtonCreate = Widget<UIImageButton>(go, "Create");
            r._SpiteBack = Widget<UISprite>(go, "Back");
            r._LabelZhiYe = Widget<UILabel>(go, "Job");
            r._LabelLevel = Widget<UILabel>(go, "Level");
            r._LabelName = Widget<UILabel>(go, "Name");
            r._Target = Widget<UISprite>(go, "Frame");
            // The selected slot's frame is scaled to _ActiveScale, while other slots' frames are
            // hidden.
            r._ActiveScale = new Vector3(1.2f, 1.2f, 1);
            r._UnactiveScale = Vector3.one;
        });
    }

    static SelectRoleUI_bw RoleScreen(GameObject main)
    {
        GameObject go = Child(main, "SelectRole");
        return Add<SelectRoleUI_bw>(go, s =>
        {
            // Three slots, so two roles leave the third slot empty with its create button shown.
            s._RoleItemList = new RoleItemUI_bw[] { RoleSlot(go, "Role1", go), RoleSlot(go, "Role2", go), RoleSlot(go, "Role3", go) };
        });
    }

    static void TwoRoles()
    {
        // Professions 0 and 2, which select red and blue from the slot colours.
        Game.RoleDataList = new List<StructRoleSchema>
        {
            new StructRoleSchema { role_id = 1, role_name = "Ann", role_level = 12, profession = 0 },
            new StructRoleSchema { role_id = 2, role_name = "Bo", role_level = 3, profession = 2 },
        };
    }

    [Fact] // login-11
    public void RoleSlotsShowTheRolesAndAnEmptySlotAndRememberTheChoice()
    {
        // Each table has a header row and a type row. GameEquip maps ids to avatar model names,
        // split into part type 1 and part type 0 rows, and Fashion gives 701 weapon 0.
        WithResources("Data/GameEquip.txt", "ID\tPartType\tAvatars\tWeaponBigICon\nint\tint\tstring\tstring\n" +
            "501\t1\tarmor_501\ti\n601\t0\tsword_601\ti\n602\t0\tfan_602\ti\n701\t1\tdress_701\ti\n",
            "Data/Fashion.txt", "ID\tWeapon\nint\tint\n701\t0\n");
        TwoRoles();
        // The first role wears body 501 and weapon 601. The second has fashion 701, whose dress
        // model takes the body place, and weapon 602, which keeps its own model.
        Game.RoleDataList[0].body = 501;
        Game.RoleDataList[0].weapon = 601;
        Game.RoleDataList[1].fashion = 701;
        Game.RoleDataList[1].weapon = 602;
        // The saved id 2 makes the second slot the selected one when the screen starts.
        PlayerPrefs.SetInt("lastRoleId", 2);
        SelectRoleUI_bw ui = RoleScreen(new GameObject("Main"));

        EngineHost.Step();
        RoleItemUI_bw[] slots = ui._RoleItemList;
        Assert.Equal("Ann", slots[0]._LabelName.text);
        // Level and job labels use a colour tag before the value; profession 0 maps to the job
        // name shown in the check.
        Assert.Equal("等级:[ffffff]12", slots[0]._LabelLevel.text);
        Assert.Equal("职业:[ffffff]战士", slots[0]._LabelZhiYe.text);
        Assert.Equal(Color.blue, slots[1]._SpiteBack.color);
        Assert.Equal(2, slots[1]._RoleAvatar.Profession);
        Assert.Equal("armor_501", slots[0]._RoleAvatar.BodyModel);
        Assert.Equal("sword_601", slots[0]._RoleAvatar.WeaponModel);
        Assert.Equal("dress_701", slots[1]._RoleAvatar.BodyModel);
        Assert.Equal("fan_602", slots[1]._RoleAvatar.WeaponModel);
        Assert.True(slots[1].Selected);
        Assert.False(slots[0].Selected);
        // The empty third slot shows only its create button, with delete, name and avatar hidden.
        Assert.True(slots[2]._ButtonCreate.gameObject.active);
        Assert.False(slots[2]._ButtonDelete.gameObject.active);
        Assert.False(slots[2]._LabelName.gameObject.active);
        Assert.False(slots[2]._RoleAvatar.gameObject.active);

        // Clicking the first slot selects it, saves its role id as lastRoleId, scales its frame to
        // 1.2, and hides the other slot's frame.
        slots[0].gameObject.SendMessage("OnClick");
        EngineHost.Run(5);
        Assert.True(slots[0].Selected);
        Assert.False(slots[1].Selected);
        Assert.Equal(1, PlayerPrefs.GetInt("lastRoleId"));
        Assert.Equal(new Vector3(1.2f, 1.2f, 1), slots[0]._Target.transform.localScale);
        Assert.False(slots[1]._Target.gameObject.active);
    }

    [Fact] // login-12
    public void DeletingARoleAsksFirstThenSendsItsIdAndTheSlotsFollow()
    {
        Serve();
        Connect();
        TwoRoles();
        SelectRoleUI_bw ui = RoleScreen(new GameObject("Main"));
        EngineHost.Step();
        RoleItemUI_bw ann = ui._RoleItemList[0];

        // Delete asks first; Count proves nothing is sent before the box is confirmed.
        ann.gameObject.SendMessage("OnClickDelRole_bw");
        Assert.Equal("确定要删除角色[Ann]吗？", Box(ann.gameObject).Message);
        Assert.Equal(0, Count(C2S_ActionEnumEnum.C2S_ROLE_DELETE_REQ));
        Ok(Box(ann.gameObject));

        Assert.Equal(1, Sent<C2SStructRoleId>(C2S_ActionEnumEnum.C2S_ROLE_DELETE_REQ).role_id);
        // The delete reply carries the removed id 1, after which the remaining role moves up to
        // slot 0 and slot 1 turns into an empty create slot.
        Push(S2C_ActionEnumEnum.S2C_ROLE_DELETE_RESP, new StructLong { value = 1 });
        Assert.Equal("Bo", ui._RoleItemList[0]._LabelName.text);
        Assert.True(ui._RoleItemList[1]._ButtonCreate.gameObject.active);
    }

    [Fact] // login-13
    public void BeginGameEntersWithTheSelectedRoleUnderASpinner()
    {
        Serve();
        Connect();
        TwoRoles();
        PlayerPrefs.SetInt("lastRoleId", 2);
        new GameObject("Camera");
        SelectRoleUI_bw ui = RoleScreen(new GameObject("Main"));
        EngineHost.Step();

        // Begin sends the enter-game request with the role id saved as lastRoleId, 2 here, and
        // opens the spinner.
        ui.gameObject.SendMessage("OnClickBeginGame_bw");

        Assert.Equal(2, Sent<C2SStructRoleId>(C2S_ActionEnumEnum.C2S_ENTER_GAME_REQ).role_id);
        Assert.True(Spinner().activeSelf);
        // The spinner is still up 5 steps short of 25*30 and has closed 10 steps later, since no
        // reply comes.
        EngineHost.Run(25 * 30 - 5);
        Assert.True(Spinner().activeSelf);
        EngineHost.Run(10);
        Assert.False(Spinner().activeSelf);
    }

    [Fact] // login-13, gamehub-11, 15: the enter-game reply leads through Loading to the city, whose start announces it
    // to the guide (the bulletin) and settles the hang that ended offline
    public void EnterGameReplyLoadsTheCityWhichAnnouncesTheHall()
    {
        // Loads the real login scene first so its Main object and globals exist before the city
        // flow runs.
        StartToLoginUI();
        // The server answers the enter-game request with three frames in order: the enter reply
        // for role 2, a version check, and an AFK last-check for copy 101.
        _Server = new Server(new Scenario("{ \"C2S_ENTER_GAME_REQ\": [ { \"id\": \"S2C_ENTER_GAME_RESP\", " +
            "\"body\": { \"role_info\": { \"role_id\": 2, \"beast\": {} } } }, { \"id\": \"S2C_CHECK_VERSION\" }, " +
            "{ \"id\": \"S2C_COPY_AFK_LAST_CHECK_RESP\", \"body\": { \"copy_id\": 101 } } ] }"));
        _Port = _Server.Start(0);
        Connect();
        TwoRoles();
        PlayerPrefs.SetInt("lastRoleId", 2);
        LoadingScene();
        EngineHost.RegisterScene("GameCity", () =>
        {
            GameObject root = new GameObject("UI Root (2D)");
            Child(root, "Camera").AddComponent<Camera>().gameObject.AddComponent<UICamera>();
            root.AddComponent<UICommonCtrl>();
            Child(root, "MainUI").AddComponent<UIMainMgr_bw>();
            new GameObject("City").AddComponent<GameCityMgr_bw>();
        });
        EngineHost.RegisterPrefab("PrefabN/UI/GameBulletin/GameBulletin", () => new GameObject("GameBulletin"));
        // Entering the hall adds 1 and leaving adds 10, so 1 after the city start and 11 after
        // leaving show that each fired once.
        int hall = 0;
        Game.EnterHallDelegate onHall = () => hall++;
        Game.LeaveHallDelegate onLeave = () => hall += 10;
        Game.Instance.EnterHallEvt += onHall;
        Game.Instance.LeaveHallEvt += onLeave;
        SelectRoleUI_bw ui = RoleScreen(GameObject.Find("Main"));
        EngineHost.Step();

        ui.gameObject.SendMessage("OnClickBeginGame_bw");
        // Steps the engine with short sleeps, up to 500 rounds, so network frames arrive while
        // Loading hands over to GameCity.
        for (int i = 0; i < 500 && Application.loadedLevelName != "GameCity"; i++)
        {
            EngineHost.Step();
            Thread.Sleep(2);
        }
        // The enter handler is removed as soon as the city is up, while the leave handler stays
        // until the level change below has counted the leave.
        Game.Instance.EnterHallEvt -= onHall;

        Assert.Equal("GameCity", Application.loadedLevelName);
        Assert.Equal(GameClientStatus_bw.GC_GameCity, Game.Instance.CurStatus);
        Assert.Equal(2, Game.ClientRoleInfo.role_id);
        Assert.True(GameCityMgr_bw.Instance.Inited);
        Assert.Equal(1, hall);
        Assert.NotNull(GameObject.Find("GameBulletin(Clone)"));
        // The offline-result request must carry monsters, settling the AFK check for copy 101.
        Assert.NotEmpty(Sent<C2SStructCopyAfkOffline>(C2S_ActionEnumEnum.C2S_COPY_AFK_OFFLINE_RESULT_REQ).monsters);
        Assert.Empty(EngineHost.Errors);
        // Loading another level leaves the hall, which fires LeaveHallEvt and takes hall from 1 to
        // 11.
        Application.LoadLevel("Empty");
        Game.Instance.LeaveHallEvt -= onLeave;
        Assert.Equal(11, hall);
    }

    // ---------------------------------------------------------------- create role

    CreateRoleUI_bw CreateScreen(GameObject main, PanelController_bw total)
    {
        // Four textures per profession. The name textures are 100+i wide, so the label scale shows
        // which one loaded: profession 0 gives a scale of (100, 20, 1).
        for (int i = 0; i < 4; i++)
        {
            EngineHost.RegisterAsset("Textures/Create/name_" + i, new Texture2D(100 + i, 20) { name = "name" + i });
            EngineHost.RegisterAsset("Textures/Create/role_" + i, new Texture2D(300, 400) { name = "role" + i });
        }
        GameObject go = Child(main, "CreateRole");
        GameObject balls = Child(go, "Balls");
        Func<string, UISprite[]> stars = n => new UISprite[] { Widget<UISprite>(go, n + 1), Widget<UISprite>(go, n + 2), Widget<UISprite>(go, n + 3) };
        return Add<CreateRoleUI_bw>(go, c =>
        {
            c._SpeedLevel = stars("Speed");
            c._RangeLevel = stars("Range");
            c._DefenseLevel = stars("Defense");
            c._HurtLevel = stars("Hurt");
            c._TotalPanel = total;
            c._Speak = go.AddComponent<AudioSource>();
            // One voice clip per profession, played when that profession is chosen.
            c._ProfessionClip = new AudioClip[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
            c._Profession_desc_lable = Widget<UILabel>(go, "Desc");
            c._Avatar = Widget<UITexture>(go, "Avatar");
            c._InputData = Widget<UILabel>(go, "Name");
            c._TextureName = Widget<UITexture>(go, "JobName");
            c._ChooseProfession = new UIRadioScaleButton[]
            {
                Widget<UIRadioScaleButton>(balls, "Ball0"), Widget<UIRadioScaleButton>(balls, "Ball1"),
                Widget<UIRadioScaleButton>(balls, "Ball2"), Widget<UIRadioScaleButton>(balls, "Ball3"),
            };
            // Level colours tint the stars and text colours tint the description, both indexed by
            // profession.
            c._ProfessionLevelColor = new Color[] { Color.red, Color.green, Color.blue, Color.yellow };
            c._ProfessionColor = new Color[] { Color.white, Color.grey, Color.black, Color.clear };
            c._input = Widget<UIInput>(go, "Input");
            c._defaultText = Widget<UILabel>(go, "Hint");
        });
    }

    [Fact] // login-14
    public void ChoosingAProfessionShowsItsPicturesStarsTextAndVoice()
    {
        GameObject main = new GameObject("Main");
        CreateRoleUI_bw ui = CreateScreen(main, Panel(main, "Total"));

        // With no click yet, profession 0 is already shown: its textures, description, stars,
        // voice and enlarged ball.
        Assert.Equal("name0", ui._TextureName.material.mainTexture.name);
        Assert.Equal("role0", ui._Avatar.material.mainTexture.name);
        Assert.Equal(new Vector3(100, 20, 1), ui._TextureName.transform.localScale);
        Assert.Equal("战士：手持长剑，攻守兼备", ui._Profession_desc_lable.text);
        Assert.Equal(Color.white, ui._Profession_desc_lable.color);
        // The stars show the levels: three hurt stars but one range star for profession 0.
        Assert.Equal(new[] { true, true, true }, Array.ConvertAll(ui._HurtLevel, s => s.gameObject.active));
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(ui._RangeLevel, s => s.gameObject.active));
        Assert.Equal(Color.red, ui._HurtLevel[0].color);
        Assert.Same(ui._ProfessionClip[0], ui._Speak.clip);
        Assert.True(ui._Speak.isPlaying);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), ui._ChooseProfession[0].transform.localScale);
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3254), ui._defaultText.text);

        // With effects set to "Off", the next profession's voice is muted rather than silent by
        // skipping.
        PlayerPrefs.SetString("Music_Effect", "Off");
        // Choosing profession 2 swaps the textures and text, shows three blue range stars, and
        // scales the balls so only ball 2 is enlarged.
        ui._ChooseProfession[2].gameObject.SendMessage("OnClick");
        Assert.Equal("name2", ui._TextureName.material.mainTexture.name);
        Assert.Equal("法师：以扇御风，远程施法", ui._Profession_desc_lable.text);
        Assert.Equal(new[] { true, true, true }, Array.ConvertAll(ui._RangeLevel, s => s.gameObject.active));
        Assert.Equal(Color.blue, ui._RangeLevel[0].color);
        Assert.True(ui._Speak.mute);
        Assert.Equal(Vector3.one, ui._ChooseProfession[0].transform.localScale);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), ui._ChooseProfession[2].transform.localScale);
    }

    [Fact] // login-15
    public void RandomNameTakesAFamilyNameAndABoysOrGirlsName()
    {
        GameObject main = new GameObject("Main");
        CreateRoleUI_bw ui = CreateScreen(main, Panel(main, "Total"));

        // Profession 0 draws from the first name list and profession 2 from the second; each name
        // is a family name followed by a given name.
        ui.gameObject.SendMessage("OnRandomName_bw");
        Assert.Contains(ui._InputData.text, new[] { "李逍遥", "王子轩", "张天佑", "赵云飞" });
        ui._ChooseProfession[2].gameObject.SendMessage("OnClick");
        ui.gameObject.SendMessage("OnRandomName_bw");
        Assert.Contains(ui._InputData.text, new[] { "李灵儿", "王雨涵", "张若曦", "赵紫嫣" });
    }

    [Fact] // login-16
    public void CreateRoleChecksTheNameThenSendsItAndMovesOnWhenTheRoleArrives()
    {
        Serve();
        Connect();
        GameObject main = new GameObject("Main");
        PanelController_bw next = Panel(main, "SelectRole");
        next.gameObject.SetActive(false);
        PanelController_bw total = Panel(main, "Total");
        total._NextPanel = next;
        CreateRoleUI_bw ui = CreateScreen(main, total);
        List<string> prompts = new List<string>();
        // Center prompts are collected, which is how the rejected names are observed.
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, color) => prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        try
        {
            // Each invalid name yields its own prompt, in the order 7007, 7010, 7008, 7009, and no
            // create request is sent.
            foreach (string name in new[] { "", "李 逍", "李逍遥李逍遥", "abcdefghi" })
            {
                ui._InputData.text = name;
                ui.gameObject.SendMessage("OnCreateRole_bw");
            }
            Assert.Equal(new[] { 7007, 7010, 7008, 7009 }.Select(i => ExlDataMgr.GetText(i)), prompts);
            Assert.Equal(0, Count(C2S_ActionEnumEnum.C2S_ROLE_CREATE_REQ));

            // Profession 1 and a valid name produce a create request carrying both.
            ui._ChooseProfession[1].gameObject.SendMessage("OnClick");
            ui._InputData.text = "Ann1";
            ui.gameObject.SendMessage("OnCreateRole_bw");
            C2SStructRoleCreate create = Sent<C2SStructRoleCreate>(C2S_ActionEnumEnum.C2S_ROLE_CREATE_REQ);
            Assert.Equal(1, create.profession);
            Assert.Equal("Ann1", create.role_name);

            // The create reply moves on to the next panel and saves the new role id 9 as
            // lastRoleId.
            Push(S2C_ActionEnumEnum.S2C_ROLE_CREATE_RESP, new StructRoleSchema { role_id = 9, role_name = "Ann1", profession = 1 });
            Assert.True(next.gameObject.active);
            Assert.Equal(9, PlayerPrefs.GetInt("lastRoleId"));
        }
        finally
        {
            // Game.Instance is shared between tests, so the handler is removed even when an
            // assertion fails.
            Game.Instance.DisplayPromptCenterEvt -= onPrompt;
        }
    }

    // ---------------------------------------------------------------- spinner, passport

    [Fact] // login-17
    public void SpinnerOpensUnderTheCameraTurnsAndHidesAfterItsTime()
    {
        GameObject camera = new GameObject("Camera");

        // Opened for 2 s, the spinner sits under the camera at z -550 and turns its "duqutiao"
        // child every step.
        LittleLoading.Open(2f);
        GameObject spinner = Spinner();
        Assert.Equal(new Vector3(0, 0, -550), spinner.transform.localPosition);
        Quaternion before = spinner.transform.Find("duqutiao").localRotation;
        EngineHost.Run(10);
        Assert.NotEqual(before, spinner.transform.Find("duqutiao").localRotation);
        // Still shown after 59 steps and hidden after 62, so it closes near the 2 s mark.
        EngineHost.Run(49);
        Assert.True(spinner.activeSelf);
        EngineHost.Run(3);
        Assert.False(spinner.activeSelf);

        // Opening again reuses the same object, so the camera still has one child, and Close hides
        // it at once.
        LittleLoading.Open(10f);
        Assert.Same(spinner, Spinner());
        Assert.Equal(1, camera.transform.childCount);
        LittleLoading.Close();
        Assert.False(spinner.activeSelf);
    }

    [Fact] // login-18
    public void BindPassportNeedsTheSamePasswordTwice()
    {
        Serve();
        Connect();
        GameObject go = new GameObject("Account");
        AccountUIController ui = Add<AccountUIController>(go, a =>
        {
            a.account = Widget<UILabel>(go, "Account");
            a.pwd = Widget<UILabel>(go, "Pwd");
            a.pwd_again = Widget<UILabel>(go, "Again");
        });
        List<string> system = new List<string>();
        Game.ChatContentDelegate onChat = (channel, txt, color) => system.Add(txt);
        Game.Instance.ChatInfoEvt += onChat;
        ui.account.text = "ann";
        ui.pwd.text = "a1";
        ui.pwd_again.text = "a2";
        try
        {
            // Mismatched passwords raise one system chat line and send nothing; once they match,
            // the name and password are sent in a register request.
            go.SendMessage("OnDoAccount");
            Assert.Equal(new[] { "Password Error!" }, system);
            Assert.Equal(0, Count(C2S_ActionEnumEnum.C2S_REGISTER_REQ));

            ui.pwd_again.text = "a1";
            go.SendMessage("OnDoAccount");
            C2SStructRegister bind = Sent<C2SStructRegister>(C2S_ActionEnumEnum.C2S_REGISTER_REQ);
            Assert.Equal("ann", bind.user_name);
            Assert.Equal("a1", bind.password);
        }
        finally
        {
            Game.Instance.ChatInfoEvt -= onChat;
        }
    }

    // ---------------------------------------------------------------- change account/role, reconnect

    // the program started as the example host does, up to the login scene (Global is there)
    void StartToLoginUI()
    {
        // The flag is kept false while the program starts and set back to true once LoginUI is
        // loaded.
        Game.GainLoginServerIP = false;
        Program.LoadStart();
        // Up to 200 steps for the start to load LoginUI, after which one more step runs with the
        // flag restored.
        for (int i = 0; i < 200 && Application.loadedLevelName != "LoginUI"; i++)
        {
            EngineHost.Step();
        }
        Assert.Equal("LoginUI", Application.loadedLevelName);
        Game.GainLoginServerIP = true;
        EngineHost.Step();
        // The scene load replaced the host's objects, so the message box prefab is registered
        // again.
        MessageBoxPrefab();
    }

    [Fact] // login-19
    public void ChangeRoleLogsOutAndReopensLoginForTheRolePanelAndQuitLogsOutAndQuits()
    {
        StartToLoginUI();
        Serve();
        Connect();
        GameObject main = GameObject.Find("Main");
        GameObject menu = Add<GoLoginForUI>(Child(main, "System"), g => { }).gameObject;

        // Change role asks with text GC_Text_320, and OK sends a logout; _IsChangeRole turns true
        // only when the logout reply arrives.
        menu.SendMessage("OnChangeRole");
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_320), Box(menu).Message);
        Ok(Box(menu));
        Sent<C2SStructAuth>(C2S_ActionEnumEnum.C2S_ROLE_LOGOUT_REQ);
        Assert.False(Game.Instance._IsChangeRole);
        Push(S2C_ActionEnumEnum.S2C_ROLE_LOGOUT_RESP, null);
        Assert.True(Game.Instance._IsChangeRole);
        // One step loads LoginUI, which destroys the old Main and its menu; Unity's overloaded ==
        // makes them compare equal to null.
        EngineHost.Step();
        Assert.Equal("LoginUI", Application.loadedLevelName);
        Assert.True(main == null);
        Assert.True(menu == null);

        // A fresh connection and a new menu under the new Main, since the old ones are gone.
        Game.ClientNetWork.SocketClose();
        Connect();
        menu = Add<GoLoginForUI>(Child(GameObject.Find("Main"), "System"), g => { }).gameObject;
        // GoLogin asks with text GC_Text_321, and OK sends a second logout and requests quit.
        menu.SendMessage("GoLogin");
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_321), Box(menu).Message);
        Ok(Box(menu));
        Sent<C2SStructAuth>(C2S_ActionEnumEnum.C2S_ROLE_LOGOUT_REQ, 2);
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact] // login-20
    public void ReconnectLogsOutReopensTheGameServerThenRetriesAndRestartsTheLogin()
    {
        StartToLoginUI();
        Serve();
        GameIpConfig_bw.LogicServerIP = "127.0.0.1";
        GameIpConfig_bw.LogicServerPort = (ushort)_Port;
        Connect();
        GameObject btn = new GameObject("Reconnect");
        btn.AddComponent<Reconnect>();

        // The reconnect click sends a logout, reopens the connection to the game server, and sends
        // auth once connected.
        btn.SendMessage("OnClick");
        Sent<C2SStructAuth>(C2S_ActionEnumEnum.C2S_ROLE_LOGOUT_REQ);
        WaitUntil(Game.ClientNetWork.IsConnected);
        Sent<C2SStructAuth>(C2S_ActionEnumEnum.C2S_AUTH_REQ);

        // The reconnection status keeps the client waiting; 5 steps short of 3*240 it still waits,
        // and 10 steps later it falls back to GC_Login.
        Game.Instance.CurStatus = GameClientStatus_bw.GC_Reconecttion;
        GameObject main = GameObject.Find("Main");
        EngineHost.Run(3 * 240 - 5);
        Assert.Equal(GameClientStatus_bw.GC_Reconecttion, Game.Instance.CurStatus);
        EngineHost.Run(10);
        Assert.Equal(GameClientStatus_bw.GC_Login, Game.Instance.CurStatus);
        // One more step loads LoginUI again, destroying the previous Main.
        EngineHost.Step();
        Assert.True(main == null);
        Assert.Equal("LoginUI", Application.loadedLevelName);
    }
}
