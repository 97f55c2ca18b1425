/// <summary>
/// 任务类型 (Task 表 Type 列: 0 主线, 1 支线)
/// </summary>
public enum QuestType_bw
{
    Main,
    Side
}
