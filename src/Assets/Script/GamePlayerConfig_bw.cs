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
}
