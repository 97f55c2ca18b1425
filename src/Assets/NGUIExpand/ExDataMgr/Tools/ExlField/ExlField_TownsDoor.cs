/// <summary>
/// TownsDoor 城镇传送门表: 每列的列号
/// </summary>
public class ExlField_TownsDoor
{
    public static readonly int DoorEffect;
    public static readonly int TownsID1;
    public static readonly int TownsID2;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.TownsDoor is null then, the effect column and both
    /// town id columns stay 0.
    /// </summary>
    static ExlField_TownsDoor()
    {
        ExlData_bw exlData = ExlDataMgr.TownsDoor;

        if (exlData != null)
        {
            exlData.GetFieldByName("DoorEffect", out DoorEffect);
            exlData.GetFieldByName("TownsID1", out TownsID1);
            exlData.GetFieldByName("TownsID2", out TownsID2);
        }
    }
}
