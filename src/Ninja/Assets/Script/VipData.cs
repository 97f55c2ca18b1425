/*
 * Reads one row of the VIP table into fields once, at construction, and exposes the values through
 * read-only properties. Most flag columns become bools, with any nonzero value counting as true,
 * while the helper column stays an int; the level column is shifted down by one. Property names
 * often differ from the fields they return, so the notes below link each property to its field and
 * column.
 */
using UnityEngine;

public class VipData_bw
{
    string  v_Title            = null;
    int     v_Helper           = 0;   //小助手，0没有，1有
    bool    v_Ten              = false;   //自动摘取，1有
    bool    v_Agold            = false;   //自动高级抽取， 0只有免费，1有
    bool    v_QuestDailyok     = false;   //自动完成任务（精力不足则领取），1有
    int     v_TowerRefresh     = 0;   //爬塔购买刷新次数
    int     v_PurchaseCopy     = 0;   //商城可购买副本次数
    int     v_OfflineExp       = 0;   //离线时间奖励上限（小时）
    int     v_Alchemysummon    = 0;   //炼金召唤师可购买次数
    int     v_OnhookCd         = 0;   //离线修炼cd上限
    int     v_SkillCd          = 0;   //技能升级cd上限
    int     v_StrengthenCd     = 0;   //装备升级cd上限
    int     v_BattleVsPlayer   = 0;   //pvp次数
    int     v_Physical         = 0;   //精力值可购买次数
    int     v_Goldapple         = 0;   //金苹果炼金次数
    int     v_Recharge          = 0;   //充值金额
    int     v_Lv                = 0;
    bool    v_CreateTradeUnion    = false;     //是否可以创建贸易联盟，1有

    /// <summary>
    /// vip构造函数
    /// </summary>
    /// <param name="flag">vip等级</param>
    public VipData_bw(int flag)
    {
        // Every lookup uses flag as the row index, so a single table row supplies all the fields.
        v_Title             = ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Title_Tex).ToString();
        v_Helper            = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Function_5);
        // A column value of 0 gives false and any other value, such as 1 or 2, gives true;
        // Function_3, Function_1 and Function_13 follow the same rule.
        v_Ten               = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Function_4) == 0 ? false : true;
        v_Agold             = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Function_3) == 0 ? false : true;
        v_QuestDailyok      = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Function_1) == 0 ? false : true;
        v_TowerRefresh      = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Buy_5);
        v_PurchaseCopy      = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Buy_4);
        v_OfflineExp        = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Function_2);
        v_Alchemysummon     = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Buy_7);
        v_OnhookCd          = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.WaitCD_3);
        v_SkillCd           = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.WaitCD_2);
        v_StrengthenCd      = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.WaitCD_1);
        v_BattleVsPlayer    = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Buy_3);
        v_Physical          = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Buy_2);
        v_Goldapple         = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Buy_1);
        v_Recharge          = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Charge);
        // Stored one below the table value: a Level cell of 3 yields 3 - 1 = 2.
        v_Lv                = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Level) - 1;

        v_CreateTradeUnion  = (int)ExlDataMgr.Vip.GetFieldByRowAndNum(flag, ExlField_Vip.Function_13) == 0 ? false : true;
    }

    public string TitleTex
    {
        get
        {
            return v_Title;
        }
    }

    /// <summary>
    /// Keeps the raw int from Function_5 rather than converting it to a bool like the other flag
    /// columns.
    /// </summary>
    public int Assistant
    {
        get
        {
            return v_Helper;
        }
    }

    public bool Ten
    {
        get
        {
            return v_Ten;
        }
    }

    public bool CanSummon
    {
        get
        {
            return v_Agold;
        }
    }

    public bool CanTaskDone
    {
        get
        {
            return v_QuestDailyok;    
        }
    }

    /// <summary>
    /// Returns v_TowerRefresh, read from the Buy_5 column.
    /// </summary>
    public int SymbolBuy
    {
        get
        {
            return v_TowerRefresh;
        }
    }

    public int SceneBuy
    {
        get
        {
            return v_PurchaseCopy;
        }
    }

    /// <summary>
    /// Returns v_OfflineExp, read from Function_2.
    /// </summary>
    public int Afk
    {
        get
        {
            return v_OfflineExp;
        }
    }

    /// <summary>
    /// Returns v_Alchemysummon, read from Buy_7.
    /// </summary>
    public int Vocation
    {
        get
        {
            return v_Alchemysummon;
        }
    }

    /// <summary>
    /// Returns v_OnhookCd, read from WaitCD_3.
    /// </summary>
    public int StuffCD
    {
        get
        {
            return v_OnhookCd;
        }
    }

    public int SkillCD
    {
        get
        {
            return v_SkillCd;
        }
    }

    public int EquipCD
    {
        get
        {
            return v_StrengthenCd;
        }
    }

    public int Pvp
    {
        get
        {
            return v_BattleVsPlayer;
        }
    }

    /// <summary>
    /// Returns v_Physical, read from Buy_2.
    /// </summary>
    public int Sinew
    {
        get
        {
            return v_Physical;
        }
    }

    public int Alchemy
    {
        get
        {
            return v_Goldapple;
        }
    }

    /// <summary>
    /// Returns v_Recharge, read from the Charge column.
    /// </summary>
    public int Cost
    {
        get
        {
            return v_Recharge;
        }
    }

    public int Level
    {
        get
        {
            return v_Lv;
        }
    }
    public bool CreateTradeUnion
    {
        get
        {
            return v_CreateTradeUnion;
        }
    }
}
