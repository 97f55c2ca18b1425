/*
 * Runs the login scene's start-up. Until the login server address is obtained, it connects to the
 * address server, retrying every five seconds up to three times and then offering a retry dialog.
 * When the address arrives, it either returns to the role panel for a role change or loads the
 * login map, shows the start panel and plays login music. OnEnable starts the first connection, or
 * initialises at once if the address is already known, and subscribes Init_bw to the address event
 * that OnDisable removes. The wait time and try count are static and shared by all instances.
 */
using UnityEngine;
using System.Collections.Generic;

public class ELoginState
{
    public const int E_GET_SERVER_STATE = 1;
    public const int E_LOGIN_STATE = 2;
    public const int E_LOGIC_STATE   = 3;
}

public class LoginMain_bw : MonoBehaviour
{
    #region 控件     

    public PanelController_bw _InitPanel;
    public PanelController_bw _RolePanel;
    public UITweenColor _TweenColor;
    public GameObject _NoVisible;
    
    #endregion
    //时间
    private static float _WaitTime = 0;
    private static float _MaxWaitTime = 5.0f;
    //尝试次数
    private static int _TryNum = 0;
    private static int _MaxTryNum = 3;

    //音乐
    public MusicChoose_bw _audMusicChoose;
    //地图
    public string _loginMapString = "Assets/Resources/GameMaps/m_login";

    //是否可见
    public bool Visible
    {
        get { return gameObject.active; }
        set { gameObject.SetActiveRecursively(value); }
    }

    void Update()
    {
       

        // Each try resets the wait to five seconds, so tries come at five-second intervals. The
        // dialog appears in the same frame as the third try, and the outer check then blocks
        // further tries until TryConnectAgain_bw resets the count.
        if (!Game.GainLoginServerIP && _TryNum < _MaxTryNum)
        {
            _WaitTime -= Time.deltaTime;
            if (_WaitTime <= 0)
            {
                Game.ClientNetWork.SocketConnect(GameIpConfig_bw.IpGetServerIp, GameIpConfig_bw.PortGetServerIp, new ConnectedHandler_bw(ConnectCallBack_bw));
                _WaitTime = _MaxWaitTime;
                _TryNum++;
            }
            if (_TryNum == _MaxTryNum)
            {
                MessageBox messageBox = new MessageBox();
                string str1 = ExlDataMgr.GetText(GCGameText_bw.GC_Text_36);
                GameObject gameMain = null;
                if (GameObject.Find("Main") != null)
                {
                    gameMain = GameObject.Find("Main");

                    messageBox.ShowSingleBtn(str1, gameMain, delegate()
                    {
                        TryConnectAgain_bw();
                    });
                }
            }
        }
        
    }
    //初始化
    void Init_bw()
    {
        // Marking the address as obtained stops the retry loop in Update.
        Game.GainLoginServerIP = true;

        if (_RolePanel != null && Singleton<Game>.Instance._IsChangeRole == true)
        {
            _RolePanel.Visible = true;
            _InitPanel.Visible = false;
            GameSendMsg.TransmitAuth_bw();
        }
        else
        {
            LoadLoginMap();  //加入地图信息
            if (_InitPanel != null)
            {
                _InitPanel.Visible = true;
            }
            InitMusic_bw();  //初始化音乐
        }
    }
    void OnEnable()
    {
        
        if (Game.GainLoginServerIP == false)
        {
            // Closes any open socket before connecting and resets the wait and count, so each
            // enable starts a fresh round of three tries.
            Game.ClientNetWork.SocketClose();
            Game.ClientNetWork.SocketConnect(GameIpConfig_bw.IpGetServerIp, GameIpConfig_bw.PortGetServerIp, new ConnectedHandler_bw(ConnectCallBack_bw));
            _WaitTime = _MaxWaitTime;
            _TryNum = 0;   
        }
        else
        {
            //初始化
            Init_bw();
        }
        //添加颜色变化
        if (_TweenColor != null)
        {
            _TweenColor.StartPaintColor_bw(null);
        }
        //修改通行证资料
        Singleton<CreatePassport>.Instance.Create();

        //绑定ip获取事件
        Singleton<Game>.Instance.GetLoginIpEvt += Init_bw;
        
    }

    //关闭时解除绑定
    void OnDisable()
    {
        Singleton<Game>.Instance.GetLoginIpEvt -= Init_bw;
    }

    void ConnectCallBack_bw()
    {
        GameSendMsg.TransmitRequestLoginServer_bw();
    }

    //点击是	TryConnectAgain 登录连接服务器
    void TryConnectAgain_bw()
    {
        Game.ClientNetWork.SocketConnect(GameIpConfig_bw.IpGetServerIp, GameIpConfig_bw.PortGetServerIp, new ConnectedHandler_bw(ConnectCallBack_bw));
        _WaitTime = _MaxWaitTime;
        _TryNum = 0;
    }

    //初始化音乐
    void InitMusic_bw()
    {
        AudioClip clip = Global.Instance.BundleManagerN.LoadMusic("Music/back/denglu");
        if (clip != null)
        {
            _audMusicChoose.Play(clip, true);
        }
    }
    //加载登录地图
    void LoadLoginMap()
    {
        List<string> loadlist = new List<string>();
        loadlist.Add(_loginMapString);
        Global.Instance.BundleManagerN.DownLoad(loadlist, LoadMapCallback,_loginMapString, false, false);
    }

    void LoadMapCallback(object userData)
    {
        // Falls back to the Resources copy of the map when the bundle gives nothing, returns
        // quietly if both are missing, and names the instance "GameMap".
        GameObject curMapObj = Global.Instance.BundleManagerN.LoadBundleResource(_loginMapString , string.Empty , true , typeof(Object) , false) as GameObject;
        if (curMapObj == null)
        {
            curMapObj = Resources.Load("GameMaps/m_login") as GameObject;
        }
        if (curMapObj == null)
        {
            return;
        }
        GameObject mapObj = Object.Instantiate(curMapObj) as GameObject;
        mapObj.name = "GameMap";
    }
}
