/// <summary>
/// 多人副本场景信息: GameCopy 表的一行
/// </summary>
public class GameScenePojo
{
    /// <summary>
    /// Filled only by LoadConfig; each field holds the value of the matching GameCopy column.
    /// </summary>
    public int CopyID;
    public string CopyName;
    public string CopyIcon;
    public int LvLock;
    /// <summary>
    /// Kept as object without a cast, so readers must cast to whatever type the table stores.
    /// </summary>
    public object Reward_1_1;   //经验
    public object Reward_2_1;   //金币

    //从副本表的一行读取
    public void LoadConfig(ExlData_bw data, ExlRow_bw line)
    {
        // Each cast unboxes the stored value; a type mismatch throws InvalidCastException, and the
        // fields not yet assigned keep their old values.
        CopyID = (int)line.GetRowField(ExlField_GameCopy.CopyID);
        CopyName = (string)line.GetRowField(ExlField_GameCopy.CopyName);
        // The icon comes from the Boss_Tex column.
        CopyIcon = (string)line.GetRowField(ExlField_GameCopy.Boss_Tex);
        LvLock = (int)line.GetRowField(ExlField_GameCopy.LvLock);
        Reward_1_1 = line.GetRowField(ExlField_GameCopy.Reward_1_1);
        Reward_2_1 = line.GetRowField(ExlField_GameCopy.Reward_2_1);
    }
}
