/// <summary>
/// GameEquip 装备表: 每列的列号
/// </summary>
public class ExlField_GameEquip
{
    public static readonly int PartType;
    public static readonly int Avatars;
    public static readonly int WeaponBigICon;
    public static readonly int Power;
    public static readonly int Mentality;
    public static readonly int Trick;

    /// <summary>
    /// Runs once, on first use of the class, which includes a first call to GetEquipName_bw. If the
    /// GameEquip table is null, every index stays 0.
    /// </summary>
    static ExlField_GameEquip()
    {
        ExlData_bw exlData = ExlDataMgr.GameEquip;

        if (exlData != null)
        {
            exlData.GetFieldByName("PartType", out PartType);
            exlData.GetFieldByName("Avatars", out Avatars);
            exlData.GetFieldByName("WeaponBigICon", out WeaponBigICon);
            exlData.GetFieldByName("Power", out Power);
            exlData.GetFieldByName("Mentality", out Mentality);
            exlData.GetFieldByName("Trick", out Trick);
        }
    }

    /// <summary>
    /// 装备的模型名
    /// </summary>
    public static string GetEquipName_bw(int equipId)
    {
        // An id of 0 or less, or a missing table, returns null without a lookup.
        if ((equipId > 0) && (ExlDataMgr.GameEquip != null))
        {
            ExlRow_bw exlRow = ExlDataMgr.GameEquip.GetRowByIndex(equipId);
            // A missing row, or a row whose Avatars cell is null, also gives null; otherwise the
            // Avatars cell is returned as text through ToString.
            if ((exlRow != null) && (exlRow.GetRowField(Avatars) != null))
            {
                return exlRow.GetRowField(Avatars).ToString();
            }
        }
        return null;
    }
}
