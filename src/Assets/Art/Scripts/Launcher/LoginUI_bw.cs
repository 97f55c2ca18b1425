/*
 * Drives the login screen: it reads the account settings, starts a login for the configured
 * platform, and connects to the login server. `_platform` is read from `GamePlayerConfig_bw` in
 * `OnEnable`, which Unity runs before `Start`, so every later branch sees a value. For platform 0,
 * `GameLogin` uses the typed username and password. For the other platforms, a plugin SDK login
 * runs first and its callback fills `_sid`/`_uid`/`_nickName` before calling `GameLogin`.
 * `ConnectCallBack_bw` then sends the login message built from those fields. `Update` counts down
 * the static retry fields armed by `GameLogin`, and `OnGetServerList` moves on to the next panel
 * when the game raises `GetGateListEvt`.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// 登陆界面.
/// </summary>
public class LoginUI_bw : UITweenPosition
{
    /// <summary>
    /// True once an SDK success callback has fired. `OnClickEnter_bw` resets it before each SDK
    /// login. The UC and QiHoo360 "back" callbacks close the loading indicator only while it is
    /// still false, so an earlier success keeps the indicator up.
    /// </summary>
    private bool ucLoginResFlag = false;
    /// <summary>
    /// `_sid`, `_uid` and `_nickName` are filled by the platform login callbacks and read by
    /// `ConnectCallBack_bw` when the socket connects. They start empty, so a platform whose
    /// callback never set them sends empty strings.
    /// </summary>
    private string _sid = "";
    private string _uid = "";
    private string _nickName = "";
    /// <summary>
    /// -1 means "not yet read". `OnEnable` loads it from the `"Platform"` setting only while it is
    /// still -1, so the value is read once per instance.
    /// </summary>
    private int _platform = -1;
    public bool Visible
    {
        get
        {
            return gameObject.active;
        }

        set
        {
            gameObject.SetActive(value);
        }
    }

    //---------------------------------------exposed to editor-------------------------------------
    public UILabel _LabelAccount;   //玩家账号
    public UILabel _LabelPassword;  //玩家密码
    public UISprite _SpriteSelAccount;  //记住账号
    public UISprite _SpriteSelPassword; //记住密码
    public PanelController_bw _NextPanel;   //登陆完成之后显示的界面

    public UILabel _LabelTiShi; //tishi

    public GameObject[] allDefaultObjs;
    public GameObject platformObj;
    public PhoneNumBindMgr phBingMgr;
    public GameObject LeftBtn;
    public GameObject RightBtn;

    //---------------------------------------自动登陆-------------------------------------
    private static float _MaxWaitTime = 5f;
    /// <summary>
    /// These timing fields are static, so all instances share one countdown. `GameLogin` arms it
    /// with 3 tries of 5 seconds each, and `ConnectCallBack_bw` disarms it by zeroing both values.
    /// </summary>
    private static float _WaitTime = 0f;
    private static int _MaxTryNum = 3;

    //尝试连接的次数
    //初始都为0 ,如果 _TryNum > 0 .说明这次 并不是 完美连接.
    private static int _TryNum = 0;

    /// <summary>
    /// 登陆记住账号 是否显示 
    /// </summary>
    public bool SelSpriteAccountVis_bw
    {
        // The visibility of the checkmark sprite is the stored "remember" state itself.
        // `GameLogin` reads it back as a 0/1 flag. A missing sprite reads as false, and setting it
        // then does nothing.
        get
        {
            if (_SpriteSelAccount != null)
            {
                return _SpriteSelAccount.gameObject.active;
            }
            return false;
        }

        set
        {
            if (_SpriteSelAccount != null)
            {
                _SpriteSelAccount.gameObject.SetActiveRecursively(value);
            }
        }
    }

    /// <summary>
    /// 登陆记住密码 是否显示 
    /// </summary>
    public bool SelSpritePasswordVis_bw
    {
        get
        {
            if (_SpriteSelPassword != null)
            {
                return _SpriteSelPassword.gameObject.active;
            }
            return false;
        }

        set
        {
            if (_SpriteSelPassword != null)
            {
                _SpriteSelPassword.gameObject.SetActiveRecursively(value);
            }
        }
    }

    /// <summary>
    /// 保存密码
    /// </summary>
    void SavePassword_bw()
    {
        // Flips the checkmark. The new state is only stored when `GameLogin` next runs.
        SelSpritePasswordVis_bw = !SelSpritePasswordVis_bw;
    }

    /// <summary>
    /// 保存账号
    /// </summary>
    void SaveAccount_bw()
    {
        SelSpriteAccountVis_bw = !SelSpriteAccountVis_bw;
    }

    /// <summary>
    /// 连接成功后的回调.
    /// </summary>
    void ConnectCallBack_bw()
    {
        // Zeroing both counters stops the countdown in `Update`, so no timeout prompt appears
        // after a successful connect.
        _TryNum = 0;
        _WaitTime = 0;
        // Chooses which credentials to send. Platform 0 sends the `UserName`/`PassWord` that
        // `GameLogin` stored just before connecting. The other platforms send `_sid`, and some of
        // them also send `_nickName` and `_uid`. A `_platform` value not listed here, such as 9,
        // sends nothing.
        if (_platform == 0)
        {
            GameSendMsg.TransmitLogin_bw(Singleton<GameClientConfig_bw>.Instance.UserName, Singleton<GameClientConfig_bw>.Instance.PassWord, GamePlayerConfig_bw.ChannelType, string.Empty, string.Empty, string.Empty);
        }
        else if (_platform == 1)//UC平台
        {
            GameSendMsg.TransmitLogin_bw(string.Empty, string.Empty, GamePlayerConfig_bw.ChannelType, _sid, string.Empty, string.Empty);
        }
        else if (_platform == 2)//360平台
        {
            GameSendMsg.TransmitLogin_bw(string.Empty, string.Empty, GamePlayerConfig_bw.ChannelType, _sid, string.Empty, string.Empty);
        }
        else if (_platform == 3)//多酷平台
        {
            GameSendMsg.TransmitLogin_bw(string.Empty, string.Empty, GamePlayerConfig_bw.ChannelType, _sid, _nickName, _uid);
        }
        else if (_platform == 4)//dj平台
        {
            GameSendMsg.TransmitLogin_bw(string.Empty, string.Empty, GamePlayerConfig_bw.ChannelType, _sid, _nickName, _uid);
        }
        else if (_platform == 5)//gfan
        {
            GameSendMsg.TransmitLogin_bw(string.Empty, string.Empty, GamePlayerConfig_bw.ChannelType, _sid, string.Empty, string.Empty);
        }
        else if (_platform == 6)//豌豆荚
        {
            GameSendMsg.TransmitLogin_bw(string.Empty, string.Empty, GamePlayerConfig_bw.ChannelType, _sid, string.Empty, _uid);
        }
        else if (_platform == 7 || _platform == 8 || _platform == 10 || _platform == 11 || _platform == 12 || _platform == 13)
        {
            // The fifth argument here is the static `PhoneNumBindMgr.phnum` rather than
            // `_nickName`.
            GameSendMsg.TransmitLogin_bw(string.Empty, string.Empty, GamePlayerConfig_bw.ChannelType, _sid, PhoneNumBindMgr.phnum, _uid);
        }
    }

    void OnCKUsernameLogin()
    {
        // The loading indicator opens before the empty-field checks, so it is already showing when
        // a check returns early.
        LittleLoading.Open(10f);
        string username = _LabelAccount.text;
        string password = _LabelPassword.text;
        if(string.IsNullOrEmpty(username))
        {
            MessageBox mbx = new MessageBox();
            GameObject messageBoxParentObj = null;
			// The message box is shown only when a GameObject named "Main" exists to parent it.
			// Without one, the method returns silently.
			if(GameObject.Find("Main") != null)
			{
			    messageBoxParentObj = GameObject.Find("Main");
    			mbx.ShowSingleBtn("用户名不能为空",messageBoxParentObj,delegate{

                                                                
                                                            });
			}
            
            return;
        }
        else if(string.IsNullOrEmpty(password))
        {
            MessageBox mbx = new MessageBox();
            GameObject messageBoxParentObj = null;
			if(GameObject.Find("Main") != null)
			{
			    messageBoxParentObj = GameObject.Find("Main");
    			mbx.ShowSingleBtn("密码不能为空",messageBoxParentObj,delegate{

                                                            });
			}
            return;
        }

        // The result comes back through `UserloginSuccessCallback` or `UserloginFailedCallback`.
        Singleton<PluginMgr>.Instance.CKUsernameLogin(_LabelAccount.text,_LabelPassword.text);
    }

    void OnCKUsernameRegister()
    {
        LittleLoading.Open(10f);
         string username = _LabelAccount.text;
        string password = _LabelPassword.text;
        if(string.IsNullOrEmpty(username))
        {
            MessageBox mbx = new MessageBox();
            GameObject messageBoxParentObj = null;
			if(GameObject.Find("Main") != null)
			{
			    messageBoxParentObj = GameObject.Find("Main");
    			mbx.ShowSingleBtn("用户名不能为空",messageBoxParentObj,delegate{

                                                                  
                                                            });
			}
            return;
        }
        else if(string.IsNullOrEmpty(password))
        {
            MessageBox mbx = new MessageBox();
            GameObject messageBoxParentObj = null;
			if(GameObject.Find("Main") != null)
			{
			    messageBoxParentObj = GameObject.Find("Main");
    			mbx.ShowSingleBtn("密码不能为空",messageBoxParentObj,delegate{

                                                                
                                                            });
			}
            return;
        }

        // The result comes back through `UserRigistrationSuccessCallback` or
        // `UserRigistrationFailedCallback`.
        Singleton<PluginMgr>.Instance.CKUsernameRegister(_LabelAccount.text,_LabelPassword.text);
    }

    /// <summary>
    /// 登陆.
    /// </summary>
    void GameLogin()
    {
        // Empty strings stand in for any missing label, so a screen without labels still saves and
        // connects with blank credentials.
        string username = string.Empty;
        string password = string.Empty;
        int savaAccountFlag = 0;
        int savePasswordFlag = 0;

        if (_LabelAccount != null)
        {
            username = _LabelAccount.text;
        }

        if (_LabelPassword != null)
        {
            password = _LabelPassword.text;
        }

        if (SelSpriteAccountVis_bw)
        {
            savaAccountFlag = 1;
        }

        if (SelSpritePasswordVis_bw)
        {
            savePasswordFlag = 1;
        }

        // The 0/1 flags mirror the checkmarks. For example, account ticked and password unticked
        // pass 1 and 0.
        Singleton<CreatePassport>.Instance.OnCreateResp(username, password, 0, savaAccountFlag, savePasswordFlag);

        // These must be stored before connecting, because `ConnectCallBack_bw` reads them for
        // platform 0.
        Singleton<GameClientConfig_bw>.Instance.UserName = username;
        Singleton<GameClientConfig_bw>.Instance.PassWord = password;

        // Platforms 7, 8 and 10–13 always save the account, whatever the checkmark shows.
        if (_platform == 7 || _platform == 8 || _platform == 10 || _platform == 11 || _platform == 12 || _platform == 13)
        {
            Singleton<GameClientConfig_bw>.Instance.SaveAccount = 1;
        }
        else
        {
            Singleton<GameClientConfig_bw>.Instance.SaveAccount = savaAccountFlag;
        }

        Singleton<GameClientConfig_bw>.Instance.SavePassword = savePasswordFlag;

        // Without a login server address, the method stops here. The credentials and flags are
        // already saved at this point, but no connection is made.
        if (!Game.GainLoginServerIP)
        {
            return;
        }

        // While reconnecting, the method connects straight to the logic server with no callback.
        // In that case no login message is sent and the countdown is not armed.
        if (Singleton<Game>.Instance.CurStatus == GameClientStatus_bw.GC_Reconecttion)
        {
            Game.ClientNetWork.SocketClose();

            Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LogicServerIP, GameIpConfig_bw.LogicServerPort, null);
        }
        //登陆服务器
        else if (Game.LoginGameStatus != 2 && !string.IsNullOrEmpty(GameIpConfig_bw.LoginServerIp))
        {
            // The current socket is closed before a new one is opened to the login server.
            // `ConnectCallBack_bw` sends the login once the connection is made.
            Game.ClientNetWork.SocketClose();

            Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LoginServerIp, GameIpConfig_bw.LoginServerPort, ConnectCallBack_bw);

            // Arms the timeout countdown in `Update`: 3 tries × 5 seconds gives a prompt after 15
            // seconds without a connect callback.
            _TryNum = _MaxTryNum;
            _WaitTime = _MaxWaitTime;
        }
    }

    //-------------------------------------按键事件响应------------------------------------------

    /// <summary>
    /// 点击立即登陆
    /// </summary>
    void OnClickEnter_bw()
    {
        // Each platform starts its own login. Platform 0 goes straight to the server. SDK
        // platforms reset `ucLoginResFlag` and wait for their success callback to call
        // `GameLogin`.
        if (_platform == 0)
        {
            LittleLoading.Open(10f);
            GameLogin();
        }
        else if (_platform == 1)//UC平台
        {
            ucLoginResFlag = false;
            LittleLoading.Open(10f);
            Singleton<PluginMgr>.Instance.UCSDKLogin();
        }
        else if (_platform == 2)//360平台
        {
            ucLoginResFlag = false;
            LittleLoading.Open(10f);
            Singleton<PluginMgr>.Instance.QiHoo360SDKLogin();
        }
        else if (_platform == 3)//多酷平台
        {
            ucLoginResFlag = false;
            LittleLoading.Open(10f);
            Singleton<PluginMgr>.Instance.DuoKuSDKLogin();
        }
        else if (_platform == 4)//大家平台
        {
            ucLoginResFlag = false;
            LittleLoading.Open(10f);
            Singleton<PluginMgr>.Instance.DJSDKLogin();
        }
        else if (_platform == 5)//gfan
        {
            ucLoginResFlag = false;
            LittleLoading.Open(10f);
            Singleton<PluginMgr>.Instance.GfanSDKLogin();
        }
        else if (_platform == 6)//豌豆荚平台
        {
            ucLoginResFlag = false;
            LittleLoading.Open(10f);
            Singleton<PluginMgr>.Instance.WDJSDKLogin();
        }
        else if (_platform == 7 ||
             _platform == 8 ||
             _platform == 10 ||
             _platform == 11 ||
             _platform == 12 ||
             _platform == 13)
        {
            // Platforms 7, 8 and 10–13 answer through `AutoLoginCallback`, which passes the JSON
            // to `CKLoginCommonCallback`.
            LittleLoading.Open(10f);
            Singleton<PluginMgr>.Instance.CKAutoLogin();

        }

    }

    void Start()
    {
        // Starts the SDK login as soon as the screen first runs, without opening the loading
        // indicator or resetting `ucLoginResFlag`. Platform 0 does nothing here and waits for a
        // click.
        if (_platform == 1)//UC平台
        {
            Singleton<PluginMgr>.Instance.UCSDKLogin();
        }
        else if (_platform == 2)//360平台
        {
            Singleton<PluginMgr>.Instance.QiHoo360SDKLogin();
        }
        else if (_platform == 3)//多酷平台
        {
            Singleton<PluginMgr>.Instance.DuoKuSDKLogin();
        }
        else if (_platform == 4)//大家平台
        {
            Singleton<PluginMgr>.Instance.DJSDKLogin();
        }
        else if (_platform == 5)//gfan
        {
            Singleton<PluginMgr>.Instance.GfanSDKLogin();
        }
        else if (_platform == 6)//豌豆荚平台
        {
            Singleton<PluginMgr>.Instance.WDJSDKLogin();
        }
        else if (_platform == 7 ||
             _platform == 8 ||
             _platform == 10 ||
             _platform == 11 ||
             _platform == 12 ||
             _platform == 13)
        {
            // When the plugin flags an account change, the phone panel is shown and the platform
            // button and both side buttons are hidden. Otherwise an auto login starts at once.
            // `platformObj`, `LeftBtn` and `RightBtn` must be assigned on this path.
            if (Singleton<PluginMgr>.Instance.isCKChangeAccout)
            {
                if (phBingMgr != null)
                {
                    phBingMgr.gameObject.SetActive(true);
                }
                platformObj.SetActive(false);
                LeftBtn.SetActive(false);
                RightBtn.SetActive(false);
            }
            else
            {
                OnClickEnter_bw();
            }
        }
    }


    /// <summary>
    /// 请求进入游戏
    /// </summary>
    void TransmitEnterGame_bwMsg_bw()
    {
        // An unconnected socket is closed first. After that, the method only checks that both
        // fields are filled, and shows the same prompt text for either empty field.
        if (!Game.ClientNetWork.IsConnected())
        {
            Game.ClientNetWork.SocketClose();
        }

        string username = string.Empty;
        string password = string.Empty;

        if (_LabelAccount != null)
        {
            username = _LabelAccount.text;
        }

        if (_LabelPassword != null)
        {
            password = _LabelPassword.text;
        }

        if (string.IsNullOrEmpty(username))
        {
            Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_48), 2);
            return;
        }

        if (string.IsNullOrEmpty(password))
        {
            Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_48), 2);
            return;
        }
    }

    /// <summary>
    /// 服务器列表请求成功后
    /// </summary>
    void OnGetServerList()
    {
        // Handler for `GetGateListEvt`, subscribed in `OnEnable`. `LoginGameStatus` becomes 3 only
        // when a next panel exists to switch to.
        LittleLoading.Close();
        if (_NextPanel != null)
        {
            _NextPanel.OnClickNext_bw();

            Game.LoginGameStatus = 3;
        }
    }

    #region 通用平台
    /// <summary>
    /// Stores the session id and then logs in. Unlike the SDK success callbacks, it leaves
    /// `ucLoginResFlag` unchanged.
    /// </summary>
    void CommonLoginSuccessCallback(string sid)
    {
        _sid = sid;
        LittleLoading.Open(10f);
        GameLogin();
    }

    void CommonLoginFailCallback(string msg)
    {
        MessageBox mbx = new MessageBox();
        GameObject messageBoxParentObj = null;
        if(GameObject.Find("Main") != null)
        {
            messageBoxParentObj = GameObject.Find("Main");
            mbx.ShowSingleBtn(msg, messageBoxParentObj, delegate
            {

                });
        }
    }
    #endregion

    //-------------------------------------UserCenter SDK 事件响应------------------------------------------

    #region UC平台
    /// <summary>
    /// 调用CK用户中心登陆UI 的 回调
    /// </summary>
    /// <param name="msg"></param>
    void UCLoginBackCallback(string msg)
    {
        // Closes the loading indicator only if no success callback has set the flag first.
        if (!ucLoginResFlag)
        {
            LittleLoading.Close();
        }
    }

    /// <summary>
    /// 用户中心登陆失败
    /// </summary>
    /// <param name="msg"></param>
    void UCLoginFailCallback(string msg)
    {

        MessageBox mbx = new MessageBox();
        GameObject messageBoxParentObj = null;
        if(GameObject.Find("Main") != null)
        {
            messageBoxParentObj = GameObject.Find("Main");
            mbx.ShowSingleBtn(msg, messageBoxParentObj, delegate
            {

                });
        }
    }


    void CallBackGameExit(string msg)
    {
        Debug.Log("-------------GameExit----------------" + msg + "1");

        Application.Quit();
    }

    //用户中心登陆成功必须调用这个，这是早期的操作！
    void UCLoginSuccessCallback(string sid)
    {
        _sid = sid;
        LittleLoading.Open(10f);
        // Setting the flag keeps a later back callback from closing the loading indicator that was
        // just opened.
        ucLoginResFlag = true;
        GameLogin();
    }
    #endregion

    #region 360平台
    //调用登录界面的回调   
    void QiHoo360LoginCallback(string msg)
    {
        if (!ucLoginResFlag)
        {
            LittleLoading.Close();
        }
    }

    //调用360登录界面失败的回调
    void QiHoo360LoginFailCallback(string msg)
    {
        MessageBox mbx = new MessageBox();
        GameObject messageBoxParentObj = null;
	    if(GameObject.Find("Main") != null)
	    {
	        messageBoxParentObj = GameObject.Find("Main");
    		mbx.ShowSingleBtn(msg,messageBoxParentObj,delegate{

                                                            });
	    }
    }

    //调用360登录界面成功的回调 
    void QiHoo360LoginSuccessCallback(string sid)
    {
        // A null, empty or `"0"` sid is ignored, and the loading state is left as it is.
        if (!string.IsNullOrEmpty(sid))
        {
            if (sid == "0")
            {
                return;
            }
            _sid = sid;
            LittleLoading.Open(10f);
            ucLoginResFlag = true;
            GameLogin();

        }
    }
    #endregion

    #region 多酷平台
    //调用多酷登录界面成功的回调 
    void DuoKuLoginSuccessCallback(string msg)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            // Expects `"nickname:uid:sid"` and reads parts 0 to 2 directly. For example, `"a:7:x"`
            // gives nickname `a`, uid `7` and sid `x`.
            string[] personInfo = msg.Split(':');
            _nickName = personInfo[0];
            _uid = personInfo[1];
            _sid = personInfo[2];
            LittleLoading.Open(10f);
            ucLoginResFlag = true;
            GameLogin();

        }
    }
    #endregion


    #region DJ平台
    //调用dj登录界面成功的回调 
    void DJLoginSuccessCallback(string msg)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            // Expects `"uid:sid"`. Parts 0 and 1 are read directly, and `_nickName` is left
            // unchanged.
            string[] personInfo = msg.Split(':');
            _uid = personInfo[0];
            _sid = personInfo[1];
            LittleLoading.Open(10f);
            ucLoginResFlag = true;
            GameLogin();

        }
    }
    #endregion

    #region  Gfan平台
    //调用Gfan登录界面成功的回调 
    void GfanLoginSuccessCallback(string token)
    {
        // The token is used as the session id. An empty token is ignored.
        if (!string.IsNullOrEmpty(token))
        {
            _sid = token;
            LittleLoading.Open(10f);
            ucLoginResFlag = true;
            GameLogin();

        }
    }

    //GFan登录失败的回调     
    void GfanLoginFailCallback(string msg)
    {
        MessageBox mbx = new MessageBox();
        GameObject messageBoxParentObj = null;
        if(GameObject.Find("Main") != null)
        {
             messageBoxParentObj = GameObject.Find("Main");
             mbx.ShowSingleBtn(msg,messageBoxParentObj,delegate{
    
                                                                });
        }
    }
    #endregion


    #region 豌豆荚平台
    void WDJLoginSuccessCallback(string msg)
    {
        

        // Expects `"sid#uid"`. For example, `"abc#42"` gives sid `abc` and uid `42`. This callback
        // does not set `ucLoginResFlag`.
        string[] wdjmessageArr = msg.Split('#');

        _sid = wdjmessageArr[0];
        _uid = wdjmessageArr[1];

        LittleLoading.Open(10f);
        GameLogin();
    }

    void WDJLoginFailCallback(string msg)
    {
        MessageBox mbx = new MessageBox();
        GameObject messageBoxParentObj = null;
        if(GameObject.Find("Main")!=null)
        {
            messageBoxParentObj = GameObject.Find("Main");
            mbx.ShowSingleBtn(msg,messageBoxParentObj,delegate{

                                                            });
        }
        
    }
    #endregion
    
    #region  用户名注册
    void UserRigistrationFailedCallback(string msg)
    {
        Debug.Log("用户名注册：Fail"+msg);

        // Registration failures share the error-code handling used by login failures.
        CKLoginFailProcess(msg);
    }
    void UserRigistrationSuccessCallback(string msg)
    {
        Debug.Log("用户名注册：Success"+msg);
        LittleLoading.Close();

        CKLoginCommonCallback(msg);
    }
    #endregion
    #region 用户名登陆

     void UserloginFailedCallback(string msg)
    {
        Debug.Log("用户名登陆：Fail"+msg);

        CKLoginFailProcess(msg);
    }

     void UserloginSuccessCallback(string msg)
    {
        Debug.Log("用户名登陆：Success"+msg);
        LittleLoading.Close();

        CKLoginCommonCallback(msg);
    }

     void CKLoginCommonCallback(string msg)
     {
         // Every pair of adjacent double quotes is removed before the text is parsed as JSON.
         msg = msg .Replace("\"\"", string.Empty);

         byte[] msgbytes = System.Text.Encoding.UTF8.GetBytes(msg);
         msg = System.Text.Encoding.UTF8.GetString(msgbytes);

         JSONObject obj = JSONConvert.DeserializeObject(msg);
         // `"state"` must be present and numeric. It picks one of three outcomes.
         int state = System.Convert.ToInt32(obj["state"].ToString());


         // State 0 only shows a prompt text, and nothing else changes.
         if(state == 0)//显示绑定手机号界面
         {

             MessageBox mbx = new MessageBox();
             GameObject messageBoxParentObj = null;
             if(GameObject.Find("Main") != null)
             {
                 messageBoxParentObj = GameObject.Find("Main");
                 mbx.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9451), messageBoxParentObj, delegate
                                                                   {  
                                                               });
             }
             
         }
         else if (state == 1)//手动切换
         {
             if (phBingMgr != null)
             {
                 phBingMgr.gameObject.SetActive(true);
             }
             platformObj.SetActive(false);
             LeftBtn.SetActive(false);
             RightBtn.SetActive(false);
         }
         else//直接登录游戏
         {
             
             // Any state other than 0 or 1 logs straight in. `"coco"` becomes the uid, including
             // the global `Game._uId`, and `"tkn"` becomes the session id sent by
             // `ConnectCallBack_bw`.
             string uid = obj["coco"].ToString();
             string tkn = obj["tkn"].ToString();
             _sid = tkn;
             _uid = uid;
             Game._uId = _uid;
    
             LittleLoading.Open(10f);

             if (phBingMgr != null)
             {
                 phBingMgr.gameObject.SetActive(false);
             }

             GameLogin();

         }

     }
    #endregion

    #region 自动登陆接口
    void AutoLoginCallback(string msg)
    {
        Debug.Log("自动登陆接口：Success" + msg);
        LittleLoading.Close();

        CKLoginCommonCallback(msg);

    }
    #endregion

    #region 手机号验证码登陆
    void loginphonenumberSuccessCallback(string msg)
    {
        Debug.Log("手机号验证码登陆&切换账号：Success" + msg);
        LittleLoading.Close();

        phBingMgr.gameObject.SetActive(false);

        CKLoginCommonCallback(msg);
    }

    void loginphonenumberFailedCallback(string msg)
    {
        Debug.Log("手机号验证码登陆&切换账号：Fail" + msg);

        CKLoginFailProcess(msg);
    }

    #endregion

    void CKLoginFailProcess(string msg)
    {
        // Unwraps a JSON object that arrived quoted as a string. For example, `"data":"{...}"`
        // becomes `"data":{...}`, so `obj["data"]` parses as an object.
        msg = msg.Replace("\"\"", string.Empty);
        msg = msg.Replace("\"{", "{");
        msg = msg.Replace("}\"", "}");

        // The loading indicator closes before parsing, so it is already closed even if no message
        // box follows.
        LittleLoading.Close();

        byte[] msgbytes = System.Text.Encoding.UTF8.GetBytes(msg);
        msg = System.Text.Encoding.UTF8.GetString(msgbytes);

        JSONObject obj = JSONConvert.DeserializeObject(msg);
        // The error code sits at `data.data.res`. Both levels must be objects, and `res` must be
        // numeric.
        if (obj.ContainsKey("data"))
        {
            JSONObject dataObj = obj["data"] as JSONObject;
            JSONObject objs = dataObj["data"] as JSONObject;
            int errorCode = System.Convert.ToInt32(objs["res"].ToString());

            MessageBox mbx = new MessageBox();
            GameObject messageBoxParentObj = null;
            if(GameObject.Find("Main") != null)
            {
                 messageBoxParentObj = GameObject.Find("Main");

                   // Codes 108, 213, 214 and 109 use localized texts, and the switch below handles
                   // a different set of codes. So at most one box appears. Codes in neither set
                   // show nothing.
                   if (errorCode == 108)
                    {
                        mbx.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9452), messageBoxParentObj, delegate
                        {
                            
                        });
                    }
                    else if (errorCode == 213)
                    {
                        mbx.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9453), messageBoxParentObj, delegate
                        {
                            
                        });
                    }
                    else if (errorCode == 214)
                    {
        
                        mbx.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9454), messageBoxParentObj, delegate
                        {
                           
                        });
                    }
                    else if (errorCode == 109)
                    {
                        mbx.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9455), messageBoxParentObj, delegate
                        {
                            
                        });
                    }

                    // These codes show fixed strings instead of localized text.
                    switch (errorCode)
                    {
                        case 101:
                            mbx.ShowSingleBtn("用户名已经使用过", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 102:
                            mbx.ShowSingleBtn("手机号已经使用过", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 103:
                            mbx.ShowSingleBtn("email已经使用过", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 107:
                            mbx.ShowSingleBtn("注册失败", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 111:
                            mbx.ShowSingleBtn("CKID错误(ckid小于12个字符)", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 112:
                            mbx.ShowSingleBtn("CKID已经使用过", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 114:
                            mbx.ShowSingleBtn("用户名错误", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 115:
                            mbx.ShowSingleBtn("参数错误", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 117:
                            mbx.ShowSingleBtn("无效的用户名", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        case 216:
                            mbx.ShowSingleBtn("手机号错误", messageBoxParentObj, delegate
                                                                {  
                                                            });
                            break;
                        
                    }
            }
           
    
    
           
        }
        else
        {
            Debug.Log("loginphonenumberFailedCallback msg is null ...");
        }
    }

    //连接超时后重试,次数用完后提示重新登陆
    void Update()
    {
        // Runs only while a connect is pending, meaning both counters are above zero.
        if (_TryNum > 0 && _WaitTime > 0f)
        {
            _WaitTime -= Time.deltaTime;
            if (_WaitTime <= 0f)
            {
                // Each time a 5-second window expires, one try is used up. When the third window
                // ends, the prompt is shown. The timer is refilled, but because `_TryNum` is now 0
                // the countdown stops.
                _TryNum--;
                _WaitTime = _MaxWaitTime;
                if (_TryNum == 0)
                {
                    MessageBox mbx = new MessageBox();
                    GameObject messageBoxParentObj = null;
                    if (GameObject.Find("Main") != null)
                    {
                        messageBoxParentObj = GameObject.Find("Main");
                        // Confirming the prompt restarts the login for the current platform.
                        mbx.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_34), messageBoxParentObj, delegate
                        {
                            OnClickEnter_bw();
                        });
                    }
                }
            }
        }
    }

    void OnDisable()
    {
        // Paired with the `+=` in `OnEnable`, so each enable adds exactly one handler and each
        // disable removes it.
        Singleton<Game>.Instance.GetGateListEvt -= OnGetServerList;
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.GetGateListEvt += OnGetServerList;

        // Reads the platform only on the first enable. Later enables reuse the cached value.
        if (_platform == -1)
        {
            _platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
        }

        if (_platform == 0)
        {
            LoginDefaultInit();
        }
        else
        {
            // Non-default platforms hide the username/password widgets and move and scale
            // `platformObj` to fixed values.
            if (allDefaultObjs != null && allDefaultObjs.Length > 0)
            {
                foreach (GameObject defaultObj in allDefaultObjs)
                {
                    defaultObj.SetActiveRecursively(false);
                }
            }

            if (platformObj != null)
            {
                platformObj.transform.localPosition = new Vector3(-2.7f, 10.7f, 0f);
                platformObj.transform.localScale = new Vector3(700f, 300f, 0f);
            }
        }

        // The phone panel starts hidden on every enable. `Start` or `CKLoginCommonCallback` shows
        // it when needed.
        if (phBingMgr != null)
        {
            phBingMgr.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 默认登陆界面初始化,读取记住的账号和密码
    /// </summary>
    void LoginDefaultInit()
    {
        // Restores the checkmarks from the saved 0/1 flags, and refills each field only if its box
        // is ticked and a non-empty value is stored.
        bool saveAccount = Singleton<GameClientConfig_bw>.Instance.SaveAccount == 1;
        bool savePassword = Singleton<GameClientConfig_bw>.Instance.SavePassword == 1;

        SelSpriteAccountVis_bw = saveAccount;
        SelSpritePasswordVis_bw = savePassword;

        if (saveAccount && _LabelAccount != null && !string.IsNullOrEmpty(Singleton<GameClientConfig_bw>.Instance.UserName))
        {
            _LabelAccount.text = Singleton<GameClientConfig_bw>.Instance.UserName;
        }

        if (savePassword && _LabelPassword != null && !string.IsNullOrEmpty(Singleton<GameClientConfig_bw>.Instance.PassWord))
        {
            _LabelPassword.text = Singleton<GameClientConfig_bw>.Instance.PassWord;
        }
    }
}
