/// <summary>
/// 场景数据类型与战斗结果
/// </summary>
public class SceneMgr_bw
{
    /// <summary>
    /// Numbered from 0 so that each kind can be cast to and from a plain int.
    /// </summary>
    public enum DataType
    {
        DataType_Player = 0,
        DataType_Monster = 1,
        DataType_Goods = 2,
    }

    public enum FightReasult
    {
        Fail = 0,
        Success = 1,
    }
}
