/// <summary>
/// PetAssistant 宠物助手表: 每列的列号
/// </summary>
public class ExlField_petAssistant
{
    public static readonly int ID;
    public static readonly int level;
    public static readonly int petBaseCount;
    public static readonly int Function;
    public static readonly int petButtonName;
    public static readonly int petModify;

    /// <summary>
    /// Reads from ExlDataMgr.PetAssistant and runs once, on first access. If that table is null
    /// then, all six numbers stay 0. The mixed-case headers, such as level and petBaseCount, must
    /// match the table exactly.
    /// </summary>
    static ExlField_petAssistant()
    {
        ExlData_bw exlData = ExlDataMgr.PetAssistant;

        if (exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("level", out level);
            exlData.GetFieldByName("petBaseCount", out petBaseCount);
            exlData.GetFieldByName("Function", out Function);
            exlData.GetFieldByName("petButtonName", out petButtonName);
            exlData.GetFieldByName("petModify", out petModify);
        }
    }
}
