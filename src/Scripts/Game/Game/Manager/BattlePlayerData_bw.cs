/// <summary>
/// 玩家角色的战斗数据 (Game.RoleBattleData)
/// </summary>
public class BattlePlayerData_bw
{
    private socket_struct.StructFightAttribute _Battle_Field;

    /// <summary>
    /// 战斗属性 (服务器回复的角色战斗属性)
    /// </summary>
    public socket_struct.StructFightAttribute Battle
    {
        get { return _Battle_Field; }
        set { _Battle_Field = value; }
    }
}
