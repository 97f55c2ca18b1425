/// <summary>
/// 角色职业 (StructRoleInfo.profession)
/// </summary>
public enum PLAYERCLASS
{
    // 战士 (剑)
    WARRIOR = 0,
    // 刺客 (刀)
    ASSASSIN = 1,
    // 法师 (扇)
    MAGE = 2,
}
