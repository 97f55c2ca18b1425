/// <summary>
/// 公会职务 (成员的 officialType)
/// </summary>
public enum NetCmdEnum
{
    NET_UNION_OFFCIAL = 1,          // 官员
    NET_UNION_VICE_CHAIRMAN = 2,    // 副会长
    NET_UNION_CHAIRMAN = 3,         // 会长
}
