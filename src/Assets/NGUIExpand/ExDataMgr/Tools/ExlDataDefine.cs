/*
 * Maps column names to column numbers for several tables, once, inside static constructors. Each
 * ExlField_* class reads its table from an ExlDataMgr property the first time any of its static
 * members is used, and stores each column number in a static readonly int. A field stays 0, and is
 * never recomputed, if the table is null at that moment (because ExlDataMgr.Init has not run or
 * the asset did not load) or if its header name is absent. The helper methods then scan table rows
 * using these numbers.
 */
using System.Collections.Generic;

/// <summary>
/// 定义了表格中每列的信息
/// </summary>
public class ExlField_Activities 
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int IconTex;
    public static readonly int LvText;
    public static readonly int LvLock;
    public static readonly int Text;
    public static readonly int TimeInfo;
    public static readonly int ActivityTime;
    public static readonly int Reward;

    public static readonly int IsScene;
    public static readonly int SysName;
    public static readonly int BeginNotice;
    public static readonly int EndNotice;
    /// <summary>
    /// Column numbers come from the header names in the Activity table. TimeInfo, BeginNotice and
    /// EndNotice are looked up under "Time", "NoticeBegin" and "NoticeEed", and these strings must
    /// match the table's headers.
    /// </summary>
    static ExlField_Activities()
    {
        ExlData_bw Exl_Passive = ExlDataMgr.Activities;

        if (Exl_Passive != null)
        {
            Exl_Passive.GetFieldByName("ID", out ID);
            Exl_Passive.GetFieldByName("Name", out Name);
            Exl_Passive.GetFieldByName("IconTex", out IconTex);
            Exl_Passive.GetFieldByName("LvText", out LvText);
            Exl_Passive.GetFieldByName("LvLock", out LvLock);
            Exl_Passive.GetFieldByName("Text", out Text);
            Exl_Passive.GetFieldByName("Time", out TimeInfo);
            Exl_Passive.GetFieldByName("ActivityTime", out ActivityTime);
            Exl_Passive.GetFieldByName("Reward", out Reward);
            Exl_Passive.GetFieldByName("IsScene", out IsScene);
            Exl_Passive.GetFieldByName("SysName", out SysName);
            Exl_Passive.GetFieldByName("NoticeBegin", out BeginNotice);
            Exl_Passive.GetFieldByName("NoticeEed", out EndNotice);

        }


    }
}

/// <summary>
/// 定义了表格中每列的信息
/// </summary>
public class ExlField_Apple
{
    // ID
    public static readonly int Id;
    // 获得的苹果金钱数量
    public static readonly int GetMoney;
    // 需要的钻石数量
    public static readonly int MoneyBears;
    // 获得的苹果功勋数量
    public static readonly int GetFeats;
    // 需要的钻石数量
    public static readonly int FeatsBears;

    /// <summary>
    /// Same pattern against the Apple table; any header missing from it leaves that field at 0.
    /// </summary>
    static ExlField_Apple()
    {
        ExlData_bw Exl_Passive = ExlDataMgr.Apple;

        if (Exl_Passive != null)
        {
            Exl_Passive.GetFieldByName("Id", out Id);
            Exl_Passive.GetFieldByName("GetMoney", out GetMoney);
            Exl_Passive.GetFieldByName("MoneyBears", out MoneyBears);
            Exl_Passive.GetFieldByName("GetFeats", out GetFeats);
            Exl_Passive.GetFieldByName("FeatsBears", out FeatsBears);
        }
    }
}

/// <summary>
/// 定义了表格中每列的信息
/// </summary>
public class ExlField_Assistant
{

    // ID
    public static readonly int ID;

    // 功能
    public static readonly int Function;

    // 助手功能
    public static readonly int Assistant;

    // VIP等级限制
    public static readonly int VIP;

    // 修改列表
    public static readonly int Modify;

    public static readonly int ButtonName;

    // 是否支持前往
    public static readonly int PayToBack;



