/// <summary>
/// 角色信息的显示格式
/// </summary>
public class CityRoleInfo_bw
{
    // 体力 "当前/上限"; 宠物加体力上限时改写
    public static string STAMINA_FOTMAT = "{0:d}/" + GamePlayerConfig_bw.RoleMaxStrength;
}
