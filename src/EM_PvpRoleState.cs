/// <summary>
/// PVP房间状态 (与房间玩家的准备标记同值: 0未准备, 1已准备)
/// </summary>
public enum EM_PvpRoleState
{
    Waiting = 0,
    Raedy = 1,
}