    /// <summary>
    /// Resolves the Assistant table's seven columns by header name.
    /// </summary>
    static ExlField_Assistant()
    {
        ExlData_bw Exl_Passive = ExlDataMgr.Assistant;

        if (Exl_Passive != null)
        {
            Exl_Passive.GetFieldByName("ID", out ID);
            Exl_Passive.GetFieldByName("Function", out Function);
            Exl_Passive.GetFieldByName("Assistant", out Assistant);
            Exl_Passive.GetFieldByName("VIP", out VIP);
            Exl_Passive.GetFieldByName("Modify", out Modify);
            Exl_Passive.GetFieldByName("ButtonName", out ButtonName);
            Exl_Passive.GetFieldByName("PayToBack", out PayToBack);
           
        }
    }
}

/// <summary>
/// 定义了表格中每列的信息
/// </summary>
public class ExlField_AssistantReward
{

    // ID
    public static readonly int ID;

    public static readonly int Liveness;

    /// <summary>
    /// Column numbers of the first reward group; GetNextAssistantAwardNum reads only Reward_1_1
    /// among them.
    /// </summary>
    public static readonly int RewardType_1;

    public static readonly int Reward_1_1;

    public static readonly int Reward_1_2;

    public static readonly int RewardType_2;

    public static readonly int Reward_2_1;

    public static readonly int Reward_2_2;

    public static readonly int RewardType_3;

    public static readonly int Reward_3_1;

    public static readonly int Reward_3_2;

    public static readonly int RewardType_4;

    public static readonly int Reward_4_1;

    public static readonly int Reward_4_2;

    public static readonly int RewardType_5;

    public static readonly int Reward_5_1;

    public static readonly int Reward_5_2;

    /// <summary>
    /// Resolves ID, Liveness and the five groups of one reward-type column and two value columns in
    /// the AssistantReward table.
    /// </summary>
    static ExlField_AssistantReward()
    {
        ExlData_bw Exl_Passive = ExlDataMgr.AssistantReward;

        if (Exl_Passive != null)
        {
            Exl_Passive.GetFieldByName("ID", out ID);

            Exl_Passive.GetFieldByName("Liveness", out Liveness);

            Exl_Passive.GetFieldByName("RewardType_1", out RewardType_1);

            Exl_Passive.GetFieldByName("Reward_1_1", out Reward_1_1);

            Exl_Passive.GetFieldByName("Reward_1_2", out Reward_1_2);

            Exl_Passive.GetFieldByName("RewardType_2", out RewardType_2);

            Exl_Passive.GetFieldByName("Reward_2_1", out Reward_2_1);

            Exl_Passive.GetFieldByName("Reward_2_2", out Reward_2_2);

            Exl_Passive.GetFieldByName("RewardType_3", out RewardType_3);

            Exl_Passive.GetFieldByName("Reward_3_1", out Reward_3_1);

            Exl_Passive.GetFieldByName("Reward_3_2", out Reward_3_2);

            Exl_Passive.GetFieldByName("RewardType_4", out RewardType_4);

            Exl_Passive.GetFieldByName("Reward_4_1", out Reward_4_1);

            Exl_Passive.GetFieldByName("Reward_4_2", out Reward_4_2);

            Exl_Passive.GetFieldByName("RewardType_5", out RewardType_5);

            Exl_Passive.GetFieldByName("Reward_5_1", out Reward_5_1);

            Exl_Passive.GetFieldByName("Reward_5_2", out Reward_5_2);
        }
    }


    /// <summary>
    /// Scans every row of AssistantReward. For each row whose ID column equals battleId, it keeps
    /// the Reward_1_1 value if that value is above currentNum, and it returns the smallest kept
    /// value, or -1 if none is kept. Example: rows with ID 7 holding 10, 20 and 30, with currentNum
    /// 15, give 20; with currentNum 30 they give -1. Both cells are cast to int, so they must hold
    /// ints.
    /// </summary>
    public static int GetNextAssistantAwardNum(int battleId, int currentNum)
    {
        List<int> listAwardNum = new List<int>();
        for (int i = 0; i < ExlDataMgr.AssistantReward.GetRowCount(); ++i)
        {
            int dungeon = (int)ExlDataMgr.AssistantReward.GetFieldByRowAndNum(i, ID);

            // Matching is done by scanning rows, so several rows with the same ID each count.
            if (battleId == dungeon)
            {
                int awardNum = (int)ExlDataMgr.AssistantReward.GetFieldByRowAndNum(i, Reward_1_1);

                if (currentNum < awardNum)
                {
                    listAwardNum.Add(awardNum);
                }
            }


        }

        if (listAwardNum.Count > 0)
        {
            // Sorting in ascending order puts the smallest value above currentNum at index 0.
            listAwardNum.Sort();

            return listAwardNum[0];
        }
        else
        {
            return -1;
        }
    }

}

