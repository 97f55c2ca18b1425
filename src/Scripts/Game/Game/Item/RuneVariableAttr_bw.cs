/// <summary>
/// 神纹的可变数据: 显示方式
/// </summary>
public class RuneVariableAttr_bw
{
    // 神纹类型 (1 为装备上的神纹, 推定)
    public int RuneType;

    // 提示框类型
    public Enum_Rune_ToolTip TooltipType = Enum_Rune_ToolTip.Enum_RuneTT_None;
}
