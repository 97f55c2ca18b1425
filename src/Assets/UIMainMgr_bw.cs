/*
 * Hosts the main screen's responses to game-wide events. Start subscribes six handlers to events
 * on the Game singleton, and OnDestroy removes the same six, so the singleton keeps no reference
 * to a destroyed component. The tip, scrolling-notice, disconnect and tooltip handlers share one
 * pattern. On first use each loads a prefab from the bundle manager, parents it with NGUITools and
 * caches it in a field; later calls reactivate and refill the cached instance. Public button
 * handlers look up UICommonCtrl under "UI Root (2D)" and ask it to open a panel prefab.
 */
using UnityEngine;

public class UIMainMgr_bw : MonoBehaviour
{
    public const string _StrTipBoxAffiche = "PrefabN/UI/Tips/TipBoxAffiche";
    public const string _StrDisconnect = "PrefabN/UI/Tips/OnDisconnectUI";
    public const string _StrToolTipsUI = "PrefabN/UI/Tips/InfoTipsPanel_bw";
    public const string _StrTipBox = "PrefabN/UI/Tips/TipBox";
    /// <summary>
    /// Each public handler reassigns this from a scene lookup; it is never set once in Start.
    /// </summary>
    private UICommonCtrl _commCtrl;
    public GameObject _TipBoxAfficheParent;
    public GameObject _DisconnectParent;
    public GameObject _TipBoxParent;
    public Camera _MainCamera;
    public UICamera _UICamera;
    public GameObject _UIRoot;
    /// <summary>
    /// Instances are built on first use and kept here. In Unity a destroyed object compares equal
    /// to null, so the next event after a destroy rebuilds it.
    /// </summary>
    private TipsMgr_bw _TipBox;
    private TipsMgr_bw _TipBoxAffiche;
    private GameObject _Disconnect;
    private GameObject _ToolTip;
    private bool _CheckVer = true;

    /// <summary>
    /// 商城购买成功后，系统提示，点击申请游戏道具
    /// </summary>
    /// <param name="msg"></param>
    private void PaySuccessCallback(string msg)
    {
        MessageBox msgBox = new MessageBox();

        // If no object named MainUIPanel exists, the message is dropped without any notice. All
        // three payment callbacks behave this way.
        GameObject parent = GameObject.Find("MainUIPanel");

        if (parent != null)
        {
            msgBox.Show(msg, parent, null);
        }
    }

    /// <summary>
    /// 商城购买失败或取消后，系统提示
    /// </summary>
    /// <param name="msg"></param>
    private void PayFailCallback(string msg)
    {
        MessageBox msgBox = new MessageBox();

        GameObject parent = GameObject.Find("MainUIPanel");

        if (parent != null)
        {
            msgBox.Show(msg, parent, null);
        }
    }

    /// <summary>
    /// 360商城购买失败或取消后，系统提示
    /// </summary>
    /// <param name="msg"></param>
    private void QiHoo360PayFailCallback(string msg)
    {
        MessageBox msgBox = new MessageBox();

        GameObject parent = GameObject.Find("MainUIPanel");

        if (parent != null)
        {
            msgBox.Show(msg, parent, null);
        }
    }

    /// <summary>
    /// 版本检测bw
    /// </summary>
    public void OnCheckVersion_bw()
    {
        // Find returns null when the root is absent, and the next line would then throw, so this
        // handler needs the 2D UI root in the scene.
        GameObject _mainUIRoot = GameObject.Find("UI Root (2D)");
        _commCtrl = _mainUIRoot.GetComponentInChildren<UICommonCtrl>();
        // The key includes the user ID, so each account on a device keeps its own last-seen
        // bulletin version.
        string str = Singleton<Game>.Instance._UserID + "CheckVersion";
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first login with any nonzero
        // version takes this branch. The version is stored before the bulletin opens, so this path
        // runs once per version.
        if (Game.GbullMgr.CheckVersions.version != PlayerPrefs.GetInt(str))//判断本地存储的是否一致
        {
            PlayerPrefs.SetInt(str, Game.GbullMgr.CheckVersions.version);

            if (!Game.GbullMgr.Version)
            {

                string _prefabPath = "PrefabN/UI/GameBulletin/GameBulletin";
                _commCtrl.OpenNewPanelPrefab_bw(_prefabPath);
                string str2 = Game.GbullMgr.CheckVersions.text2;
                // Hands text2 to the bulletin panel so it can decide whether to show notice text.
                // Nothing happens if the panel clone is not found.
                GameGuangBo(str2);
            }
        }
        else//第二次登陆时
        {
            // CkVersion is set to true below. On repeat logins with the same version, the bulletin
            // opens with the activity tab preselected only while this flag is still false.
            if (!Game.GbullMgr.CkVersion)
            {

                string _prefabPath = "PrefabN/UI/GameBulletin/GameBulletin";
                _commCtrl.OpenNewPanelPrefab_bw(_prefabPath);

                GameObject go = GameObject.Find("GameBulletin(Clone)");
                if (go != null)
                {
                    string btnSelect = "GBActivityBtn";
                    _commCtrl.SelectTabBtnInCurPanel(btnSelect);
                }
                Game.GbullMgr.CkVersion = true;
            }

        }
        // Runs on both paths, after any bulletin has been opened.
        Game.NoBoardDisplay();
    }

