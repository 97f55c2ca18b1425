/// <summary>
/// 任务状态
/// </summary>
public enum QuestStatus_bw
{
    UnAccept,
    Acceptable,
    Accepted,
    Finishable,
    Finished
}
