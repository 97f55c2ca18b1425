/// <summary>
/// 一个容器: 按格子存放物品
/// </summary>
public class ClientContainerObj_bw
{
    // 无效格子号
    public const int INVAILD_SLOT = -1;

    // 各格子的物品, 空格子为 null
    private ClientItem[] _ItemList_Field;

    public ClientContainerObj_bw(int capacity)
    {
        _ItemList_Field = new ClientItem[capacity];
    }

    /// <summary>
    /// 格子中的物品: 空格子或格子号越界时为 null
    /// </summary>
    public ClientItem GetItemBySlotID_bw(int slotID)
    {
        if (slotID >= 0 && slotID < _ItemList_Field.Length)
        {
            return _ItemList_Field[slotID];
        }
        return null;
    }

    /// <summary>
    /// 格子数
    /// </summary>
    public int GetCapacity_bw()
    {
        return _ItemList_Field.Length;
    }

    /// <summary>
    /// 空格子数
    /// </summary>
    public int GetEmptySlotNum_bw()
    {
        int num = 0;
        foreach (ClientItem item in _ItemList_Field)
        {
            if (item == null)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// 全部格子的物品 (空格子为 null)
    /// </summary>
    public ClientItem[] ItemDataList
    {
        get { return _ItemList_Field; }
    }

    /// <summary>
    /// 放入或清空 (item 为 null) 一个格子, 格子号越界时不变
    /// </summary>
    public void SetItemBySlotID_bw(int slotID, ClientItem item)
    {
        if (slotID >= 0 && slotID < _ItemList_Field.Length)
        {
            _ItemList_Field[slotID] = item;
        }
    }

    /// <summary>
    /// 改变格子数 (背包扩展), 保留原有格子的物品
    /// </summary>
    public void SetCapacity_bw(int capacity)
    {
        if (capacity != _ItemList_Field.Length && capacity >= 0)
        {
            System.Array.Resize(ref _ItemList_Field, capacity);
        }
    }
}
