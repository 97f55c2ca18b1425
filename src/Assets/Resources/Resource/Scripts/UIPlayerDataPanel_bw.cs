/*
 * Keeps the list of per-actor info bars on one side of the battle screen, with lookup by session
 * Id and a hide-all call. Null entries are skipped. The lookup returns the first entry whose
 * SessionId matches, or null when none does.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗中一侧的角色信息栏
/// </summary>
public class UIPlayerDataPanel_bw : MonoBehaviour
{
    public List<UIPlayerData_bw> _playerInfoList = new List<UIPlayerData_bw>();

    /// <summary>
    /// 按会话Id找角色信息
    /// </summary>
    public UIPlayerData_bw GetPlayerInfo_bw(long sessionId)
    {
        foreach (UIPlayerData_bw data in _playerInfoList)
        {
            if (data != null && data.SessionId == sessionId)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// 隐藏全部角色信息
    /// </summary>
    public void HideAllPlayerInfoUI_bw()
    {
        foreach (UIPlayerData_bw data in _playerInfoList)
        {
            if (data != null)
            {
                data.Visible = false;
            }
        }
    }
}
