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
            PropertyInfo prop = GetType().GetProperty(kv.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object value = row.GetRowField(kv.Value);
            if (prop != null && prop.CanWrite && value != null)
            {
                prop.SetValue(this, Convert.ChangeType(value, prop.PropertyType), null);
            }
        }
    }
}
