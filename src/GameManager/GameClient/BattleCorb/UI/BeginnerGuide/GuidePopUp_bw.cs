/// <summary>
/// 新手引导弹出步骤: InTurn 表的一行
/// </summary>
public class GuidePopUp_bw
{
    public int ID;
    public Enum_GuidePopUp_Type Type;
    public string WindowName;
    public int NextPopUp;
    public int Param;
    // 箭头上的提示文字, 箭头相对目标的偏移
    public string Text;
    public int OffsetX;
    public int OffsetX_1;
    public int OffsetY;

    /// <summary>
    /// Takes the row by its position through GetRowByNum rather than by id; the ID is read from the
    /// row's own column. The row must exist, and each cell must hold the exact boxed type cast
    /// here, or construction throws.
    /// </summary>
    public GuidePopUp_bw(int rowNum)
    {
        ExlRow_bw row = ExlDataMgr.InTurn.GetRowByNum(rowNum);
        ID = (int)row.GetRowField(ExlField_InTurn.ID);
        Type = (Enum_GuidePopUp_Type)(int)row.GetRowField(ExlField_InTurn.Type);
        WindowName = (string)row.GetRowField(ExlField_InTurn.WindowName);
        NextPopUp = (int)row.GetRowField(ExlField_InTurn.NextPopUp);
        Param = (int)row.GetRowField(ExlField_InTurn.Param);
        Text = (string)row.GetRowField(ExlField_InTurn.Text);
        OffsetX = (int)row.GetRowField(ExlField_InTurn.OffsetX);
        OffsetX_1 = (int)row.GetRowField(ExlField_InTurn.OffsetX_1);
        OffsetY = (int)row.GetRowField(ExlField_InTurn.OffsetY);
    }
}
