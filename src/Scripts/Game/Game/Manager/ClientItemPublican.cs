using System.Collections.Generic;

/// <summary>
/// 物品总表: 按物品实例 id 查找玩家的物品
/// </summary>
public class ClientItemPublican
{
    // 物品实例 id -> 物品
    private Dictionary<long, ClientItem> _ItemList_Field = new Dictionary<long, ClientItem>();

    /// <summary>
    /// 按实例 id 查找物品, 找不到时 item 为 null
    /// </summary>
    public bool LocateItemData_bw(long itemID, out ClientItem item)
    {
        return _ItemList_Field.TryGetValue(itemID, out item);
    }

    /// <summary>
    /// 记入物品 (服务器创建物品)
    /// </summary>
    public void AddItemData_bw(ClientItem item)
    {
        _ItemList_Field[item._ItemID] = item;
    }

    /// <summary>
    /// 移除物品 (服务器销毁物品)
    /// </summary>
    public void RemoveItemData_bw(long itemID)
    {
        _ItemList_Field.Remove(itemID);
    }
}
