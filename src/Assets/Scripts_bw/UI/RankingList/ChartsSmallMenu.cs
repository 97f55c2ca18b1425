/*
 * Stores the name and id of the player picked in the ranking list; the id stays -1 until SetPlayer
 * is called.
 */
using UnityEngine;

/// <summary>
/// 排行榜中点选一行后弹出的小菜单: 记下所选玩家
/// </summary>
public class ChartsSmallMenu : MonoBehaviour
{
    public GameObject _objMainUI;

    private string _PlayerName = string.Empty;
    private long _PlayerId = -1;

    /// <summary>
    /// 设置所选玩家
    /// </summary>
    public void SetPlayer(string name, long id)
    {
        _PlayerName = name;
        _PlayerId = id;
    }
}
