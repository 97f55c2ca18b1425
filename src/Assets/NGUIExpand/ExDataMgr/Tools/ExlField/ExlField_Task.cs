/// <summary>
/// Task 任务表: 每列的列号
/// </summary>
public class ExlField_Task
{
    public static readonly int TaskName;
    /// <summary>
    /// The columns come in groups. Start_n is followed by Sta_n_1 and Sta_n_2, and End_n by End_n_1
    /// and End_n_2, for n equal to 1 or 2.
    /// </summary>
    public static readonly int Start_1;
    public static readonly int Sta_1_1;
    public static readonly int Sta_1_2;
    public static readonly int Start_2;
    public static readonly int Sta_2_1;
    public static readonly int Sta_2_2;
    public static readonly int End_1;
    public static readonly int End_1_1;
    public static readonly int End_1_2;
    public static readonly int End_2;
    public static readonly int End_2_1;
    public static readonly int End_2_2;
    public static readonly int Level;
    public static readonly int Type;
    public static readonly int Target;
    public static readonly int Direct;
    public static readonly int Exp;

    /// <summary>
    /// Runs once, on first access to any field. If ExlDataMgr.Task is null at that moment, all
    /// eighteen column numbers stay 0, and because they are readonly they cannot be set later.
    /// </summary>
    static ExlField_Task()
    {
        ExlData_bw exlData = ExlDataMgr.Task;

        if (exlData != null)
        {
            exlData.GetFieldByName("TaskName", out TaskName);
            exlData.GetFieldByName("Start_1", out Start_1);
            exlData.GetFieldByName("Sta_1_1", out Sta_1_1);
            exlData.GetFieldByName("Sta_1_2", out Sta_1_2);
            exlData.GetFieldByName("Start_2", out Start_2);
            exlData.GetFieldByName("Sta_2_1", out Sta_2_1);
            exlData.GetFieldByName("Sta_2_2", out Sta_2_2);
            exlData.GetFieldByName("End_1", out End_1);
            exlData.GetFieldByName("End_1_1", out End_1_1);
            exlData.GetFieldByName("End_1_2", out End_1_2);
            exlData.GetFieldByName("End_2", out End_2);
            exlData.GetFieldByName("End_2_1", out End_2_1);
            exlData.GetFieldByName("End_2_2", out End_2_2);
            // Level here belongs to the Task table. It is separate from ExlField_Vip.Level even
            // though the header name is the same.
            exlData.GetFieldByName("Level", out Level);
            exlData.GetFieldByName("Type", out Type);
            exlData.GetFieldByName("Target", out Target);
            exlData.GetFieldByName("Direct", out Direct);
            exlData.GetFieldByName("Exp", out Exp);
        }
    }
}
