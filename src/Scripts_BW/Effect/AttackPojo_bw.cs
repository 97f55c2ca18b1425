/// <summary>
/// 普通攻击的攻击区域(AttAreas 表的一行)
/// </summary>
public class AttackPojo_bw : BasePojo_bw
{
    public int ID { get; set; }
    /// <summary>
    /// Hit box runs from Offset to Offset plus Att_Width in X, Att_Height tall centred in Y.
    /// </summary>
    public float Offset { get; set; }
    public float Att_Width { get; set; }
    public float Att_Height { get; set; }
}
