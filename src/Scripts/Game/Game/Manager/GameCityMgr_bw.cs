using UnityEngine;

/// <summary>
/// 主城场景管理器
/// </summary>
public class GameCityMgr_bw : MonoBehaviour
{
    private static GameCityMgr_bw _Instance_Field;

    public delegate void OnCollisionNPC();

    /// <summary>
    /// 主角走到了NPC身边
    /// </summary>
    public event OnCollisionNPC CollisionNPC;

    /// <summary>
    /// 主城中自己的角色
    /// </summary>
    public MoveMgr_bw MainPlayer;

    private bool _Inited_Field = false;

    // 主城界面 (隐藏后 GameObject.Find 找不到, 所以记下)
    private GameObject _CityUI_Field;

    /// <summary>
    /// 当前主城的管理器 (不在主城时为 null)
    /// </summary>
    public static GameCityMgr_bw Instance
    {
        get
        {
            return _Instance_Field;
        }
    }

    /// <summary>
    /// 主城是否已初始化完毕
    /// </summary>
    public bool Inited
    {
        get
        {
            return _Inited_Field;
        }
    }

    /// <summary>
    /// 主城中的界面都关闭了: 恢复主城界面
    /// </summary>
    public void CloseGameCityUI_bw()
    {
        SetCityUIActive_bw(true);
    }

    /// <summary>
    /// 主城中打开了界面: 隐藏主城界面
    /// </summary>
    public void OpenGameCityUI_bw()
    {
        SetCityUIActive_bw(false);
    }

    private void SetCityUIActive_bw(bool active)
    {
        if (_CityUI_Field == null)
        {
            _CityUI_Field = GameObject.Find("MainUIPanel");
        }
        if (_CityUI_Field != null)
        {
            _CityUI_Field.SetActive(active);
        }
    }

    void Awake()
    {
        _Instance_Field = this;
    }

    void Start()
    {
        _Inited_Field = true;
        // 进入主城: 通知, 显示离线经验
        Game.MonitorEnterGameHall_bw();
        Singleton<Game>.Instance.EnterGameHallProcess_bw();
    }

    void OnDestroy()
    {
        if (_Instance_Field == this)
        {
            _Instance_Field = null;
        }
        // 离开主城
        Game.MonitorLeaveHall_bw();
    }
}
