/*
 * Resolves the RewardBag table's ItemID column once, then collects the distinct item ids in that
 * column that also have a row in the GameEquip table.
 */
using System.Collections.Generic;

/// <summary>
/// RewardBag 掉落袋表: 每列的列号
/// </summary>
public class ExlField_RewardBag
{
    public static readonly int ItemID;

    static ExlField_RewardBag()
    {
        ExlData_bw exlData = ExlDataMgr.RewardBag;

        if (exlData != null)
        {
            exlData.GetFieldByName("ItemID", out ItemID);
        }
    }

    /// <summary>
    /// 掉落袋中的装备ID
    /// </summary>
    public static HashSet<int> GBagItemEq()
    {
        HashSet<int> equips = new HashSet<int>();
        ExlData_bw exlData = ExlDataMgr.RewardBag;
        // Both RewardBag and GameEquip must be loaded before this is called, because they are used
        // here without a null check.
        for (int i = 0; i < exlData.GetRowCount(); ++i)
        {
            int itemId = (int)exlData.GetFieldByRowAndNum(i, ItemID);
            if (ExlDataMgr.GameEquip.GetRowByIndex(itemId) != null)
            {
                // The HashSet drops repeats, so an item listed in several rows appears only once.
                equips.Add(itemId);
            }
        }
        return equips;
    }
}
