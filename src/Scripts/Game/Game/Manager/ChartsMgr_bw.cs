using System.Collections.Generic;
using socket_struct;

/// <summary>
/// 排行榜系统业务类 (Game.ChartsInfoMgr)
/// </summary>
public class ChartsMgr_bw
{
    public delegate void ChartsInfoListDelegate(int type);

    /// <summary>
    /// 某类排行榜数据到达
    /// </summary>
    public event ChartsInfoListDelegate GetChartsInfoList;

    /// <summary>
    /// 排行榜类型 -> 分页名
    /// </summary>
    public Dictionary<int, List<string>> TabBtnNameList = new Dictionary<int, List<string>>();

    /// <summary>
    /// 分页名 -> 列名
    /// </summary>
    public Dictionary<string, List<string>> ColumnNameList = new Dictionary<string, List<string>>();

    /// <summary>
    /// 分页名 -> 排名 (第一条为自己的排名)
    /// </summary>
    public Dictionary<string, List<StructRankingInfo>> RankInfoList = new Dictionary<string, List<StructRankingInfo>>();

    /// <summary>
    /// 数据的日期 "yyyy-MM-dd"
    /// </summary>
    public string DateInfo = string.Empty;

    /// <summary>
    /// 缓存服务器发来的一类排行榜, 通知界面
    /// </summary>
    public void UpdateChartsList_bw(S2CRankingList list)
    {
        List<string> tabNames = new List<string>();
        foreach (StructRankingTab tab in list.tabs)
        {
            tabNames.Add(tab.name);
            ColumnNameList[tab.name] = tab.columns;
            RankInfoList[tab.name] = tab.infos;
        }
        TabBtnNameList[list.type] = tabNames;
        DateInfo = list.date;
        if (GetChartsInfoList != null)
        {
            GetChartsInfoList(list.type);
        }
    }

    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
        TabBtnNameList.Clear();
        ColumnNameList.Clear();
        RankInfoList.Clear();
        DateInfo = string.Empty;
    }
}
