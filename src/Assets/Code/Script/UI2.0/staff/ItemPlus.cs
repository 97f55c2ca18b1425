/*
 * Main bag slot. When it holds an item, clicking shows the item's tips. When it is empty and
 * locked, clicking asks whether to buy a main bag extension and sends that request if the player
 * confirms.
 */
using System;
using UnityEngine;
/// <summary>
/// 背包里使用的物品信息
/// </summary>
public class ItemPlus_bw : ItemInfoEx_bw
{
    /// <summary>
    /// The cost is (nTime + 1) times the configured step, the same rule the gem slot uses; nTime 0
    /// costs one step.
    /// </summary>
    public static int SlotCost_bw(int nTime)
    {
        int FevCost = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Open_Bag_Cell_Cost");
        //nTime表示的是背包改变的次数
        return (nTime + 1) * FevCost;                               //Money Type
    }

    void OnClick(object obj)
    {
        // InfoToolTips_bw runs first, so a filled slot shows its tips and never reaches the
        // purchase box.
        if (!InfoToolTips_bw() && _BLock)
        {
            int ItemNum = Singleton<Game>.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Open_Bag_Size);   //获得背包的扩展次数
            int UpgradeMoney = SlotCost_bw(ItemNum);  //得到升级的货币数

            MessageBox InfoBox = new MessageBox();
            InfoBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_309), UpgradeMoney), obj as GameObject,
                () =>
                {
                    GameSendMsg.MainBagExtension_bw();
                }, null);
        }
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
