/// <summary>
/// 配置表中的一行数据
/// </summary>
public class GameDataBase_bw
{
    // 表中的行, 未读取时为 null
    protected ExlRow_bw _ExlRow_Field;

    /// <summary>
    /// 按 id 读取表中的一行: 没有这一行时返回 false
    /// </summary>
    public bool InitExlData(int id, ExlData_bw exlData)
    {
        _ExlRow_Field = null;
        if (exlData != null)
        {
            _ExlRow_Field = exlData.GetRowByIndex(id);
        }
        return _ExlRow_Field != null;
    }

    /// <summary>
    /// 行中某一列的值, 未读取时为 null
    /// </summary>
    public object GetExlRowField(int field)
    {
        if (_ExlRow_Field == null)
        {
            return null;
        }
        return _ExlRow_Field.GetRowField(field);
    }
}
