/// <summary>
/// 文字显示位置: Text 表 m_nPriority 列中的位序号
/// </summary>
public enum GCTextDisplayType_bw
{
    // 聊天框
    GC_TDT_Chat = 0,
    // 屏幕中央
    GC_TDT_Center = 1,
}
