/*
 * Maps each EquipMake row's EquipBefore value to that row, so a drawing can be found from the
 * equipment it starts with. Init needs the table to be loaded already, and GetEquipMakeData_bw
 * only reads what Init built.
 */
using System.Collections.Generic;

/// <summary>
/// 装备图纸查找: 装备ID -> EquipMake 表的图纸行
/// </summary>
public class EquipMakeMgr_bw
{
    // 制作前的装备ID 与图纸行的对应
    private Dictionary<int, ExlRow_bw> _EquipMakeList = new Dictionary<int, ExlRow_bw>();

    /// <summary>
    /// 表格加载后建立查找表
    /// </summary>
    public void Init()
    {
        _EquipMakeList.Clear();
        ExlData_bw exlData = ExlDataMgr.EquipMake;
        if (exlData == null)
        {
            return;
        }
        for (int i = 0; i < exlData.GetRowCount(); i++)
        {
            ExlRow_bw row = exlData.GetRowByNum(i);
            // Rows that share an EquipBefore value overwrite each other, so the last such row
            // wins. The unboxing cast needs that column to hold int values.
            _EquipMakeList[(int)row.GetRowField(ExlField_EquipMake.EquipBefore)] = row;
        }
    }

    /// <summary>
    /// 获取装备对应的图纸行
    /// </summary>
    public bool GetEquipMakeData_bw(int equipIndex, out ExlRow_bw row)
    {
        return _EquipMakeList.TryGetValue(equipIndex, out row);
    }
}
