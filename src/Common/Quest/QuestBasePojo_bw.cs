/*
 * Loads one Task table row into fields, including up to two accept and two finish conditions
 * through AddFactor_bw. The reward methods read the Login row for the role's level, clamped to the
 * row count, and format money and exp through FormatAward_bw; the double version scales both by
 * multipliers that Level selects. ParseDialogList_bw parses speaker:text dialog strings on its
 * own. Init must run first, since every getter and reward method reads what it fills.
 */
using System.Collections.Generic;

/// <summary>
/// 任务基础数据: Task 表的一行 (名称, 等级, 类型, 目标, 接取与完成条件, 奖励)
/// </summary>
public class QuestBasePojo_bw
{
    protected int _id;
    protected string _name;
    protected int _level;
    protected QuestType_bw _type;
    protected int _direct;
    protected int _exp;

    // 目标描述原文, {n} 为第 n 个完成条件的进度
    protected string _target;

    // 替换进度后显示的目标
    protected string _showTarget;

    // 打怪进度 "(当前/总数)"
    protected string _monsterKillNum;

    /// <summary>
    /// Init appends to these lists and never clears them, so it runs once per instance.
    /// </summary>
    protected List<QuestFactor_bw> _acceptFactorArrs = new List<QuestFactor_bw>();
    protected List<QuestFactor_bw> _finishFactorArrs = new List<QuestFactor_bw>();

    /// <summary>
    /// 读取 Task 表中这个任务的一行
    /// </summary>
    public void Init(int id)
    {
        _id = id;
        // The row must exist and each cell must hold a boxed int or string; otherwise a read or
        // cast here throws.
        ExlRow_bw row = ExlDataMgr.Task.GetRowByIndex(id);
        _name = (string)row.GetRowField(ExlField_Task.TaskName);
        _level = (int)row.GetRowField(ExlField_Task.Level);
        _type = (QuestType_bw)(int)row.GetRowField(ExlField_Task.Type);
        _target = (string)row.GetRowField(ExlField_Task.Target);
        _showTarget = _target;
        _direct = (int)row.GetRowField(ExlField_Task.Direct);
        _exp = (int)row.GetRowField(ExlField_Task.Exp);

        AddFactor_bw(_acceptFactorArrs, row, ExlField_Task.Start_1, ExlField_Task.Sta_1_1, ExlField_Task.Sta_1_2);
        AddFactor_bw(_acceptFactorArrs, row, ExlField_Task.Start_2, ExlField_Task.Sta_2_1, ExlField_Task.Sta_2_2);
        AddFactor_bw(_finishFactorArrs, row, ExlField_Task.End_1, ExlField_Task.End_1_1, ExlField_Task.End_1_2);
        AddFactor_bw(_finishFactorArrs, row, ExlField_Task.End_2, ExlField_Task.End_2_1, ExlField_Task.End_2_2);
    }

    // 条件代码为 0 的列为空
    private static void AddFactor_bw(List<QuestFactor_bw> list, ExlRow_bw row, int typeField, int param1Field, int param2Field)
    {
        int type = (int)row.GetRowField(typeField);
        // A type code of 0 marks an unused pair of columns; e.g. Start_1 = 3 and Start_2 = 0 yield
        // one accept condition.
        if (type != 0)
        {
            list.Add(new QuestFactor_bw((QuestFactorType_bw)type, (int)row.GetRowField(param1Field), (int)row.GetRowField(param2Field)));
        }
    }

    /// <summary>
    /// 日常任务的基础奖励: 金币为角色等级的 BasisMoney (Login 表), 经验为 Task 表 Exp
    /// </summary>
    public string GetAwardDailyStr_bw()
    {
        // Clamps the level to the row count: with 100 rows, a level-120 role reads index 100.
        ExlRow_bw row = ExlDataMgr.Login.GetRowByIndex(System.Math.Min(Game.ClientRoleInfo.role_level, ExlDataMgr.Login.GetRowCount()));
        int money = (int)row.GetRowField(ExlField_Login.BasisMoney);
        return FormatAward_bw(money, _exp);
    }

    /// <summary>
    /// 日常任务按星级加倍后的奖励 (Login 表 BasisMoney_n, BasisExp_n 为 n 星的倍数)
    /// </summary>
    public string GetDoubleAwardDailyStr_bw()
    {
        ExlRow_bw row = ExlDataMgr.Login.GetRowByIndex(System.Math.Min(Game.ClientRoleInfo.role_level, ExlDataMgr.Login.GetRowCount()));
        int money = (int)row.GetRowField(ExlField_Login.BasisMoney);
        int moneyTimes = 1;
        int expTimes = 1;
        // Level picks the multiplier columns; any level other than 1, 2 or 3 keeps both
        // multipliers at 1, which gives the base award.
        if (_level == 1)
        {
            moneyTimes = (int)row.GetRowField(ExlField_Login.BasisMoney_1);
            expTimes = (int)row.GetRowField(ExlField_Login.BasisExp_1);
        }
        else if (_level == 2)
        {
            moneyTimes = (int)row.GetRowField(ExlField_Login.BasisMoney_2);
            expTimes = (int)row.GetRowField(ExlField_Login.BasisExp_2);
        }
        else if (_level == 3)
        {
            moneyTimes = (int)row.GetRowField(ExlField_Login.BasisMoney_3);
            expTimes = (int)row.GetRowField(ExlField_Login.BasisExp_3);
        }
        // E.g. BasisMoney 200, BasisMoney_2 3, Exp 50 and BasisExp_2 2 at level 2 give money 600
        // and exp 100.
        return FormatAward_bw(money * moneyTimes, _exp * expTimes);
    }

    private static string FormatAward_bw(int money, int exp)
    {
        // Concatenates label text 3004, the money, a space, label text 3003, then the exp, with no
        // other separators.
        return ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + money + " " + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003) + exp;
    }

    /// <summary>
    /// 解析对话文本 "说话人:文本|说话人:文本"
    /// </summary>
    public static List<QuestDialogData_bw> ParseDialogList_bw(string text)
    {
        List<QuestDialogData_bw> list = new List<QuestDialogData_bw>();
        // Empty text gives one empty segment, which is skipped for lacking a colon, so the list is
        // empty; null text throws.
        foreach (string one in text.Split('|'))
        {
            // Splits at the first colon only, so the text may contain colons: "0:Hi|-1:Go: now"
            // gives (0, "Hi") and (-1, "Go: now").
            int colon = one.IndexOf(':');
            if (colon < 0)
            {
                continue;
            }
            QuestDialogData_bw data = new QuestDialogData_bw();
            // int.Parse throws FormatException if the speaker part is not an integer, which aborts
            // the whole parse.
            data.Mark = int.Parse(one.Substring(0, colon));
            data.DialogStr = one.Substring(colon + 1);
            list.Add(data);
        }
        return list;
    }

    public int ID
    {
        get
        {
            return _id;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
    }

    /// <summary>
    /// 任务等级 (日常任务为星级, 由服务器刷新)
    /// </summary>
    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level = value;
        }
    }

    public QuestType_bw Type
    {
        get
        {
            return _type;
        }
    }

    /// <summary>
    /// 显示的任务目标
    /// </summary>
    public string Target
    {
        get
        {
            return _showTarget;
        }
    }

    /// <summary>
    /// 任务指向的副本 id
    /// </summary>
    public int Direct
    {
        get
        {
            return _direct;
        }
    }
}
