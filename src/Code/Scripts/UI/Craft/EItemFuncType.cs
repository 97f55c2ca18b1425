/// <summary>
/// 物品功能类型 (Item 表 Class 列; 数值为推定)
/// </summary>
public enum EItemFuncType
{
    enum_IFT_ORNAMENT_WEAPON = 23,  //饰品武器
    enum_IFT_QUEST = 30,            //任务物品
}
