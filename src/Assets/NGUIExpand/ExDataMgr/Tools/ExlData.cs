/*
 * Stores one loaded table as an array of rows of boxed cells, plus a map from column names to
 * column numbers, and answers lookups by row ID or by row position. Row IDs are the values in
 * column 0; Init maps each ID to its row position. Until Init runs, GetRowByIndex treats an ID as
 * a position. GetField, GetRowByIndex and GetRowByNum return null when the ID, row or column is
 * out of range.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//用于存储Exl表格数据
[Serializable]
public class ExlData_bw
{
    //ID字典
    [NonSerialized]
    Dictionary<int, int> _indexList = null;


    //行数据数组
    public ExlRow_bw[] RowList;

    //字段id类型字典
    public List<string> FieldTypeList;

    //字段名称与行的对应
    public Dictionary<string, int> FieldNameList;

    /// <summary>
    /// Reverse lookup that scans FieldNameList; it returns the first name mapped to this column, in
    /// enumeration order, or null.
    /// </summary>
    public string GetFiledName(int field)
    {
        foreach (KeyValuePair<string, int> kv in FieldNameList)
        {
            if(kv.Value == field)
                return kv.Key;
        }
        return null;
    }

    public int GetFieldType(int field)
    {
        // Reads row 0's cell at that column and casts it to int, so it needs at least one row and
        // an int in that cell.
        return (int)RowList[0].GetRowField(field);
    }

    /// <summary>
    /// 通过ID和列名查询内容
    /// </summary>
    /// <param name="index"></param>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public object GetField(int index,string fieldName)
    {
        int field = 0;

        // An unknown column name gives null, the same result as an unknown ID.
        if (GetFieldByName(fieldName, out field))
        {
            return GetField(index, field);
        }

        return null;
    }

    /// <summary>
    /// 通过ID和列号查询内容
    /// </summary>
    /// <param name="index"></param>
    /// <param name="field"></param>
    /// <returns></returns>
    public object GetField(int index, int field)
    {
        ExlRow_bw row = GetRowByIndex(index);
        if (row != null)
        {
            return row.GetRowField(field);
        }

        return null;
    }

    /// <summary>
    /// 通过ID查询行数据
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public ExlRow_bw GetRowByIndex(int index)
    {
        // Once the index is built, an ID missing from it gives null. Without the index, the ID is
        // taken as a row position, so 3 returns RowList[3].
        if (_indexList != null)
        {
            int nIndex = 0;

            if (_indexList.TryGetValue(index, out nIndex))
            {
                return GetRowByNum(nIndex);
            }
            
        }
        else
        {
            return GetRowByNum(index);
        }
        return null;
    }

    /// <summary>
    /// 获取指定的行号
    /// </summary>
    /// <param name="rowIndex">行</param>
    /// <param name="fieldIndex">列</param>
    /// <returns></returns>
    public object GetFieldByRowAndNum(int rowIndex, int fieldIndex)
    {
        ExlRow_bw row = GetRowByNum(rowIndex);
        if (row != null)
        {
            return row.GetRowField(fieldIndex);
        }
        return null;
    }

    /// <summary>
    /// 通过行号查询行数据
    /// </summary>
    /// <param name="rowIndex"></param>
    /// <returns></returns>
    public ExlRow_bw GetRowByNum(int rowIndex)
    {
        if (rowIndex >= 0 && rowIndex < GetRowCount())
        {
            return RowList[rowIndex];
        }
        return null;
    }

    /// <summary>
    /// 获取列数
    /// </summary>
    /// <returns></returns>
    public int GetFieldCount()
    {
        return FieldNameList.Count;
    }

    /// <summary>
    /// 获取总行数
    /// </summary>
    /// <returns></returns>
    public int GetRowCount()
    {
        return RowList.Length;
    }

    /// <summary>
    /// 通过名称获取列ID
    /// </summary>
    /// <param name="fieldName"></param>
    /// <param name="field"></param>
    /// <returns></returns>
    public bool GetFieldByName(string fieldName, out int field)
    {
        return FieldNameList.TryGetValue(fieldName, out field);
    }

    public bool ContainsIndex(int index)
    {
        // Reads the index built by Init directly; unlike GetRowByIndex, it has no fallback to row
        // positions.
        return _indexList.ContainsKey(index);
    }

    public void Init()
    {
        // Builds the index only once; later calls keep the existing one. Each row's column 0 must
        // hold a boxed int, and IDs must be unique, because Dictionary.Add throws on a repeat.
        // Example: IDs 1010 and 1020 in rows 0 and 1 give {1010→0, 1020→1}, so GetRowByIndex(1020)
        // returns RowList[1].
        if (_indexList == null)
        {
            int nCount = GetRowCount();

            _indexList = new Dictionary<int, int>();

            for (int row = 0; row < nCount; row++)
            {
                int nID = (int)GetFieldByRowAndNum(row, 0);
                _indexList.Add(nID, row); 
            }
        }
    }

}

[Serializable]
public class ExlRow_bw
{
    //字段数据数组
    public object[] FieldList;

    public object GetRowField(int index)
    {
        // The range check makes a column past this row's length return null.
        if (index >= 0 && index < FieldList.Length)
        {
            return FieldList[index];
        }
        return null;
    }
}
