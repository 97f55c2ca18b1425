/// <summary>
/// Sk_Bullets 子弹表: 每列的列号
/// </summary>
public class ExlField_SkBullets
{
    public static readonly int Effect_Id;
    public static readonly int BeHitEff;
    public static readonly int EndEff;
    public static readonly int Next_Emitter;
    public static readonly int Buff_1;
    /// <summary>
    /// This table resolves Buff_1 and Buff_1_2 but has no Buff_1_1 lookup. Buff_2 and Buff_3 have
    /// no suffixed columns at all.
    /// </summary>
    public static readonly int Buff_1_2;
    public static readonly int Buff_2;
    public static readonly int Buff_3;

    /// <summary>
    /// Runs once, on first access to any field. If ExlDataMgr.SkBullets is null then, all eight
    /// column numbers stay 0 and cannot be reassigned.
    /// </summary>
    static ExlField_SkBullets()
    {
        ExlData_bw exlData = ExlDataMgr.SkBullets;

        if (exlData != null)
        {
            exlData.GetFieldByName("Effect_Id", out Effect_Id);
            exlData.GetFieldByName("BeHitEff", out BeHitEff);
            exlData.GetFieldByName("EndEff", out EndEff);
            exlData.GetFieldByName("Next_Emitter", out Next_Emitter);
            exlData.GetFieldByName("Buff_1", out Buff_1);
            exlData.GetFieldByName("Buff_1_2", out Buff_1_2);
            exlData.GetFieldByName("Buff_2", out Buff_2);
            exlData.GetFieldByName("Buff_3", out Buff_3);
        }
    }
}
