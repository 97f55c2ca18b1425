/*
 * Persistent singleton that drives startup and the main game loop. On Start it survives scene
 * loads, publishes itself as Instance, takes the bundle and background-music managers from its own
 * GameObject and starts the background colour tween. The tween's finish callback begins bundle
 * loading. While _isLoading is set, Update copies the bundle manager's progress into the slider.
 * ScreenTweenEnd then fills the slider and calls BattleGameStart_bw, and from then on Update pumps
 * the game each frame while the network was connected.
 */
using UnityEngine;

public class Global : MonoBehaviour 
{
	public UISprite _BgSprite;
	public UISlider _JingDu;

	
	private bool _Inited = false;

	private bool _LastNetWorkState = false;

	private float _Index = 0.01f;

	public DownloadApp _downLoadApp;

	public bool _isLoading = false;

    //新的内存管理类
    private BundleDownLoadControl mBundleManager;

    //背景音乐播放管理器
    private BackSoundMgr_bw mBackMusic;

    /// <summary>
    /// Stays null until Start runs, so other objects must not read Instance before then.
    /// </summary>
    static Global mInstance = null;
        
    public static Global Instance
    {
        get 
        {
            return mInstance;
        }
    }

    /// <summary>
    /// 获取新的内存管理器
    /// </summary>
    public BundleDownLoadControl BundleManagerN
    {
        get { return mBundleManager; }
    }

    /// <summary>
    /// 获取背景声音管理器
    /// </summary>
    public BackSoundMgr_bw BackSoundMgr_bw
    {
        get { return mBackMusic; }
    }

    void Start () 
    {
        DontDestroyOnLoad(gameObject);

        mInstance = this;

        mBundleManager = GetComponent<BundleDownLoadControl>();

        mBackMusic = GetComponent<BackSoundMgr_bw>();

		ScreenTweenBegin();
	}

	void  Update ()
	{
        // Uses the connection state saved on the previous frame, so the first frame, and any frame
        // after a drop, skips the game update.
        if (_Inited && _LastNetWorkState)
        {
            Singleton<Game>.Instance.Update();
        }

        _LastNetWorkState = Game.ClientNetWork.IsConnected();

        if (_isLoading == true)
        {

		_Index = BundleManagerN.SliderVal;
		_JingDu.sliderValue = _Index; 
        
		}



	}



    public void ResetSlider()
    {
        _JingDu.sliderValue = 0;

    }

    public void SetJindu(float jindu)
    {

        _JingDu.sliderValue = jindu;
    }


	/// <summary>
	/// Setting _Inited first lets Update start pumping the game once the network is up.
	/// </summary>
	public void BattleGameStart_bw()
	{
		_Inited = true;
		
		Singleton<Game>.Instance.InitGame_bw();

		Application.LoadLevel("LoginUI");
	}
	
    public void ScreenTweenBegin()
    {
        TweenColor tc = _BgSprite.GetComponent<TweenColor>();

        // The tween calls this method on eventReceiver by name, so the string must match the
        // method name exactly.
        tc.callWhenFinished = "ScreentTweenBeginOver";

        tc.eventReceiver = this.gameObject;

        tc.enabled = true;

    }

	
	private void ScreentTweenBeginOver()
	{
	    //异步加载ab包
        mBundleManager.InitNew();

	 
	}


    /// <summary>
    /// 退出游戏
    /// </summary>
    private void CallBackGameExit(string param)
    {
        Debug.Log("-------------GameExit----------------" + param + "1");

        Application.Quit();
    }

    /// <summary>
    /// 当注销账号或者切换账号时直接退出游戏，重新加载游戏登陆账号
    /// </summary>
    private void LogoutGame(string msg)
    {
        Debug.Log("-------------LogoutGame----------------" + msg + "1");

       // Sends the logout and then reruns the full startup, which loads LoginUI again.
       GameSendMsg.TransmitLogout_bw();

        Instance.BattleGameStart_bw();

       
    }
	public void ScreenTweenEnd() 
	{
    _JingDu.sliderValue = 1 ;

    BattleGameStart_bw();

    _isLoading = false ;
	}


  void OnDestroy()
  {
    Debug.Log("=============Game exit..............");
    //插件退出
  
    Singleton<PluginMgr>.Instance.UCSDKExit();
  }

  void OnApplicationQuit()
  {
      int platformIndex = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");

      // Only platform values 3, 5 and 6 get an extra SDK logout; every platform still reaches
      // OnAppQuit.
      switch (platformIndex)
      { 
          case 3: //多酷渠道
              Singleton<PluginMgr>.Instance.DuoKuSDKLogOut();
              break;
          case 5://机锋渠道
              Singleton<PluginMgr>.Instance.GfanSDKLogout();
              break;
          case 6://豌豆夹渠道
              Singleton<PluginMgr>.Instance.WDJSDKLogout();
              break;
          default:
              break;
      }

      Singleton<PluginMgr>.Instance.OnAppQuit();
  }
}
