/// <summary>
/// 任务对话的一句: 说话人 (0 主角, -1 旁白, 其他为 NPC id) 与文本
/// </summary>
public class QuestDialogData_bw
{
    public int Mark;
    public string DialogStr;
}
