/// <summary>
/// 装备栏位 (GameEquip 表的 PartType)
/// </summary>
public class ExlField_GameEquipSlot
{
    public const int WEAPON = 0;
    public const int BODY = 1;
    public const int FASHION = 2;
}
