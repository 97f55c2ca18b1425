/// <summary>
/// RewardBox 章节宝箱表: 每列的列号
/// </summary>
public class ExlField_RewardBox
{
    public static readonly int BattleId;
    public static readonly int Star;

    static ExlField_RewardBox()
    {
        ExlData_bw exlData = ExlDataMgr.RewardBox;

        if (exlData != null)
        {
            exlData.GetFieldByName("BattleId", out BattleId);
            exlData.GetFieldByName("Star", out Star);
        }
    }

    /// <summary>
    /// 章节下一个宝箱需要的星星数, 没有则返回 -1
    /// </summary>
    public static int GetNextAwardNum(int battleId, int currentNum)
    {
        // -1 means both "nothing found yet" and the final "no further box" result.
        int next = -1;
        ExlData_bw exlData = ExlDataMgr.RewardBox;
        for (int i = 0; i < exlData.GetRowCount(); ++i)
        {
            if ((int)exlData.GetFieldByRowAndNum(i, BattleId) == battleId)
            {
                int star = (int)exlData.GetFieldByRowAndNum(i, Star);
                // Example: this battle's rows have Star values 3, 6 and 9, and currentNum is 5.
                // The value 3 fails currentNum < star, 6 sets next, and 9 is not below 6, so 6 is
                // returned. Row order does not change the result.
                if (currentNum < star && (next == -1 || star < next))
                {
                    next = star;
                }
            }
        }
        return next;
    }
}
