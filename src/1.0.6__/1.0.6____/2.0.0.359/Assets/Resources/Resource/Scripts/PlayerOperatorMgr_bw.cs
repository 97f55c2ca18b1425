using UnityEngine;

/// <summary>
/// 玩家操作控制(摇杆与按键)
/// </summary>
public class PlayerOperatorMgr_bw : MonoBehaviour
{
    /// <summary>
    /// 是否由玩家控制角色
    /// </summary>
    public bool Role;
    /// <summary>
    /// 是否接受操作
    /// </summary>
    public bool OperateEnable_bw;

    /// <summary>
    /// 退出战斗时清理
    /// </summary>
    public void DestoryAll_bw()
    {
        Role = false;
        OperateEnable_bw = false;
    }
}
