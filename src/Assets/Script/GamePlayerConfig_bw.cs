/// <summary>
/// 客户端常量：渠道、安装包版本等（取自客户端设置）
/// </summary>
public class GamePlayerConfig_bw : Singleton<GamePlayerConfig_bw>
{
    /// <summary>
    /// 安装包版本 a.b.c.d
    /// </summary>
    public static string ClientVersion
    {
        get { return Singleton<GameClientConfig_bw>.Instance.GetValue("ClientVersion"); }
    }

    /// <summary>
    /// 取整数设置，没有为0
    /// </summary>
    public int GetInteger(string key)
    {
        int value = 0;
        int.TryParse(Singleton<GameClientConfig_bw>.Instance.GetValue(key), out value);
        return value;
    }

    /// <summary>
    /// 角色铜钱上限
    /// </summary>
    public const long RoleMaxCoin = 999999999;

    /// <summary>
    /// 角色体力上限 (体力满时不能购买)
    /// </summary>
    public const int RoleMaxStrength = 200;

    /// <summary>
    /// 新角色的初始任务 (取自客户端设置, 没有为0)
    /// </summary>
    public static int RoleDefQuest
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance.GetInteger("RoleDefQuest"); }
    }

    /// <summary>
    /// 副本评星: 计时上限(秒)
    /// </summary>
    public const float CopyJudgeStarMaxTime = 300;

    /// <summary>
    /// 副本评星: 三星分数
    /// </summary>
    public const float JudgeGoldStarTime = 600;

    /// <summary>
    /// 副本评星: 二星分数
    /// </summary>
    public const float JudgeGoldSilverTime = 300;

    /// <summary>
    /// 装备打造: 新装备比原装备降低的强化等级 (取自客户端设置, 没有为0)
    /// </summary>
    public static int EquipMakeDownStr
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance.GetInteger("EquipMakeDownStr"); }
    }

    /// <summary>
    /// 登录时发给服务器的渠道号 (取自客户端设置, 没有为0)
    /// </summary>
    public static int ChannelType
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance.GetInteger("ChannelType"); }
    }
}
