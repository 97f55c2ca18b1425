using UnityEngine;

/// <summary>
/// 主城场景管理器
/// </summary>
public class GameCityMgr_bw : MonoBehaviour
{
    private static GameCityMgr_bw _Instance_Field;

    private bool _Inited_Field = false;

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

    void Awake()
    {
        _Instance_Field = this;
    }

    void Start()
    {
        _Inited_Field = true;
    }

    void OnDestroy()
    {
        if (_Instance_Field == this)
        {
            _Instance_Field = null;
        }
    }
}
