/*
 * Gem bag slot. When it holds an item, clicking shows the item's tips. When it is empty and
 * locked, clicking offers to buy a gem bag extension, priced by how many extensions were already
 * made.
 */
using UnityEngine;
/// <summary>
/// 宝石物品信息，重新封装UI控件和数据
/// </summary>
public class GemItemPlus_bw : ItemInfoEx_bw
{
    void OnClick(object obj)
    {
        // Only a slot that has no item and is still locked offers the extension; an empty but
        // unlocked slot does nothing on click.
        if (!InfoToolTips_bw() && _BLock)
        {
            int ItemNum = Singleton<Game>.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Open_GemBag_Size);   //获得宝石包裹的扩展次数
            int UpgradeMoney = CostMoney_bw(ItemNum);  //得到升级的货币数

            MessageBox InfoBox = new MessageBox();
            InfoBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_309), UpgradeMoney), obj as GameObject,
                () =>
                {
                    // The extension request is sent only if the player confirms the box.
                    GameSendMsg.GemBagExtension_bw();
                }, null);
        }
    }

    public static int CostMoney_bw(int num)  //重新获取价格
    {
        int PackageCost = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost"); //得到每第次的递增价格
        // The price grows linearly: with a per-step cost of 100, the third extension (num 2) costs
        // 300.
        return (num + 1) * PackageCost;  //算出来总的金额
    }

    /// <summary>
    /// 获得物品的原始数据
    /// </summary>
    /// <returns></returns>
    public ClientItem GetItem_bw()
    {
        return _Item as ClientItem;
    }

    /// <summary>
    /// 更改物品信息
    /// </summary>
    /// <param name="item"></param>
    public void SetItem_bw(ClientItem item)
    {
        SetItemInfo_bw(item);
    }
}
