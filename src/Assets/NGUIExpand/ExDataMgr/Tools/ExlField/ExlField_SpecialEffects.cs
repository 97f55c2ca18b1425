/// <summary>
/// SpecialEffects 特效表: 每列的列号
/// </summary>
public class ExlField_SpecialEffects
{
    public static readonly int Name;

    /// <summary>
    /// Runs once. If ExlDataMgr.SpecialEffects is null at first access, Name stays 0.
    /// </summary>
    static ExlField_SpecialEffects()
    {
        ExlData_bw exlData = ExlDataMgr.SpecialEffects;

        if (exlData != null)
        {
            exlData.GetFieldByName("Name", out Name);
        }
    }
}
