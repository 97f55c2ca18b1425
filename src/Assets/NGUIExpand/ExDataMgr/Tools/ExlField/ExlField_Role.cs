/// <summary>
/// Role 角色表: 每列的列号
/// </summary>
public class ExlField_Role
{
    public static readonly int Cartoon;
    public static readonly int Model_Body;
    public static readonly int Model_Weapon;
    public static readonly int R_Attack;
    public static readonly int R_Skill;
    public static readonly int ModelNamePosition;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.Role is null at that moment, all six column
    /// numbers stay 0 permanently. ModelNamePosition here is resolved against the Role table only.
    /// </summary>
    static ExlField_Role()
    {
        ExlData_bw exlData = ExlDataMgr.Role;

        if (exlData != null)
        {
            exlData.GetFieldByName("Cartoon", out Cartoon);
            exlData.GetFieldByName("Model_Body", out Model_Body);
            exlData.GetFieldByName("Model_Weapon", out Model_Weapon);
            exlData.GetFieldByName("R_Attack", out R_Attack);
            exlData.GetFieldByName("R_Skill", out R_Skill);
            exlData.GetFieldByName("ModelNamePosition", out ModelNamePosition);
        }
    }
}
