/// <summary>
/// Skill 技能表: 每列的列号
/// </summary>
public class ExlField_Skill
{
    public static readonly int Name;
    public static readonly int Icon;
    public static readonly int Text;
    public static readonly int Skill_Type;
    public static readonly int UseProfession;

    /// <summary>
    /// Reads from ExlDataMgr.Skills and runs once, on first access. If that table is null then, all
    /// five column numbers stay 0 permanently.
    /// </summary>
    static ExlField_Skill()
    {
        ExlData_bw exlData = ExlDataMgr.Skills;

        if (exlData != null)
        {
            exlData.GetFieldByName("Name", out Name);
            exlData.GetFieldByName("Icon", out Icon);
            exlData.GetFieldByName("Text", out Text);
            exlData.GetFieldByName("Skill_Type", out Skill_Type);
            exlData.GetFieldByName("UseProfession", out UseProfession);
        }
    }
}
