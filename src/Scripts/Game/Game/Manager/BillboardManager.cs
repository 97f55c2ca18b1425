/// <summary>
/// 广告公告管理器 (Game.BillboardMgr)
/// </summary>
public class BillboardManager
{
    /// <summary>
    /// Starts false and returns to false in Clear; nothing in this class sets it to true.
    /// </summary>
    private bool _ShowNewBillBoard_Field = false;
    /// <summary>
    /// Starts as an empty string rather than null, so readers of text get a string before any
    /// notice arrives.
    /// </summary>
    private string _text_Field = string.Empty;

    /// <summary>
    /// 公告内容变化时通知
    /// </summary>
    public event System.Action UpdateBillBoardInfo;

    /// <summary>
    /// 公告内容; 设置后通知显示
    /// </summary>
    public string text
    {
        get
        {
            return _text_Field;
        }
        set
        {
            _text_Field = value;
            // Subscribers are invoked on every assignment, even when the new text equals the old
            // one; with no subscribers the value is stored silently.
            if (UpdateBillBoardInfo != null)
            {
                UpdateBillBoardInfo();
            }
        }
    }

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
        // Writes the backing fields directly, so Clear does not raise UpdateBillBoardInfo the way
        // assigning text does.
        _text_Field = string.Empty;
    }
}