    /// <summary>
    /// 游戏公告在没有公告状态下不显示bw
    /// </summary>
    private void GameGuangBo(string str)
    {
        GameObject go = GameObject.Find("GameBulletin(Clone)");
        if (go != null)
        {
            // DontRequireReceiver avoids an error when no script on the panel handles GameGuangBo.
            go.SendMessage("GameGuangBo", str, SendMessageOptions.DontRequireReceiver);
        }
    }

    //点击折扣按钮
    public void OnShowPromotionItemList()
    {
        GameObject _mainUIRoot = GameObject.Find("UI Root (2D)");
        _commCtrl = _mainUIRoot.GetComponentInChildren<UICommonCtrl>();
        string _prefabPath = "PrefabN/UI/Promotion/Promotion";
        _commCtrl.OpenNewPanelPrefab_bw(_prefabPath);
    }

    //显示福布斯榜		 bw
    public void OnShowBillBoardUI()
    {
        GameObject _mainUIRoot = GameObject.Find("UI Root (2D)");
        _commCtrl = _mainUIRoot.GetComponentInChildren<UICommonCtrl>();
        string _prefabPath = "PrefabN/UI/GameCity/Billboard";
        _commCtrl.OpenNewPanelPrefab_bw(_prefabPath);
    }

    /// <summary>
    /// 登陆奖励公告bw
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="content"></param>
    /// <param name="postion"></param>
    /// <param name="offset"></param>
    private void LoginAwardTipsDelegate(GameObject parent, string content, Vector3 postion, float offset)
    {
        // The first call loads the tooltip prefab and parents it under the caller's parent object;
        // later calls reuse _ToolTip.
        if (_ToolTip == null)
        {
            GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(_StrToolTipsUI, "", true, typeof(Object)) as GameObject;
            _ToolTip = NGUITools.AddChild(parent, go);

        }

        if (_ToolTip != null)
        {
            _ToolTip.SetActiveRecursively(true);
            // _ToolTip is replaced by whatever AddInstanceChild returns, so the setup below and
            // later calls work on that object.
            _ToolTip = NGUITools.AddInstanceChild(parent, _ToolTip);
            ToolTipsMgr_bw ttMag = _ToolTip.GetComponent<ToolTipsMgr_bw>();
            ttMag.InitData_bw();
            ttMag.OnInitLoginAwardTips_bw(content, postion, offset);
            OnlyDestroyWhenTouchSelf_bw only = _ToolTip.GetComponent<OnlyDestroyWhenTouchSelf_bw>();
            // Gives the self-destroy helper this manager's transform. Once the tooltip has been
            // destroyed, the null check above makes the next event load the prefab again.
            only.InitData_bw(transform);
        }

    }

