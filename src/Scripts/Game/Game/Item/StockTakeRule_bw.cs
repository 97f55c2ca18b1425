/// <summary>
/// 全局格子号的规则: 高 16 位为容器号 (Enum_Container_Style), 低 16 位为容器中的格子号
/// </summary>
public static class StockTakeRule_bw
{
    /// <summary>
    /// 全局格子号所在的容器号
    /// </summary>
    public static int GetContainerBySlotId_bw(int slotID)
    {
        return slotID >> 16;
    }

    /// <summary>
    /// 全局格子号在容器中的格子号
    /// </summary>
    public static int GetSlotInContainer_bw(int slotID)
    {
        return slotID & 0xFFFF;
    }
}
