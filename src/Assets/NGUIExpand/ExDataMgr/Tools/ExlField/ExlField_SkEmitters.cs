/// <summary>
/// Sk_Emitters 发射器表: 每列的列号
/// </summary>
public class ExlField_SkEmitters
{
    public static readonly int Bullet_1;
    public static readonly int Bullet_2;

    /// <summary>
    /// Runs once. If ExlDataMgr.SkEmitters is null at first access, both bullet columns stay 0.
    /// </summary>
    static ExlField_SkEmitters()
    {
        ExlData_bw exlData = ExlDataMgr.SkEmitters;

        if (exlData != null)
        {
            exlData.GetFieldByName("Bullet_1", out Bullet_1);
            exlData.GetFieldByName("Bullet_2", out Bullet_2);
        }
    }
}
