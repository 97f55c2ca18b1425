/// <summary>
/// UnLock 功能解锁表: 每列的列号
/// </summary>
public class ExlField_UnLock
{
    public static readonly int TaskID;
    public static readonly int UnLockName;
    public static readonly int Procedure;

    /// <summary>
    /// Runs once. If ExlDataMgr.UnLock is null at first access, TaskID, UnLockName and Procedure
    /// all stay 0.
    /// </summary>
    static ExlField_UnLock()
    {
        ExlData_bw exlData = ExlDataMgr.UnLock;

        if (exlData != null)
        {
            exlData.GetFieldByName("TaskID", out TaskID);
            exlData.GetFieldByName("UnLockName", out UnLockName);
            exlData.GetFieldByName("Procedure", out Procedure);
        }
    }
}
