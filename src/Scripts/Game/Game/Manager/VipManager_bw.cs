/// <summary>
/// VIP 业务类 (Game.VipMgr)
/// </summary>
public class VipManager_bw
{
    private int _VipLevel_Field = 0;

    private VipData_bw _Vip_Field;

    // 累计充值 (服务器 TOTAL_CHARGE)
    private int _CurCost_Field = 0;

    // 今天已购买的PVP次数 (本次登录中)
    private int _BuyPvpNum_Field = 0;

    // 今天已购买的竞技场次数 (本次登录中)
    private int _BuyPveNum_Field = 0;

    // 今天已购买的副本次数 (本次登录中)
    private int _BuySceneNum_Field = 0;

    // 今天已购买的炼金次数 (本次登录中)
    private int _BuyAlchemyNum_Field = 0;

    /// <summary>
    /// 当前 VIP 等级的特权 (Vip 表中 Level-1 等于 VIP 等级的那一行)
    /// </summary>
    public VipData_bw Vip
    {
        get
        {
            if (_Vip_Field == null)
            {
                _Vip_Field = new VipData_bw(GetRowNum_bw(_VipLevel_Field));
            }
            return _Vip_Field;
        }
    }

    /// <summary>
    /// 累计充值金额
    /// </summary>
    public int CurCost
    {
        get
        {
            return _CurCost_Field;
        }
        set
        {
            _CurCost_Field = value;
        }
    }

    /// <summary>
    /// 可以创建贸易联盟的最低 VIP 等级
    /// </summary>
    public int CanCreateTradeUnion
    {
        get
        {
            for (int row = 0; row < ExlDataMgr.Vip.GetRowCount(); row++)
            {
                VipData_bw data = new VipData_bw(row);
                if (data.CreateTradeUnion)
                {
                    return data.Level;
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// 服务器通知的 VIP 等级
    /// </summary>
    public void SetVipLevel_bw(int level)
    {
        if (level != _VipLevel_Field)
        {
            _VipLevel_Field = level;
            _Vip_Field = null;
        }
    }

    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
        _VipLevel_Field = 0;
        _Vip_Field = null;
        _CurCost_Field = 0;
        _BuyPvpNum_Field = 0;
        _BuyPveNum_Field = 0;
        _BuySceneNum_Field = 0;
        _BuyAlchemyNum_Field = 0;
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

    /// <summary>
    /// 今天还能否购买竞技场次数 (与PVP同用VIP特权的对战次数)
    /// </summary>
    public bool CanBuyPve()
    {
        int bought = System.Math.Max(Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyPvaiCount), _BuyPveNum_Field);
        return bought < Vip.Pvp;
    }

    /// <summary>
    /// 购买竞技场次数成功: 记一次
    /// </summary>
    public void AddBuyPveNum()
    {
        _BuyPveNum_Field = System.Math.Max(Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyPvaiCount), _BuyPveNum_Field) + 1;
    }

    /// <summary>
    /// 今天还能否购买副本次数
    /// </summary>
    public bool CanBuyScene()
    {
        return _BuySceneNum_Field < Vip.SceneBuy;
    }

    /// <summary>
    /// 购买副本次数成功: 记一次
    /// </summary>
    public void AddBuySceneNum()
    {
        _BuySceneNum_Field++;
    }

    /// <summary>
    /// VIP 特权能否购买精力
    /// </summary>
    public bool CanBuySinew()
    {
        return Vip.Sinew > 0;
    }

    /// <summary>
    /// VIP 特权能否十连摇 (自动摘取)
    /// </summary>
    public bool CanBuyTen()
    {
        return Vip.Ten;
    }

    /// <summary>
    /// 炼金购买成功: 记 num 次
    /// </summary>
    public void AddBuyAlchemyNum(int num)
    {
        _BuyAlchemyNum_Field += num;
    }

    // VIP 等级所在的行号 (没有这一行时为 -1)
    private static int GetRowNum_bw(int level)
    {
        for (int row = 0; row < ExlDataMgr.Vip.GetRowCount(); row++)
        {
            if ((int)ExlDataMgr.Vip.GetFieldByRowAndNum(row, ExlField_Vip.Level) - 1 == level)
            {
                return row;
            }
        }
        return -1;
    }
}
