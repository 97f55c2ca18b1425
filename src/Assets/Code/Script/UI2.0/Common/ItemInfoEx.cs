/*
 * Adds a count label to an item slot. The stored item is read as ClientItemInfo, and its
 * _QualityValue is shown only when it is above 1. Setting an item updates the picture first and
 * the count second, and clearing the slot also blanks the count.
 */
using UnityEngine;

public class ItemInfoEx_bw : ItemInfoData_bw
{
    UILabel _ItemCountNum;


    UILabel GetItemCountLable()//获得计数信息显示框
    {
        if (_ItemCountNum == null) _ItemCountNum = GetComponentInChildren<UILabel>();
        return _ItemCountNum;
    }

    /// <summary>
    /// 获得物品栏的原始资源数据
    /// </summary>
    /// <returns></returns>
    public ClientItemInfo GetItemInfo_bw()
    {
        // Null when no item is set or the stored item is not a ClientItemInfo.
        return _Item as ClientItemInfo;
    }

    /// <summary>
    /// 设置物品栏图片和信息资源
    /// </summary>
    /// <param name="item"></param>
    public void SetItemInfo_bw(ClientItemInfo item)
    {
        SetItemProtoInfo_bw(item as ClientItemSeed);  //先set图像

        SetItemCountNum_bw();  //再获得计数图像	
    }
    //-------------------------------------------------------------------

    //clear super datas
    public override void Clear_bw()
    {
        base.Clear_bw();

        SetItemCountNum_bw();
    }

    //-------------------------------------------------------------------

    /// <summary>
    /// 设置物品栏个数
    /// </summary>
    public void SetItemCountNum_bw()
    {
        UILabel label = GetItemCountLable();
        if (label == null)
        {
            return;
        }

        ClientItemInfo itemInfo = GetItemInfo_bw();
        // A value of 0 or 1 leaves the label empty, e.g. 1 shows nothing while 5 shows "5".
        if (label != null && itemInfo != null && itemInfo._QualityValue > 1)
        {
            label.text = itemInfo._QualityValue.ToString();
        }
        else
        {
            label.text = string.Empty;              //没有物品时设置一个空文字显示类
        }
    }
//-------------------------------------------------------------------
}
