/// <summary>
/// 物品品质颜色
/// </summary>
public class ItemColorMgr
{
    /// <summary>
    /// 品质 (Item 表 ItemLv 列: 1 灰, 2 白, 3 绿, 4 蓝, 5 紫, 6 橙, 7 红)
    /// </summary>
    public enum ColorType_bw
    {
        /// <summary>
        /// Only blue is listed. Its value matches ItemLv 4.
        /// </summary>
        CT_BLUE = 4,
    }
}