/// <summary>
/// 定义了表格中每列的信息
/// </summary>
public class ExlField_AttrEff
{
    public static readonly int ID;

    public static readonly int Attribute;
    //可以不读以下几列
    //属性精髓显示类型
    public static readonly int Text_1;
    //Rise
    public static readonly int Text_2;
    //Type
    public static readonly int Text_3;
    /// <summary>
    /// Note that the Attribute field reads the column headed "Name".
    /// </summary>
    static ExlField_AttrEff()
    {
        ExlData_bw exlData = ExlDataMgr.AttrEff;
        if (exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Name", out Attribute);
            exlData.GetFieldByName("Text_1", out Text_1);
            exlData.GetFieldByName("Text_2", out Text_2);
            exlData.GetFieldByName("Text_3", out Text_3);
        }
    }

    /// <summary>
    /// Linear scan of AttrEff for the first row whose ID column equals id; it returns that row's
    /// Text_1 cell as a string, or null when no row matches.
    /// </summary>
    public static string GetEffectType(int id)
    {
        ExlData_bw exlData = ExlDataMgr.AttrEff;
        for (int i = 0; i < exlData.GetRowCount(); ++i)
        {
            int effectId = (int)exlData.GetFieldByRowAndNum(i, ExlField_AttrEff.ID);
            if (effectId == id)
            {
                return (string)exlData.GetFieldByRowAndNum(i, ExlField_AttrEff.Text_1);
            }
        }
        return null;
    }

    /// <summary>
    /// True only when attrid is one of the fifteen IDs in the array below; any other value,
    /// including 0, gives false.
    /// </summary>
    public static bool Ratioscale(int attrid)
    {
        //1.生命，2.物攻，3.法功，4.物防，5.法防，6.暴击，7.暴击伤害，8.穿技，9.格挡，10.技能伤害
        int[] ids = new int[]{1010,1020,1030,1040,1050,1060,1070,1080,1090,1100,3000,3010,3020,3030,3040};
        foreach (int item in ids)
        {
            if(attrid == item)
                return true;
        }

        return false;
    }
}

/// <summary>
/// 定义了表格中每列的信息
/// </summary>
public class ExlField_Attribute
{
    // ID
    public static readonly int Id;

    // 等级下限
    public static readonly int Level_Min;

    // 等级上线
    public static readonly int Level_Max;

    // 消费类型
    public static readonly int Cost_Type;

    // 消费数量
    public static readonly int Cost;

    // 提升最小值
    public static readonly int Rise_Min;

    // 提升最大值
    public static readonly int Rise_Max;

    // 培育度最小值
    public static readonly int Pullulate_Min;

    // 培育度最大值
    public static readonly int Pullulate_Max;

    /// <summary>
    /// Reads ExlDataMgr.Attribute, which is the Data/Keep table, not the AttrEff table loaded from
    /// Data/Attribute.
    /// </summary>
    static ExlField_Attribute()
    {
        ExlData_bw exlData = ExlDataMgr.Attribute;
        if (exlData != null)
        {
            exlData.GetFieldByName("ID", out Id);
            exlData.GetFieldByName("Level_Min", out Level_Min);
            exlData.GetFieldByName("Level_Max", out Level_Max);
            exlData.GetFieldByName("Cost_Type", out Cost_Type);
            exlData.GetFieldByName("Cost", out Cost);
            exlData.GetFieldByName("Rise_Min", out Rise_Min);
            exlData.GetFieldByName("Rise_Max", out Rise_Max);
            exlData.GetFieldByName("Pullulate_Min", out Pullulate_Min);
            exlData.GetFieldByName("Pullulate_Max", out Pullulate_Max);
        }
    }

}