    /// <summary>
    /// 断线Bw
    /// </summary>
    private void OnDisconnect_bw()
    {
        if (_Disconnect == null)
        {
            GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(_StrDisconnect, "", true, typeof(Object)) as GameObject;
            // With no parent assigned nothing is created, and the check below then leaves the
            // disconnect notice unshown.
            if (_DisconnectParent != null)
            {
                _Disconnect = NGUITools.AddChild(_DisconnectParent, go);
            }
        }

        if (_Disconnect != null)
        {
            _Disconnect.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// 滚动公告Bw
    /// </summary>
    private void OnTipBoxAffiche_bw(int text_id, string text, int color)
    {
        if (_TipBoxAffiche == null)
        {
            GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(_StrTipBoxAffiche, "", true, typeof(Object)) as GameObject;
            if (_TipBoxAfficheParent != null)
            {
                GameObject go_l = NGUITools.AddChild(_TipBoxAfficheParent, go);
                _TipBoxAffiche = go_l.GetComponent<TipsMgr_bw>();
            }
        }

        if (_TipBoxAffiche != null)
        {
            // The cached notice may be hidden between events, so it is reactivated with its
            // children before new text rolls in.
            if (_TipBoxAffiche.gameObject.active == false)
            {
                _TipBoxAffiche.gameObject.SetActiveRecursively(true);
            }
            _TipBoxAffiche.RollText(text_id, text, color, true);
        }
    }

    /// <summary>
    /// 道具公告Bw
    /// </summary>
    private void ItemTipsDelegate(GameObject parent, ClientItemSeed item, Vector3 postion, float offset)
    {
        // Shares _ToolTip with LoginAwardTipsDelegate, so item tips and login-award tips reuse one
        // tooltip object.
        if (_ToolTip == null)
        {
            GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(_StrToolTipsUI, "", true, typeof(Object)) as GameObject;
            _ToolTip = NGUITools.AddChild(parent, go);

        }

        if (_ToolTip != null)
        {
            _ToolTip.SetActiveRecursively(true);
            _ToolTip = NGUITools.AddInstanceChild(parent, _ToolTip);
            ToolTipsMgr_bw ttMag = _ToolTip.GetComponent<ToolTipsMgr_bw>();
            ttMag.InitData_bw();
            ttMag.OnInitItemToolTips_bw(item, postion, offset);
            OnlyDestroyWhenTouchSelf_bw only = _ToolTip.GetComponent<OnlyDestroyWhenTouchSelf_bw>();
            only.InitData_bw(transform);
        }
    }

    /// <summary>
    /// 警告公告Bw
    /// </summary>
    private void OnTipBox_bw(int text_id, string text, int color)
    {
        if (_TipBox == null)
        {
            GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(_StrTipBox, "", true, typeof(Object)) as GameObject;
            if (_TipBoxParent != null)
            {
                // The parent is activated first, because children of an inactive parent stay
                // invisible.
                _TipBoxParent.SetActive(true);
                GameObject go_l = NGUITools.AddChild(_TipBoxParent, go);
                _TipBox = go_l.GetComponent<TipsMgr_bw>();
            }
        }

        if (_TipBox != null)
        {
            if (_TipBox.gameObject.active == false)
            {
                _TipBox.gameObject.SetActiveRecursively(true);
            }
            _TipBox.SetText(text_id, text, color);
        }
    }

    public void PetBtnOnclick()
    {
        // Runs only when the pet manager has queued both a panel path and a tab list. Both are
        // cleared afterwards, so each request is used once.
        if (Game.PetanimalMgr.PanelPrefabPath != null && Game.PetanimalMgr.modifyList != null)
        {
            GameObject _mainUIRoot = GameObject.Find("UI Root (2D)");
            // Relies on the _UIRoot field, which Start fills from the scene when the inspector
            // leaves it empty.
            UICommonCtrl _commonCtrl = _UIRoot.GetComponentInChildren<UICommonCtrl>();
            _commonCtrl.OpenNewPanelPrefab_bw(Game.PetanimalMgr.PanelPrefabPath);
            // Element 1 of modifyList names the tab button to select. With fewer than two elements
            // the panel opens on its default tab.
            if (Game.PetanimalMgr.modifyList.Length > 1)
            {
                string btnSelect = Game.PetanimalMgr.modifyList[1];
                _commonCtrl.SelectTabBtnInCurPanel(btnSelect);
            }
            Game.PetanimalMgr.PanelPrefabPath = null;
            Game.PetanimalMgr.modifyList = null;
        }
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.ItemTipsEvt -= this.ItemTipsDelegate;
        Singleton<Game>.Instance.LoginAwardTipsEvt -= LoginAwardTipsDelegate;
        Singleton<Game>.Instance.DisplayPromptCenterEvt -= OnTipBox_bw;
        Singleton<Game>.Instance.AfficheDisplayCenterEvt -= OnTipBoxAffiche_bw;
        Singleton<Game>.Instance.NetDisconnectEvt -= OnDisconnect_bw;
        Singleton<Game>.Instance.CheckVer -= OnCheckVersion_bw;
    }

    void Start()
    {
        Singleton<Game>.Instance.ItemTipsEvt += this.ItemTipsDelegate;
        Singleton<Game>.Instance.LoginAwardTipsEvt += LoginAwardTipsDelegate;
        Singleton<Game>.Instance.DisplayPromptCenterEvt += OnTipBox_bw;
        Singleton<Game>.Instance.AfficheDisplayCenterEvt += OnTipBoxAffiche_bw;
        Singleton<Game>.Instance.NetDisconnectEvt += OnDisconnect_bw;
        Singleton<Game>.Instance.CheckVer += OnCheckVersion_bw;
        // References assigned in the inspector take priority; the name lookups fill only the empty
        // fields. If Find returns null for "Camera", GetComponent would throw here.
        if (_MainCamera == null)
        {
            _MainCamera = GameObject.Find("Camera").GetComponent<Camera>();
        }
        if (_UIRoot == null)
        {
            _UIRoot = GameObject.Find("UI Root (2D)");
        }
        if (_UICamera == null)
        {
            _UICamera = GameObject.Find("Camera").GetComponent<UICamera>();
        }

    }

}
