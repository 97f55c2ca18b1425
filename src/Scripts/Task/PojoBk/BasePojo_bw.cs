/*
 * Fills a config object's public properties by name through reflection, either from a table row
 * (field name to column index) or from a JSON object's key and value pairs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 配置行对象基类：按列名填写同名属性
/// </summary>
public class BasePojo_bw
{
    protected int bo;

    public BasePojo_bw()
    {
    }

    /// <summary>
    /// 从表格的一行读取配置
    /// </summary>
    public void LoadConfig_bw(ExlData_bw data, ExlRow_bw row)
    {
        if (row == null)
        {
            return;
        }
        foreach (KeyValuePair<string, int> kv in data.FieldNameList)
        {
            SetField_bw(kv.Key, row.GetRowField(kv.Value));
        }
    }

    /// <summary>
    /// 从JSON对象读取配置(副本场景的刷怪行)
    /// </summary>
    public void LoadConfig_bw(JSONObject obj)
    {
        foreach (KeyValuePair<string, object> kv in obj)
        {
            SetField_bw(kv.Key, kv.Value);
        }
    }

    private void SetField_bw(string name, object value)
    {
        // Case is ignored, so a column named id fills the property Id; names with no writable
        // property, and null values, are skipped.
        PropertyInfo prop = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        if (prop != null && prop.CanWrite && value != null)
        {
            // Convert.ChangeType turns the raw value into the property's type, for example the
            // string "12" into the int 12; a value it cannot convert throws.
            prop.SetValue(this, Convert.ChangeType(value, prop.PropertyType), null);
        }
    }
}
