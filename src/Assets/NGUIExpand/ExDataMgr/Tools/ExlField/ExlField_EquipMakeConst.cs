/// <summary>
/// 装备制作表的常量
/// </summary>
public class ExlField_EquipMakeConst
{
    // 每张图纸的材料个数
    public const int MAX_ITEM_COUNT = 4;
}
