/// <summary>
/// CPItem 副本道具表: 每列的列号
/// </summary>
public class ExlField_CPItem
{
    /// <summary>
    /// Read once, when the class is first used; if the CPItem table is not loaded, CopyID stays 0.
    /// </summary>
    public static readonly int CopyID;

    static ExlField_CPItem()
    {
        ExlData_bw exlData = ExlDataMgr.CPItem;

        if (exlData != null)
        {
            exlData.GetFieldByName("CopyID", out CopyID);
        }
    }
}
