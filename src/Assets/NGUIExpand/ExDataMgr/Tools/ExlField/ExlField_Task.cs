/// <summary>
/// Task 任务表: 每列的列号
/// </summary>
public class ExlField_Task
{
    public static readonly int TaskName;
    public static readonly int Start_1;
    public static readonly int Sta_1_1;

    static ExlField_Task()
    {
        ExlData_bw exlData = ExlDataMgr.Task;

        if (exlData != null)
        {
            exlData.GetFieldByName("TaskName", out TaskName);
            exlData.GetFieldByName("Start_1", out Start_1);
            exlData.GetFieldByName("Sta_1_1", out Sta_1_1);
        }
    }
}
