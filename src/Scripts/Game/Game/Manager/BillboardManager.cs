/// <summary>
/// 广告公告管理器 (Game.BillboardMgr)
/// </summary>
public class BillboardManager
{
    private bool _ShowNewBillBoard_Field = false;

    /// <summary>
    /// 是否有新公告要显示
    /// </summary>
    public bool ShowNewBillBoard
    {
        get
        {
            return _ShowNewBillBoard_Field;
        }
        set
        {
            _ShowNewBillBoard_Field = value;
        }
    }

    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
        _ShowNewBillBoard_Field = false;
    }
}
