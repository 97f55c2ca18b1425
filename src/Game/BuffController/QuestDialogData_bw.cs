/// <summary>
/// 一句剧情对话: Mark 说话人 (0 自己, -1 不变, 其他为NPC Id), DialogStr 台词
/// </summary>
public class QuestDialogData_bw
{
    public int Mark;

    public string DialogStr;
}
