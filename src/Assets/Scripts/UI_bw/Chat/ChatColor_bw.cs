/// <summary>
/// 聊天文字颜色: ChatConfig_bw 颜色表的下标
/// </summary>
public enum ChatColor_bw
{
    White = 0,
    Yellow = 1,
    Red = 2,
    Orange = 3,
    Light = 4,
    TQ = 5,
    Channel = 6,
}
