/// <summary>
/// Mall 商城表: 每列的列号
/// </summary>
public class ExlField_Mall
{
    public static readonly int Item_ID;

    /// <summary>
    /// Runs once, on first access. If ExlDataMgr.Mall is null then, Item_ID stays 0.
    /// </summary>
    static ExlField_Mall()
    {
        ExlData_bw exlData = ExlDataMgr.Mall;

        if (exlData != null)
        {
            exlData.GetFieldByName("Item_ID", out Item_ID);
        }
    }
}
