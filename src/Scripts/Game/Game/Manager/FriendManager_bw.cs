using System.Collections.Generic;
using socket_struct;

/// <summary>
/// 好友系统业务类 (Game._FriendMgr): 排序后的好友列表, 排队的好友申请, 最近查看的玩家装备
/// </summary>
public class FriendManager_bw
{
    /// <summary>
    /// 是否正显示好友申请的提示框
    /// </summary>
    public bool m_bShowBox = false;

    /// <summary>
    /// 最近查看的玩家装备信息
    /// </summary>
    public S2CStructFriendEquipInfo m_curFriendInfo;

    /// <summary>
    /// 最近查看的玩家身上的装备
    /// </summary>
    public List<ClientItem> CurrentFriendEquip = new List<ClientItem>();

    // 等待回复的好友申请
    private List<StructFriend> m_ApplyList = new List<StructFriend>();

    /// <summary>
    /// 收到好友申请: 排队, 没有提示框时显示
    /// </summary>
    public void AddFriendApply_bw(StructFriend req)
    {
        m_ApplyList.Add(req);
        ShowMessageBox();
    }

    /// <summary>
    /// 没有提示框显示时, 提示排在最前的好友申请
    /// </summary>
    public void ShowMessageBox()
    {
        if (!m_bShowBox && m_ApplyList.Count > 0)
        {
            Game.MonitorAddFriendApply_bw(m_ApplyList[0]);
        }
    }

    /// <summary>
    /// 好友申请已回复: 移出队列, 提示下一个
    /// </summary>
    public void OnFriendApplyDeal(StructFriend req)
    {
        m_ApplyList.Remove(req);
        m_bShowBox = false;
        ShowMessageBox();
    }

    /// <summary>
    /// 好友列表: 在线的在前, 同在线状态等级高的在前
    /// </summary>
    public List<StructFriend> GetSortFriendList()
    {
        if (Game.FriendInfoList == null)
        {
            return null;
        }
        List<StructFriend> list = new List<StructFriend>(Game.FriendInfoList.friends);
        list.Sort(new CompareFriedsInfo().Compare);
        return list;
    }

    /// <summary>
    /// 收到其他玩家的装备信息: 身上的装备生成物品
    /// </summary>
    public void SetFriendEquipInfo_bw(S2CStructFriendEquipInfo info)
    {
        m_curFriendInfo = info;
        CurrentFriendEquip = new List<ClientItem>();
        if (info.bag != null)
        {
            foreach (S2CStructBagAddItem add in info.bag.items)
            {
                ClientItem cItem = new ClientItem();
                cItem.Init(add.item_id, add.count, add.bind, add.data);
                cItem._ItemID = add.id;
                CurrentFriendEquip.Add(cItem);
            }
        }
    }
}
