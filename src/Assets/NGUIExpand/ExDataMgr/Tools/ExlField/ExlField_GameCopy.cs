/// <summary>
/// GameCopy 副本表: 每列的列号
/// </summary>
public class ExlField_GameCopy
{
    /// <summary>
    /// Each field is the position of the same-named column in the GameCopy table.
    /// </summary>
    public static readonly int CopyID;
    public static readonly int CopyName;
    public static readonly int Text;
    public static readonly int Boss_Tex;
    public static readonly int CopyMap;
    /// <summary>
    /// The header name is spelled CopyMuisc in the table, and the lookup string must match it.
    /// </summary>
    public static readonly int CopyMuisc;
    public static readonly int UseCopy;
    public static readonly int UnLockCopy;
    public static readonly int LvLock;
    public static readonly int Father;
    public static readonly int TownsType;
    public static readonly int OpenNum;
    public static readonly int B_Drop;
    public static readonly int B_Pro;
    public static readonly int Continue;
    public static readonly int Relive_Add;
    public static readonly int Strength_1;
    public static readonly int Strength_2;
    public static readonly int Reward_1_1;
    public static readonly int Reward_2_1;

    // 每个副本的奖励物品个数
    public const int MaxItemNum = 4;
    // 奖励物品列 Item_1 ...
    public static readonly int[] Items = new int[MaxItemNum];

    /// <summary>
    /// Runs once, on first use of the class, so the GameCopy table must be loaded before that. If
    /// the table is null, every index, including those in Items, stays 0.
    /// </summary>
    static ExlField_GameCopy()
    {
        ExlData_bw exlData = ExlDataMgr.GameCopy;

        if (exlData != null)
        {
            exlData.GetFieldByName("CopyID", out CopyID);
            exlData.GetFieldByName("CopyName", out CopyName);
            exlData.GetFieldByName("Text", out Text);
            exlData.GetFieldByName("Boss_Tex", out Boss_Tex);
            exlData.GetFieldByName("CopyMap", out CopyMap);
            exlData.GetFieldByName("CopyMuisc", out CopyMuisc);
            exlData.GetFieldByName("UseCopy", out UseCopy);
            exlData.GetFieldByName("UnLockCopy", out UnLockCopy);
            exlData.GetFieldByName("LvLock", out LvLock);
            exlData.GetFieldByName("Father", out Father);
            exlData.GetFieldByName("TownsType", out TownsType);
            exlData.GetFieldByName("OpenNum", out OpenNum);
            exlData.GetFieldByName("B_Drop", out B_Drop);
            exlData.GetFieldByName("B_Pro", out B_Pro);
            exlData.GetFieldByName("Continue", out Continue);
            exlData.GetFieldByName("Relive_Add", out Relive_Add);
            exlData.GetFieldByName("Strength_1", out Strength_1);
            exlData.GetFieldByName("Strength_2", out Strength_2);
            exlData.GetFieldByName("Reward_1_1", out Reward_1_1);
            exlData.GetFieldByName("Reward_2_1", out Reward_2_1);
            // Loops MaxItemNum (4) times; i = 0 reads Item_1 and i = 3 reads Item_4.
            for (int i = 0; i < MaxItemNum; i++)
            {
                exlData.GetFieldByName("Item_" + (i + 1), out Items[i]);
            }
        }
    }
}
