/*
 * Holds the mall promotion state pushed by the server: the promoted items, the begin and end dates
 * as yyyy-MM-dd strings, and a tab name for the mall to select when it opens. LoadMallActivity
 * replaces the item list with a copy of the incoming items, sets the hint flag from whether any
 * items arrived, then raises InitMallActivity with the new list. GetMallActivityEndTime compares
 * the stored end date with the shared server clock, and Clear resets every field.
 */
using System;
using System.Collections.Generic;
using socket_struct;

/// <summary>
/// 商城促销活动 (Game.MallActivityMgr)
/// </summary>
public class MallPromotionMgr
{
    /// <summary>
    /// Hint flag kept apart from hasPromotionActy: LoadMallActivity sets it from the item count,
    /// but the setter can clear it while items remain.
    /// </summary>
    private bool _hasPromotionActivity_Field = false;

    // 促销物品
    private List<StructMallActivityItem> _PromotionItemList_Field = new List<StructMallActivityItem>();

    // 活动起止日期 (yyyy-MM-dd)
    private string _activityBeginTime_Field = string.Empty;
    private string _activityEndTime_Field = string.Empty;

    // 打开商城时要选中的页签
    private string _clickMallBtn_Field = string.Empty;

    /// <summary>
    /// 促销活动数据到达 (物品列表)
    /// </summary>
    public event Action<List<StructMallActivityItem>> InitMallActivity;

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
    /// 是否有进行中的促销活动 (有促销物品)
    /// </summary>
    public bool hasPromotionActy
    {
        get
        {
            return _PromotionItemList_Field.Count > 0;
        }
    }

    /// <summary>
    /// 促销物品列表
    /// </summary>
    public List<StructMallActivityItem> PromotionItemList
    {
        get
        {
            return _PromotionItemList_Field;
        }
    }

    /// <summary>
    /// 活动开始日期
    /// </summary>
    public string activityBeginTime
    {
        get
        {
            return _activityBeginTime_Field;
        }
    }

    /// <summary>
    /// 活动结束日期
    /// </summary>
    public string activityEndTime
    {
        get
        {
            return _activityEndTime_Field;
        }
    }

    /// <summary>
    /// 打开商城时要选中的页签名 (商城读后清空)
    /// </summary>
    public string clickMallBtn
    {
        get
        {
            return _clickMallBtn_Field;
        }
        set
        {
            _clickMallBtn_Field = value;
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
    /// 服务器下发促销活动: 记下日期与物品, 通知界面
    /// </summary>
    public void LoadMallActivity(StructMallActivity activity)
    {
        _activityBeginTime_Field = activity.beginTime;
        _activityEndTime_Field = activity.endTime;
        // Builds a new list from the server's items, so adding or removing in activity.items later
        // does not reach it, and lists handed out earlier keep their old contents.
        _PromotionItemList_Field = new List<StructMallActivityItem>(activity.items);
        _hasPromotionActivity_Field = _PromotionItemList_Field.Count > 0;
        if (InitMallActivity != null)
        {
            InitMallActivity(_PromotionItemList_Field);
        }
    }

    /// <summary>
    /// 活动还剩多少小时 (到结束日当天结束, 按服务器时间); 小于 0 为已结束
    /// </summary>
    public int GetMallActivityEndTime(StructMallActivityItem item)
    {
        DateTime end;
        // An empty or malformed end date, as after Clear, returns -1, the same result as an
        // activity that has ended.
        if (!DateTime.TryParseExact(_activityEndTime_Field, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out end))
        {
            return -1;
        }
        // Server milliseconds since 1970 UTC, moved to local time so it lines up with the end
        // date, which is parsed as a plain date with no time zone.
        DateTime now = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(Game.GainServerTimeInMills_bw()).ToLocalTime();
        // Counts to the midnight after the end date; at 22:30 on the end date that is 1.5 hours
        // and Floor gives 1, while at 00:30 the next day it gives -1.
        return (int)Math.Floor((end.AddDays(1) - now).TotalHours);
    }

    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
        _hasPromotionActivity_Field = false;
        // Empties the list in place, so the list last passed to InitMallActivity or returned by
        // PromotionItemList is emptied too.
        _PromotionItemList_Field.Clear();
        _activityBeginTime_Field = string.Empty;
        _activityEndTime_Field = string.Empty;
        _clickMallBtn_Field = string.Empty;
    }
}
