using UnityEngine;

/// <summary>
/// 时效道具管理器 (Game.TimeItemMgr)
/// </summary>
public class ItemDestroyTimeMgr
{
    /// <summary>
    /// 提示即将到期的道具 (提示挂在 parent 下); 道具数据里还没有到期时间, 所以没有可提示的
    /// </summary>
    public void TishiDestoryItem(GameObject parent)
    {
    }

    /// <summary>
    /// 向服务器对时, 以便按服务器时间判断到期
    /// </summary>
    public void RefreshItemTime()
    {
        Game.Instance.CInfo.ServerTime.TransmitGetServerTime_bw();
    }
}
