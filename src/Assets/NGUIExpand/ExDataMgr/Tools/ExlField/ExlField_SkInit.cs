/// <summary>
/// Sk_Init 技能初始化表: 每列的列号
/// </summary>
public class ExlField_SkInit
{
    public static readonly int Act_Name;
    public static readonly int EndEffect;
    /// <summary>
    /// This is a column number inside the SkInit table. It is not the SkEmitters table or an index
    /// into it.
    /// </summary>
    public static readonly int Sk_Emitters;
    public static readonly int Buff_1;
    public static readonly int Buff_1_1;
    public static readonly int Buff_1_2;
    public static readonly int Buff_2;
    public static readonly int Buff_2_1;
    public static readonly int Buff_2_2;
    public static readonly int Buff_3;
    public static readonly int Buff_3_1;
    public static readonly int Buff_3_2;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.SkInit is null then, all twelve numbers stay 0.
    /// Buffs come in groups of three columns: Buff_n, Buff_n_1 and Buff_n_2 for n from 1 to 3.
    /// </summary>
    static ExlField_SkInit()
    {
        ExlData_bw exlData = ExlDataMgr.SkInit;

        if (exlData != null)
        {
            exlData.GetFieldByName("Act_Name", out Act_Name);
            exlData.GetFieldByName("EndEffect", out EndEffect);
            exlData.GetFieldByName("Sk_Emitters", out Sk_Emitters);
            exlData.GetFieldByName("Buff_1", out Buff_1);
            exlData.GetFieldByName("Buff_1_1", out Buff_1_1);
            exlData.GetFieldByName("Buff_1_2", out Buff_1_2);
            exlData.GetFieldByName("Buff_2", out Buff_2);
            exlData.GetFieldByName("Buff_2_1", out Buff_2_1);
            exlData.GetFieldByName("Buff_2_2", out Buff_2_2);
            exlData.GetFieldByName("Buff_3", out Buff_3);
            exlData.GetFieldByName("Buff_3_1", out Buff_3_1);
            exlData.GetFieldByName("Buff_3_2", out Buff_3_2);
        }
    }
}
