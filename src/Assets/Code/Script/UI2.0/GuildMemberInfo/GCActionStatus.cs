/// <summary>
/// 主城角色的动作状态 (ActionMgr_bw.CurrentActionStatus 的值)
/// </summary>
public enum GCActionStatus
{
    /// <summary>
    /// Values are compared with action status numbers as they stand, so the gaps must stay.
    /// </summary>
    GC_ACTION_MOVING = 2,   //行走
    GC_ACTION_ATTACK = 4,   //攻击
}
