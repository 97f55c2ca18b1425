/*
 * Holds one quest's runtime state on top of QuestBasePojo_bw and answers questions about its
 * accept and finish conditions. Each condition is a QuestFactor_bw whose type picks a test against
 * counters in Game.QuestMgr, the role level, the stock or elapsed time. A quest is acceptable or
 * finishable only when every factor in the matching list passes. QuestAccepted_bw records the
 * accept time and starts the manager's counting for each finish factor, and QuestFinished_bw
 * clears those counts. The parse methods turn a placeholder such as {1} in the target text into a
 * live (done/needed) progress string stored in _showTarget.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务数据结构
/// </summary>
public class QuestPojo_bw: QuestBasePojo_bw
{
    //任务接受时间
    private float _questAcceptTime = 0;
    /// <summary>
    /// Starts as UnAccept and changes through QuestAccepted_bw, QuestFinished_bw or the Status
    /// setter.
    /// </summary>
    private QuestStatus_bw _questStatus = QuestStatus_bw.UnAccept;

    public QuestPojo_bw(int id)
    {
        Init(id);

        if (id == 1003)
        {
            Debug.Log("-------");
        }

        // Fills _showTarget from _target with finish-factor progress as soon as the quest is
        // built.
        RefreshQuestTarget_bw();
    }

    //解析成对话ID
    public bool HaveDialog_bw(int npc, out int dialog)
    {
        // Returns the first Dialog finish factor whose first parameter is this npc; its second
        // parameter is the dialog id. dialog is -1 when nothing matches.
        foreach (QuestFactor_bw q in _finishFactorArrs)
        {
            if (q._factorType == QuestFactorType_bw.Dialog && q.QuestFactorParem1 == npc)
            {
                dialog = q.QuestFactorParem2;
                return true;
            }
        }
        dialog = -1;
        return false;
    }

    /// <summary>
    /// 任务完成条件中是否有与factor相符的条件
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    public bool HaveFinishFactor_bw(QuestFactor_bw factor)
    {
        foreach (QuestFactor_bw q in _finishFactorArrs)
        {
            // A match needs the same type and first parameter, and Dialog also needs the same
            // second parameter. Types not listed in the switch never match, even when the types
            // are equal.
            if (q._factorType == factor._factorType)
            {
                switch (factor._factorType)
                {
                    case QuestFactorType_bw.MonsterKillNum:
                        if (factor.QuestFactorParem1 == q.QuestFactorParem1)
                        {
                            return true;
                        }
                        break;
                    case QuestFactorType_bw.ScenePass:
                        if (factor.QuestFactorParem1 == q.QuestFactorParem1)
                        {
                            return true;
                        }
                        break;
                    case QuestFactorType_bw.Dialog:
                        if (factor.QuestFactorParem1 == q.QuestFactorParem1 &&
                            factor.QuestFactorParem2 == q.QuestFactorParem2)
                        {
                            return true;
                        }
                        break;
                    case QuestFactorType_bw.Strengthen:
                        if (factor.QuestFactorParem1 == q.QuestFactorParem1)
                        {
                            return true;
                        }
                        break;
                    case QuestFactorType_bw.CultureFairy:
                        if (factor.QuestFactorParem1 == q.QuestFactorParem1)
                        {
                            return true;
                        }
                        break;
                    case QuestFactorType_bw.Alchemy:    //炼金
                        if (factor.QuestFactorParem1 == q.QuestFactorParem1)
                        {
                            return true;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 解析任务描述里面对应的文本
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    private string ParseDailyTarget_bw(string t)
    {
        // Returns t with its first placeholder replaced by progress; s holds the placeholder text
        // and q the position of its digit.
        string s = string.Empty;
        int q = -1;
        int len = t.Length;
        string temp = t;
        for (int i = 0; i < len; i++)
        {
            // Only the first '{' is handled, and s is the three characters starting there, e.g.
            // '{2}', so a placeholder is taken to be one digit between braces.
            if (t[i] == '{')
            {
                q = i + 1;
                s = t.Substring(i).Remove(3);
                break;
            }
        }

        if (q != -1)
        {
            char digit = t[q];
            // Subtracting 48 from the character code turns '1'..'9' into 1..9, and index 1 picks
            // the first finish factor. Example: '{2}' selects _finishFactorArrs[1].
            int index = Convert.ToInt32(digit) - 48;
            QuestFactor_bw quest = _finishFactorArrs[index - 1];
            // An Acceptable quest has no progress yet, so the placeholder shows 0 of the target.
            // Kill and scene-pass factors read their target from the second parameter, and every
            // other type from the first.
            if (Status.GetHashCode() == QuestStatus_bw.Acceptable.GetHashCode())
            {
                if (quest._factorType == QuestFactorType_bw.ScenePass || quest._factorType == QuestFactorType_bw.MonsterKillNum)
                {
                    string show = string.Format("({0}/{1})", 0, quest.QuestFactorParem2);
                    temp = temp.Replace(s, show);
                }
                else
                {
                    string show = string.Format("({0}/{1})", 0, quest.QuestFactorParem1);
                    temp = temp.Replace(s, show);
                }
            }
            else
            {
                //开始替换文本文本
                string show = null;
                // Progress is capped at the target with Mathf.Min, e.g. 7 kills against a target
                // of 5 shows (5/5).
                switch (quest._factorType)
                {
                    case QuestFactorType_bw.DragonPearl:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.DragonParelCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Attribute:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.AttributeCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.PetBeast:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.PetBeastCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Egg:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.EggCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Power:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.PowerCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.CostDiamond:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.CostDiamondCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.MonsterKillNum:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.GetKilledMonsterCount_bw(quest.QuestFactorParem1), quest.QuestFactorParem2), quest.QuestFactorParem2);
                        break;
                    case QuestFactorType_bw.ScenePass:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.GetPassSceneCount_bw(quest.QuestFactorParem1), quest.QuestFactorParem2), quest.QuestFactorParem2);
                        break;
                    case QuestFactorType_bw.ScenePassCount:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.ScenePassedCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    // Dialog and unlisted types leave show null, and string.Replace with a null
                    // replacement removes the placeholder from the text.
                    case QuestFactorType_bw.Dialog:
                        break;
                    case QuestFactorType_bw.Strengthen:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.StrengthenCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Pvp:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.BattleVsPlayerCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.ArenaOrPvp:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.BattleVSPlayerOrAICount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Arena:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.ArenaCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Alchemy:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.AlchemyCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.Equipment:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.EquipCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.SkillUp:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.SkillUpCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                    case QuestFactorType_bw.SkillUpPassive:
                        show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.SkillUpPassiveCount, quest.QuestFactorParem1), quest.QuestFactorParem1);
                        break;
                }
                temp = temp.Replace(s, show);
            }
        }

        // Text without '{' comes back unchanged.
        return temp;
    }

    /// <summary>
    /// 开始解析QuestTarget
    /// </summary>
    /// <param name="t"></param>
    private string ParseQuestTarget_bw(string t)
    {
        string s = null;
        int q = -1;
        int len = t.Length;
        string temp = t;
        for (int i = 0; i < len; i++)
        {
            if (t[i] == '{')
            {
                q = i + 1;
                // Same one-digit placeholder lookup as the daily parser, but only kill and
                // scene-pass factors are replaced; any other type keeps the raw placeholder.
                s = t.Substring(i).Remove(3);
                break;
            }
        }

        if (q != -1)
        {
            char digit = t[q];
            int index = Convert.ToInt32(digit) - 48;
            QuestFactor_bw quest = _finishFactorArrs[index - 1];
            string show = null;
            switch (quest._factorType)
            {
                case QuestFactorType_bw.MonsterKillNum:
                    show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.GetKilledMonsterCount_bw(quest.QuestFactorParem1), quest.QuestFactorParem2), quest.QuestFactorParem2);
                    temp = temp.Replace(s, show);
                    // The kill progress string is also kept in _monsterKillNum for use outside the
                    // target text.
                    _monsterKillNum = show;
                    break;
                case QuestFactorType_bw.ScenePass:
                    show = string.Format("({0}/{1})", Mathf.Min(Game.QuestMgr.GetPassSceneCount_bw(quest.QuestFactorParem1), quest.QuestFactorParem2), quest.QuestFactorParem2);
                    temp = temp.Replace(s, show);
                    break;
            }
        }

        return temp;
    }

    /// <summary>
    /// 测试条件
    /// </summary>
    /// <returns></returns>
    private bool TestQuestFactor_bw(QuestFactor_bw factor)
    {
        // Factor types without a test, including CultureFairy and the fairy skill and equipment
        // types, leave flag false, so any list that contains one never passes.
        bool flag = false;
        switch (factor._factorType)
        {
            case QuestFactorType_bw.None:
                flag = true;
                break;
            case QuestFactorType_bw.Strengthen:
                flag = TestStrengthenCount_bw(factor);
                break;
            case QuestFactorType_bw.CultureFairy:
                break;
            case QuestFactorType_bw.ScenePass:
                flag = TestScenePassed_bw(factor);
                break;
            case QuestFactorType_bw.ScenePassCount:
                flag = TestScenePassedCount_bw(factor);
                break;
            case QuestFactorType_bw.Alchemy:
                flag = CheckDivine(factor);
                break;
            case QuestFactorType_bw.LevelUp:
                flag = TestRoleLevel_bw(factor);
                break;
            case QuestFactorType_bw.Dialog:
                flag = TestTalked_bw(factor);
                break;
            case QuestFactorType_bw.MonsterKillNum:
                flag = TestMonsterKillCount_bw(factor);
                break;
            case QuestFactorType_bw.CostItem:
                flag = TestItemCount_bw(factor);
                break;
            case QuestFactorType_bw.Time:
                flag = TestQuestTime_bw(factor);
                break;
            case QuestFactorType_bw.SkillUp:
                flag = TestSkillUpCount_bw(factor);
                break;
            case QuestFactorType_bw.SkillUpPassive:
                flag = TestSkillUpPassiveCount_bw(factor);
                break;
            case QuestFactorType_bw.SkillUpFairy:
                break;
            case QuestFactorType_bw.SkillUpPassiveFairy:
                break;
            case QuestFactorType_bw.Equipment:
                flag = TestEquipCount_bw(factor);
                break;
            case QuestFactorType_bw.EquipmentFairy:
                break;
            case QuestFactorType_bw.Pvp:
                flag = TestBattleVSPlayerCount_bw(factor);
                break;
            case QuestFactorType_bw.Arena:
                flag = TestArenaCount_bw(factor);
                break;
            case QuestFactorType_bw.ArenaOrPvp:
                flag = TestBattleVSPlayerOrAICount_bw(factor);
                break;
            case QuestFactorType_bw.DragonPearl:
                flag = TestDragonParelCount_bw(factor);
                break;
            case QuestFactorType_bw.Attribute:
                flag = TestAttributeCount_bw(factor);
                break;
            case QuestFactorType_bw.PetBeast:
                flag = TestPetBeastCount_bw(factor);
                break;
            case QuestFactorType_bw.Egg:
                flag = TestEggCount_bw(factor);
                break;
            case QuestFactorType_bw.Power:
                flag = TestPowerCount_bw(factor);
                break;
            case QuestFactorType_bw.CostDiamond:
                flag = TestCostDiamondCount_bw(factor);
                break;
        }
        return flag;
    }

    /// <summary>
    /// 测试任务是否可以完成
    /// </summary>
    /// <returns></returns>
    public bool TestQuestCanFinish_bw()
    {
        bool flag = true;
        foreach (QuestFactor_bw q in _finishFactorArrs)
        {
            // &= runs every test instead of stopping at the first failure; an empty list yields
            // true.
            flag &= TestQuestFactor_bw(q);
        }
        return flag;
    }

    /// <summary>
    /// 获取下个可接取任务等级
    /// </summary>
    /// <returns></returns>
    public int GetNextAcceptableQuestLevel_bw()
    {
        int nextLevel = 0;
        foreach (QuestFactor_bw q in _acceptFactorArrs)
        {
            // Returns the first LevelUp accept factor above the current role level, or 0 when none
            // is higher. Example: level 12 with factors 10 then 15 gives 15.
            if (q._factorType == QuestFactorType_bw.LevelUp && q.QuestFactorParem1 > Game.ClientRoleInfo.role_level)
            {
                nextLevel = q.QuestFactorParem1;
                break;
            }
        }

        return nextLevel;
    }

    /// <summary>
    /// 检查任务是否可以接取
    /// </summary>
    /// <returns></returns>
    public bool TestQuestAcceptable_bw()
    {
        bool flag = true;
        foreach (QuestFactor_bw q in _acceptFactorArrs)
        {
            // Same all-must-pass rule as finishing, applied to the accept list; an empty list
            // makes the quest acceptable.
            flag &= TestQuestFactor_bw(q);
        }
        return flag;
    }
    /// <summary>
    /// 完成任务
    /// </summary>
    public void QuestFinished_bw()
    {
        // The status changes first, then the manager's counters for each finish factor are
        // cleared.
        _questStatus = QuestStatus_bw.Finished;
        //开始清除任务的进度
        foreach (QuestFactor_bw q in _finishFactorArrs)
        {
            Game.QuestMgr.ClearQuestFactorCount_bw(q);
        }
    }
    /// <summary>
    /// 接取任务
    /// </summary>
    public void QuestAccepted_bw()
    {
        // Time.time is seconds since the game started; TestQuestTime_bw measures from this value.
        _questAcceptTime = Time.time;
        _questStatus = QuestStatus_bw.Accepted;

        foreach (QuestFactor_bw q in _finishFactorArrs)
        {
            // Counting starts only for finish factors, which the parsers and tests read later.
            Game.QuestMgr.BeginQuestFactorCount_bw(q);
        }
    }

    /// <summary>
    /// 刷新日常任务的显示
    /// </summary>
    public void RefreshDailyQuestTarget_bw()
    {
        // Differs from RefreshQuestTarget_bw by showing zero progress while Acceptable and by
        // covering most counter types.
        _showTarget = ParseDailyTarget_bw(_target);
    }

    /// <summary>
    /// 解析任务描述
    /// </summary>
    public void RefreshQuestTarget_bw()
    {
        _showTarget = ParseQuestTarget_bw(_target);
    }

    //测试消耗钻石是否足够
    private bool TestCostDiamondCount_bw(QuestFactor_bw factor)
    {
        // Counter tests like this one pass once the manager's count reaches or exceeds the first
        // parameter.
        return Game.QuestMgr.CostDiamondCount >= factor.QuestFactorParem1;
    }

    //测试次数是否足够
    private bool TestPowerCount_bw(QuestFactor_bw conditon)
    {
        return Game.QuestMgr.PowerCount >= conditon.QuestFactorParem1;
    }
    //测试次数是否足够
    private bool TestAttributeCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.AttributeCount >= factor.QuestFactorParem1;
    }
    //测试次数是否足够
    private bool TestPetBeastCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.PetBeastCount >= factor.QuestFactorParem1;
    }
    //测试次数是否足够
    private bool TestEggCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.EggCount >= factor.QuestFactorParem1;
    }

    private bool TestDragonParelCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.DragonParelCount >= factor.QuestFactorParem1;
    }

    //测试对战
    private bool TestBattleVSPlayerOrAICount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.BattleVSPlayerOrAICount >= factor.QuestFactorParem1;
    }

    //测试对战
    private bool TestBattleVSPlayerCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.BattleVsPlayerCount >= factor.QuestFactorParem1;
    }

    //测试竞技场
    private bool TestArenaCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.ArenaCount >= factor.QuestFactorParem1;
    }

    private bool TestEquipCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.EquipCount >= factor.QuestFactorParem1;
    }

    private bool TestSkillUpPassiveCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.SkillUpPassiveCount >= factor.QuestFactorParem1;
    }
    private bool TestSkillUpCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.SkillUpCount >= factor.QuestFactorParem1;
    }

    //测试任务时长
    private bool TestQuestTime_bw(QuestFactor_bw factor)
    {
        // Strictly greater: accepted at 100 s with a parameter of 30, it passes only after 130 s.
        // Before QuestAccepted_bw the accept time is 0, so time is counted from game start.
        return Time.time - _questAcceptTime > factor.QuestFactorParem1;
    }

    //测试物品是否足够
    private bool TestItemCount_bw(QuestFactor_bw factor)
    {
        // The first parameter is the item id and the second the count required, taken from the
        // whole stock.
        if (Game.StockTake.GetMaterialItemNum_bw(factor.QuestFactorParem1) >= factor.QuestFactorParem2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 测试打怪数量是否足够
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    private bool TestMonsterKillCount_bw(QuestFactor_bw factor)
    {
        // The first parameter picks the monster and the second is the kill count needed.
        return Game.QuestMgr.GetKilledMonsterCount_bw(factor.QuestFactorParem1) >= factor.QuestFactorParem2;
    }

    /// <summary>
    /// 测试对话是否完成
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    private bool TestTalked_bw(QuestFactor_bw factor)
    {
        // Passes the npc (first parameter) and dialog (second) pair to the manager; the test
        // passes when it returns true.
        return Game.QuestMgr.GetNpcDialogId_bw(factor.QuestFactorParem1, factor.QuestFactorParem2);
    }

    /// <summary>
    /// 测试人物等级是否满足条件
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    private bool TestRoleLevel_bw(QuestFactor_bw factor)
    {
        // The exact level also passes: level 10 meets a parameter of 10.
        return Game.ClientRoleInfo.role_level >= factor.QuestFactorParem1;
    }

    /// <summary>
    /// 测试炼金次数是否足够
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    private bool CheckDivine(QuestFactor_bw factor)
    {
        return Game.QuestMgr.AlchemyCount >= factor.QuestFactorParem1;
    }

    private bool TestScenePassedCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.ScenePassedCount >= factor.QuestFactorParem1;
    }

    /// <summary>
    /// 测试关卡是否通过
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    private bool TestScenePassed_bw(QuestFactor_bw factor)
    {
        // Only whether the scene was passed is tested; the second parameter, used for the progress
        // text, is not checked here.
        return Game.QuestMgr.PassedScene(factor.QuestFactorParem1);
    }

    /// <summary>
    /// 强化数量
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    private bool TestStrengthenCount_bw(QuestFactor_bw factor)
    {
        return Game.QuestMgr.StrengthenCount >= factor.QuestFactorParem1;
    }


    /// <summary>
    /// The setter skips the accept and finish methods, so it neither starts nor clears counters and
    /// does not record the accept time.
    /// </summary>
    public QuestStatus_bw Status
    {
        get
        {
            return _questStatus;
        }
        set
        {
            _questStatus = value;
        }
    }
}
