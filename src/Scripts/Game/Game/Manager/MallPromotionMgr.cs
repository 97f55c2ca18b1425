using System.Collections.Generic;
using socket_struct;

/// <summary>
/// 商城促销活动 (Game.MallActivityMgr)
/// </summary>
public class MallPromotionMgr
{
    private bool _hasPromotionActivity_Field = false;

    // 促销物品
    private List<StructMallActivityItem> _PromotionItemList_Field = new List<StructMallActivityItem>();

    /// <summary>
    /// 是否有促销活动可提示
    /// </summary>
    public bool hasPromotionActivity
    {
        get
        {
            return _hasPromotionActivity_Field;
        }
        set
        {
            _hasPromotionActivity_Field = value;
        }
    }

    /// <summary>
    /// 促销物品列表
    /// </summary>
    public List<StructMallActivityItem> GetPromotionItemList()
    {
        return _PromotionItemList_Field;
    }

    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
        _hasPromotionActivity_Field = false;
        _PromotionItemList_Field.Clear();
    }
}
