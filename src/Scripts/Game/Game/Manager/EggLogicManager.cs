using System.Collections.Generic;

/// <summary>
/// 砸金蛋数据 (Game.EggMgr)
/// </summary>
public class EggLogicManager
{
    /// <summary>
    /// 今天已砸开的蛋 (蛋按钮序号-1)
    /// </summary>
    public List<int> _eggSmashedList = new List<int>();

    /// <summary>
    /// 记下砸开的蛋
    /// </summary>
    public void AddEggSmashList(int index)
    {
        if (!_eggSmashedList.Contains(index))
        {
            _eggSmashedList.Add(index);
        }
    }

    /// <summary>
    /// 重置: 蛋全部复原
    /// </summary>
    public void Init()
    {
        _eggSmashedList.Clear();
    }

    /// <summary>
    /// 奖池物品: EggRead表每行的Id为物品Id
    /// </summary>
    public List<int> GetItemIdList()
    {
        List<int> list = new List<int>();
        ExlData_bw table = ExlDataMgr.EggRead;
        for (int i = 0; i < table.GetRowCount(); i++)
        {
            list.Add((int)table.GetFieldByRowAndNum(i, 0));
        }
        return list;
    }
}
