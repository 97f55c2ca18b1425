using UnityEngine;

/// <summary>
/// 排行榜中点选一行后弹出的小菜单: 记下所选玩家
/// </summary>
public class ChartsSmallMenu : MonoBehaviour
{
    public GameObject _objMainUI;
    public UILabel _NameLbl;

    private string _PlayerName = string.Empty;
    private long _PlayerId = -1;

    /// <summary>
    /// 设置所选玩家
    /// </summary>
    public void SetPlayer(string name, long id)
    {
        _PlayerName = name;
        _PlayerId = id;
        if (_NameLbl != null)
        {
            _NameLbl.text = name;
        }
    }
}
