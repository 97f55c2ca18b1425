/// <summary>
/// 打造时查找装备的容器号 (与 Enum_Container_Style 同一编号, 推定)
/// </summary>
public enum EBagType
{
    InventoryBag = 0,       //背包
    BackPack22 = 8,         //装备栏
    InventoryBag22 = 22,    //饰品武器容器的起始号
    InventoryBag29 = 29,    //饰品武器容器的结束号 (不含)
    OhterBag = 30,          //其他
}
