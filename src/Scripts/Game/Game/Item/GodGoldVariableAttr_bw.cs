/// <summary>
/// 神力的可变数据: 装备位置
/// </summary>
public class GodGoldVariableAttr_bw
{
    // 在神力组中的装备位置
    public int Pos;
}
