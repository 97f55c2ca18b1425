/// <summary>
/// 任务条件: 类型与两个参数 (如 打怪: 怪物id, 数量)
/// </summary>
public class QuestFactor_bw
{
    public QuestFactorType_bw _factorType;
    public int QuestFactorParem1;
    public int QuestFactorParem2;

    public QuestFactor_bw(QuestFactorType_bw type, int param1, int param2)
    {
        _factorType = type;
        QuestFactorParem1 = param1;
        QuestFactorParem2 = param2;
    }
}
