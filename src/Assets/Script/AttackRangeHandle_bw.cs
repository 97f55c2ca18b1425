/*
 * Loads every row of ExlDataMgr.AttackAreas into an id-keyed map of AttackPojo_bw, then turns
 * semicolon-separated id strings into lists of those entries. LoadAttackAreaConfig_bw must run
 * first, or every lookup returns an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 攻击区域配置(AttAreas 表)
/// </summary>
public class AttackRangeHandle_bw
{
    private Dictionary<int, AttackPojo_bw> _areas = new Dictionary<int, AttackPojo_bw>();

    /// <summary>
    /// 读取全部攻击区域
    /// </summary>
    public void LoadAttackAreaConfig_bw()
    {
        // Clearing first makes a reload replace the map instead of merging into it. A null table
        // leaves the map empty.
        _areas.Clear();
        ExlData_bw data = ExlDataMgr.AttackAreas;
        if (data == null)
        {
            return;
        }
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            AttackPojo_bw po = new AttackPojo_bw();
            po.LoadConfig_bw(data, data.GetRowByNum(i));
            // Indexer assignment means a later row with a repeated ID overwrites the earlier one
            // instead of throwing.
            _areas[po.ID] = po;
        }
    }

    /// <summary>
    /// 分号分隔的攻击区域Id对应的攻击区域
    /// </summary>
    public List<AttackPojo_bw> GetAttackList_bw(string ids)
    {
        List<AttackPojo_bw> list = new List<AttackPojo_bw>();
        foreach (string id in (ids ?? string.Empty).Split(';'))
        {
            AttackPojo_bw po;
            int key;
            // Non-numeric or unknown parts are skipped. For example, "3;;x;7" yields entries 3 and
            // 7 in that order if both are loaded, and a repeated id is added twice.
            if (int.TryParse(id, out key) && _areas.TryGetValue(key, out po))
            {
                list.Add(po);
            }
        }
        return list;
    }

    /// <summary>
    /// 两点间的平面距离
    /// </summary>
    public static float GetDistance_bw(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x;
        // Only x and y are used, so points that differ only in z are 0 apart.
        float dy = a.y - b.y;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }
}
