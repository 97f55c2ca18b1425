/// <summary>
/// Fashion 时装表: 每列的列号
/// </summary>
public class ExlField_Fashion
{
    public static readonly int Weapon;

    static ExlField_Fashion()
    {
        ExlData_bw exlData = ExlDataMgr.Fashion;

        if (exlData != null)
        {
            exlData.GetFieldByName("Weapon", out Weapon);
        }
    }

    /// <summary>
    /// 时装对应的武器ID
    /// </summary>
    public static int GetFashionWeapon(int fashionId)
    {
        // The fashion id goes to GetField together with the Weapon column. A null cell gives 0,
        // and a non-null cell must be a boxed int for the cast to succeed.
        object weapon = ExlDataMgr.Fashion.GetField(fashionId, Weapon);
        return weapon != null ? (int)weapon : 0;
    }
}
