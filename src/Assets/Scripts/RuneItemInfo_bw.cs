/// <summary>
/// 神纹背包中的神纹格子 (传承选择条)
/// </summary>
public class RuneItemInfo_bw : ItemInfoEx_bw
{
    /// <summary>
    /// 设置格子显示的神纹, null 时清空
    /// </summary>
    public void SetItem_bw(ClientItem item)
    {
        SetItemInfo_bw(item);
    }
}
