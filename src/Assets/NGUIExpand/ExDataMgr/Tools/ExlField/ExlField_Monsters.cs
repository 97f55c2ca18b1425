/// <summary>
/// Monster 怪物表: 每列的列号
/// </summary>
public class ExlField_Monsters
{
    public static readonly int B_Name;
    public static readonly int B_Actor;
    public static readonly int B_Move;
    public static readonly int B_Attack;
    public static readonly int B_Skill;
    public static readonly int Clothes_1;
    public static readonly int Clothes_2;
    /// <summary>
    /// This is resolved against the Monsters table. It shares its name with
    /// ExlField_Role.ModelNamePosition, but the two numbers can differ.
    /// </summary>
    public static readonly int ModelNamePosition;

    /// <summary>
    /// Runs once, on first access to any field. If ExlDataMgr.Monsters is null at that point, all
    /// eight column numbers stay 0 for good.
    /// </summary>
    static ExlField_Monsters()
    {
        ExlData_bw exlData = ExlDataMgr.Monsters;

        if (exlData != null)
        {
            exlData.GetFieldByName("B_Name", out B_Name);
            exlData.GetFieldByName("B_Actor", out B_Actor);
            exlData.GetFieldByName("B_Move", out B_Move);
            exlData.GetFieldByName("B_Attack", out B_Attack);
            exlData.GetFieldByName("B_Skill", out B_Skill);
            exlData.GetFieldByName("Clothes_1", out Clothes_1);
            exlData.GetFieldByName("Clothes_2", out Clothes_2);
            exlData.GetFieldByName("ModelNamePosition", out ModelNamePosition);
        }
    }
}
