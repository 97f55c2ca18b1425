using System.Collections.Generic;
using socket_struct;

/// <summary>
/// 玩家拥有的物品 (服务器的物品实例)
/// </summary>
public class ClientItem : ClientItemInfo
{
    // 物品实例 id
    public long _ItemID;

    // 神纹孔 (装备上镶嵌的神纹)
    public List<StructGlyphsHole> _RuneSlotList;

    /// <summary>
    /// 复制物品 (可变数据与神纹孔列表也复制)
    /// </summary>
    public ClientItem Clone_bw()
    {
        ClientItem item = (ClientItem)MemberwiseClone();
        if (Mutable != null)
        {
            item.Mutable = Mutable.Copy();
        }
        if (_RuneSlotList != null)
        {
            item._RuneSlotList = new List<StructGlyphsHole>(_RuneSlotList);
        }
        return item;
    }
}
