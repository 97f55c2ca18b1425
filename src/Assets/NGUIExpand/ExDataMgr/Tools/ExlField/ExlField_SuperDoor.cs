/// <summary>
/// SuperDoor 传送门表: 每列的列号
/// </summary>
public class ExlField_SuperDoor
{
    public static readonly int UseCopy;

    /// <summary>
    /// Runs once. If ExlDataMgr.SuperDoor is null at first access, UseCopy stays 0.
    /// </summary>
    static ExlField_SuperDoor()
    {
        ExlData_bw exlData = ExlDataMgr.SuperDoor;

        if (exlData != null)
        {
            exlData.GetFieldByName("UseCopy", out UseCopy);
        }
    }
}
