/// <summary>
/// VIP 业务类 (Game.VipMgr)
/// </summary>
public class VipManager_bw
{
    private int _VipLevel_Field = 0;

    private VipData_bw _Vip_Field;

    // 今天已购买的PVP次数 (本次登录中)
    private int _BuyPvpNum_Field = 0;

    /// <summary>
    /// 当前 VIP 等级的特权 (Vip 表第 等级+1 行)
    /// </summary>
    public VipData_bw Vip
    {
        get
        {
            if (_Vip_Field == null)
            {
                _Vip_Field = new VipData_bw(_VipLevel_Field + 1);
            }
            return _Vip_Field;
        }
    }

    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
        _VipLevel_Field = 0;
        _Vip_Field = null;
        _BuyPvpNum_Field = 0;
    }

    /// <summary>
    /// 今天还能否购买PVP次数 (已购买次数小于VIP特权的次数)
    /// </summary>
    public bool CanBuyPvp()
    {
        int bought = System.Math.Max(Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyPvpCount), _BuyPvpNum_Field);
        return bought < Vip.Pvp;
    }

    /// <summary>
    /// 购买PVP次数成功: 记一次
    /// </summary>
    public void AddBuyPvpNum()
    {
        _BuyPvpNum_Field = System.Math.Max(Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyPvpCount), _BuyPvpNum_Field) + 1;
    }
}
