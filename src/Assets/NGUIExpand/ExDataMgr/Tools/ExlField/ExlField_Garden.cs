/// <summary>
/// Garden 花园表: 每列的列号
/// </summary>
public class ExlField_Garden
{
    public static readonly int Type;
    public static readonly int Level;
    public static readonly int Lv_1;
    public static readonly int Lv_2;
    public static readonly int Lv_3;
    public static readonly int Lv_4;
    public static readonly int Lv_5;

    /// <summary>
    /// Runs once, on first use of the class; if the Garden table is null, every index stays 0.
    /// </summary>
    static ExlField_Garden()
    {
        ExlData_bw exlData = ExlDataMgr.Garden;

        if (exlData != null)
        {
            exlData.GetFieldByName("Type", out Type);
            exlData.GetFieldByName("Level", out Level);
            // Lv_1 to Lv_5 are looked up one by one, each by its exact header name.
            exlData.GetFieldByName("Lv_1", out Lv_1);
            exlData.GetFieldByName("Lv_2", out Lv_2);
            exlData.GetFieldByName("Lv_3", out Lv_3);
            exlData.GetFieldByName("Lv_4", out Lv_4);
            exlData.GetFieldByName("Lv_5", out Lv_5);
        }
    }
}
