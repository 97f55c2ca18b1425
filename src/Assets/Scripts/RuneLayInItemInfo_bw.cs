/// <summary>
/// 神纹镶嵌界面的孔格子: 按孔号显示镶嵌的神纹, 未开的孔显示锁图
/// </summary>
public class RuneLayInItemInfo_bw : ItemInfoEx_bw
{
    /// <summary>
    /// 孔号 (与 StructGlyphsHole.hole 对应)
    /// </summary>
    public int _SlotId;
}
