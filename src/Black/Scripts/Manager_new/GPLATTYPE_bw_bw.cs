/// <summary>
/// 渠道平台类型（客户端设置 Platform）
/// </summary>
public enum GPLATTYPE_bw_bw
{
    /// <summary>
    /// Values run 0-8 and then 10-13; no member has the value 9.
    /// </summary>
    PLAT_NORMAL = 0,
    PLAT_UC = 1,
    PLAT_360 = 2,
    PLAT_DK = 3,
    PLAT_DJ = 4,
    PLAT_GFAN = 5,
    PLAT_WDJ = 6,
    PLAT_ANZHI = 7,
    PLAT_KUPAI = 8,
    PLAT_YYH = 10,
    PLAT_DANGLE = 11,
    PLAT_JIFENG = 12,
    PLAT_OPPO = 13,
}
