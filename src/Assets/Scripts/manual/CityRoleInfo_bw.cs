/// <summary>
/// 城镇角色信息: 体力显示格式 (当前/上限), 宠物加体力上限时改写
/// </summary>
public class CityRoleInfo_bw
{
    /// <summary>
    /// 体力文本格式, {0} 为当前体力
    /// </summary>
    public static string STAMINA_FOTMAT = "{0:d}/200";
}
