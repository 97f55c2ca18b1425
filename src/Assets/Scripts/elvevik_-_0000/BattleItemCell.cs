/*
 * Item cell bound to a ClientItem; CostNumber charges (nTime + 1) times the configured open-cell
 * cost, e.g. nTime 2 gives three times.
 */
using UnityEngine;

public class BattleItemCell : ItemInfoEx_bw
{
    public ClientItem GetItem()
    {
        return _Item as ClientItem;
    }

    public void SetItem(ClientItem item)
    {
        SetItemInfo_bw(item);
    }

    public static int CostNumber( int nTime)
    {
        int nStone = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost");              // 第一时间点开格子才需要的钻石
        return (nTime + 1) * nStone;
    }
}
