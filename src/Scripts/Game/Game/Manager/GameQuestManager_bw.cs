/*
 * Holds the client's quest state as reported by the server. Quest objects are created on demand
 * from the Task table and cached, per-monster and per-scene counters track progress, NPC dialogs
 * are stored as packed keys, and a counter field holds the running total for each of the other
 * condition types. SetQuestStates_bw rebuilds the five status lists from a full server snapshot,
 * while the daily-quest methods keep a separate list and send requests through GameSendMsg.
 * BeginQuestFactorCount_bw and ClearQuestFactorCount_bw open and close the counters that
 * SetQuestFactorCount_bw fills in, and Clear empties all of it.
 */
using System.Collections.Generic;
using socket_struct;

/// <summary>
/// 任务系统业务类 (Game.QuestMgr)
/// </summary>
public class GameQuestManager_bw
{
    // 任务 id -> 任务
    private Dictionary<int, QuestPojo_bw> _QuestList_Field = new Dictionary<int, QuestPojo_bw>();

    // 怪物 id -> 接任务后击杀数
    private Dictionary<int, int> _KilledMonster_Field = new Dictionary<int, int>();

    // 副本 id -> 接任务后通关次数
    private Dictionary<int, int> _PassedScene_Field = new Dictionary<int, int>();

    // 对过话的 NPC 对话 (npc id * 100000 + 对话 id)
    private HashSet<long> _NpcDialog_Field = new HashSet<long>();

    // 今日的日常任务 id
    public List<int> DailyQuests = new List<int>();

    // 可接的任务 id
    public List<int> CanAcceptQuestList = new List<int>();

    // 还不能接 (条件未达成) 的任务 id
    public List<int> CannotAcceptQuestList = new List<int>();

    // 已接 (未完成) 的任务 id
    public List<int> HasAcceptQuestList = new List<int>();

    // 可交 (目标已达成) 的任务 id
    public List<int> CanFinishQuestList = new List<int>();

    // 已完成的任务 id
    public List<int> HasFinishedQuestList = new List<int>();

    // 今日已做的日常任务数
    public int QuestDayilyNum;

    // 各类任务条件的累计次数
    public int DragonParelCount;
    public int AttributeCount;
    public int PetBeastCount;
    public int EggCount;
    public int PowerCount;
    public int CostDiamondCount;
    public int ScenePassedCount;
    public int StrengthenCount;
    public int BattleVsPlayerCount;
    public int BattleVSPlayerOrAICount;
    public int ArenaCount;
    public int AlchemyCount;
    public int EquipCount;
    public int SkillUpCount;
    public int SkillUpPassiveCount;

    /// <summary>
    /// 任务数据: Task 表没有这个任务时为 null
    /// </summary>
    public QuestPojo_bw GetQuest(int questId)
    {
        // Quest objects stay cached once created, so the Status and Level set on them persist
        // across server updates until Clear.
        QuestPojo_bw quest;
        if (!_QuestList_Field.TryGetValue(questId, out quest))
        {
            // The Task table is checked only on a cache miss; an ID with no row is never cached
            // and returns null on each call.
            if (ExlDataMgr.Task.GetRowByIndex(questId) == null)
            {
                return null;
            }
            quest = new QuestPojo_bw(questId);
            _QuestList_Field[questId] = quest;
        }
        return quest;
    }

    /// <summary>
    /// 任务是否在身上 (已接或可交)
    /// </summary>
    public bool HaveQuest_bw(int questId)
    {
        // Acceptable, unaccepted, finished and unknown quests all count as not held.
        return HasAcceptQuestList.Contains(questId) || CanFinishQuestList.Contains(questId);
    }

    public int GetKilledMonsterCount_bw(int monsterId)
    {
        // TryGetValue leaves count at 0 when the monster is not tracked, so an untracked monster
        // and zero kills both return 0.
        int count;
        _KilledMonster_Field.TryGetValue(monsterId, out count);
        return count;
    }

    public int GetPassSceneCount_bw(int sceneId)
    {
        // Same rule as the monster counter: an untracked scene returns 0.
        int count;
        _PassedScene_Field.TryGetValue(sceneId, out count);
        return count;
    }

    /// <summary>
    /// 副本是否已通关
    /// </summary>
    public bool PassedScene(int sceneId)
    {
        // A scene counts as passed if the quest counter is positive or, when a battle manager
        // exists, it reports the copy passed; the null check lets this run before BattleSysMgr is
        // set.
        return GetPassSceneCount_bw(sceneId) > 0 || (Game.BattleSysMgr != null && Game.BattleSysMgr.IfCopyPassed_bw(sceneId));
    }

    /// <summary>
    /// 是否已和 NPC 进行过这段对话
    /// </summary>
    public bool GetNpcDialogId_bw(int npcId, int dialogId)
    {
        // Key packing example: npc 12 and dialog 3 give 12 * 100000 + 3 = 1200003. The long cast
        // keeps the multiply in 64 bits, and keys stay distinct only for dialog IDs from 0 to
        // 99999.
        return _NpcDialog_Field.Contains((long)npcId * 100000 + dialogId);
    }

    /// <summary>
    /// 接任务: 开始统计它的打怪与通关进度
    /// </summary>
    public void BeginQuestFactorCount_bw(QuestFactor_bw factor)
    {
        // Existing counters are kept, so quests needing the same monster or scene share one
        // counter and a second accept does not reset progress.
        if (factor._factorType == QuestFactorType_bw.MonsterKillNum && !_KilledMonster_Field.ContainsKey(factor.QuestFactorParem1))
        {
            _KilledMonster_Field[factor.QuestFactorParem1] = 0;
        }
        if (factor._factorType == QuestFactorType_bw.ScenePass && !_PassedScene_Field.ContainsKey(factor.QuestFactorParem1))
        {
            _PassedScene_Field[factor.QuestFactorParem1] = 0;
        }
    }

    /// <summary>
    /// 完成任务: 清除它的打怪与通关进度
    /// </summary>
    public void ClearQuestFactorCount_bw(QuestFactor_bw factor)
    {
        // Counters are keyed by monster or scene ID, so this removes the counter for every quest
        // using that ID; reads then return 0 until the server sends a new count.
        if (factor._factorType == QuestFactorType_bw.MonsterKillNum)
        {
            _KilledMonster_Field.Remove(factor.QuestFactorParem1);
        }
        if (factor._factorType == QuestFactorType_bw.ScenePass)
        {
            _PassedScene_Field.Remove(factor.QuestFactorParem1);
        }
    }

    /// <summary>
    /// 任务条件的进度 (服务器): 条件类型, 参数 (怪物, 副本, NPC), 次数 (对话为对话 id)
    /// </summary>
    public void SetQuestFactorCount_bw(S2CStructMissionData data)
    {
        // Condition types not listed in the switch leave all state unchanged.
        switch ((QuestFactorType_bw)data.type)
        {
            case QuestFactorType_bw.MonsterKillNum:
                // Server counts overwrite rather than add, so each message carries the current
                // total; this also creates a counter even if BeginQuestFactorCount_bw never
                // started one.
                _KilledMonster_Field[data.param] = data.count;
                break;
            case QuestFactorType_bw.ScenePass:
                _PassedScene_Field[data.param] = data.count;
                break;
            case QuestFactorType_bw.Dialog:
                // For Dialog, data.count carries the dialog ID, packed the same way
                // GetNpcDialogId_bw reads it; adding a key already in the set changes nothing.
                _NpcDialog_Field.Add((long)data.param * 100000 + data.count);
                break;
            case QuestFactorType_bw.ScenePassCount:
                ScenePassedCount = data.count;
                break;
            case QuestFactorType_bw.Strengthen:
                StrengthenCount = data.count;
                break;
            case QuestFactorType_bw.Alchemy:
                AlchemyCount = data.count;
                break;
            case QuestFactorType_bw.SkillUp:
                SkillUpCount = data.count;
                break;
            case QuestFactorType_bw.SkillUpPassive:
                SkillUpPassiveCount = data.count;
                break;
            case QuestFactorType_bw.Equipment:
                EquipCount = data.count;
                break;
            case QuestFactorType_bw.Pvp:
                BattleVsPlayerCount = data.count;
                break;
            case QuestFactorType_bw.Arena:
                ArenaCount = data.count;
                break;
            case QuestFactorType_bw.ArenaOrPvp:
                BattleVSPlayerOrAICount = data.count;
                break;
            case QuestFactorType_bw.DragonPearl:
                DragonParelCount = data.count;
                break;
            case QuestFactorType_bw.Attribute:
                AttributeCount = data.count;
                break;
            case QuestFactorType_bw.PetBeast:
                PetBeastCount = data.count;
                break;
            case QuestFactorType_bw.Egg:
                EggCount = data.count;
                break;
            case QuestFactorType_bw.Power:
                PowerCount = data.count;
                break;
            case QuestFactorType_bw.CostDiamond:
                CostDiamondCount = data.count;
                break;
        }
    }

    /// <summary>
    /// 任务状态 (服务器): 按状态分入各列表
    /// </summary>
    public void SetQuestStates_bw(List<StructMissionState> missions)
    {
        // All five lists are cleared first, so missions must hold the full set; a quest left out
        // of it drops from every list.
        CanAcceptQuestList.Clear();
        CannotAcceptQuestList.Clear();
        HasAcceptQuestList.Clear();
        CanFinishQuestList.Clear();
        HasFinishedQuestList.Clear();
        foreach (StructMissionState state in missions)
        {
            QuestPojo_bw quest = GetQuest(state.mission_id);
            if (quest == null)
            {
                // Mission IDs with no Task row are skipped and appear in no list.
                continue;
            }
            QuestStatus_bw status = (QuestStatus_bw)state.state;
            // QuestAccepted_bw runs only when a quest moves from a not-held status to Accepted or
            // Finishable. Example: Acceptable to Accepted calls it, while Accepted to Finishable
            // does not, so repeated snapshots do not re-run it.
            if (status == QuestStatus_bw.Accepted || status == QuestStatus_bw.Finishable)
            {
                if (quest.Status != QuestStatus_bw.Accepted && quest.Status != QuestStatus_bw.Finishable)
                {
                    quest.QuestAccepted_bw();
                }
            }
            // Status is assigned after the transition check because that check compares against
            // the old status; RefreshQuestTarget_bw then sees the new one.
            quest.Status = status;
            quest.RefreshQuestTarget_bw();
            // A status outside these five is stored on the quest but added to no list.
            switch (status)
            {
                case QuestStatus_bw.UnAccept:
                    CannotAcceptQuestList.Add(state.mission_id);
                    break;
                case QuestStatus_bw.Acceptable:
                    CanAcceptQuestList.Add(state.mission_id);
                    break;
                case QuestStatus_bw.Accepted:
                    HasAcceptQuestList.Add(state.mission_id);
                    break;
                case QuestStatus_bw.Finishable:
                    CanFinishQuestList.Add(state.mission_id);
                    break;
                case QuestStatus_bw.Finished:
                    HasFinishedQuestList.Add(state.mission_id);
                    break;
            }
        }
    }

    /// <summary>
    /// 今日日常任务 (服务器): 任务, 状态与星级
    /// </summary>
    public void SetDailyQuests_bw(List<StructMissionState> missions)
    {
        // The daily list is replaced wholesale; quests dropped from it keep their cached Status
        // and Level.
        DailyQuests.Clear();
        foreach (StructMissionState state in missions)
        {
            QuestPojo_bw quest = GetQuest(state.mission_id);
            if (quest == null)
            {
                continue;
            }
            quest.Status = (QuestStatus_bw)state.state;
            quest.Level = state.level;
            DailyQuests.Add(state.mission_id);
        }
    }

    /// <summary>
    /// 日常任务放弃或升星的结果 (服务器)
    /// </summary>
    public void SetDailyQuestResult_bw(S2cstructmissionUpStar result, bool giveUp)
    {
        QuestPojo_bw quest = GetQuest(result.mission_id);
        // Only result 1 applies the change; any other result, or a quest with no Task row, leaves
        // state unchanged.
        if (quest == null || result.result != 1)
        {
            return;
        }
        quest.Level = result.level;
        if (giveUp)
        {
            // Giving up sets the quest back to Acceptable, while the star-upgrade path changes
            // only Level.
            quest.Status = QuestStatus_bw.Acceptable;
        }
    }

    /// <summary>
    /// 请求今日日常任务
    /// </summary>
    public void GetDailyQuestData()
    {
        // The request methods below change no local state; the lists and quests update only
        // through the Set methods above.
        GameSendMsg.MissionDailyInit_bw();
    }

    /// <summary>
    /// 放弃日常任务
    /// </summary>
    public void FangQiDailyQuest(int questId, int type)
    {
        GameSendMsg.MissionDailyGiveUp_bw(questId, type);
    }

    /// <summary>
    /// 交日常任务 (type 0 完成, 1 花钻石立即完成)
    /// </summary>
    public void FinishedDailyQuest(int questId, int type)
    {
        GameSendMsg.MissionDailyDeliver_bw(questId, type);
    }

    /// <summary>
    /// 花钻石刷新日常任务星级
    /// </summary>
    public void RefreshDailyQuest(int questId, int type)
    {
        GameSendMsg.MissionDailyUpStar_bw(questId, type);
    }

    /// <summary>
    /// 花钻石刷满日常任务星级
    /// </summary>
    public void RefreshAllDailyQuest(int questId, int type)
    {
        // Sends the same message as RefreshDailyQuest; the two differ only in the type value the
        // caller passes.
        GameSendMsg.MissionDailyUpStar_bw(questId, type);
    }

    /// <summary>
    /// 清除 (断线, 切换账号)
    /// </summary>
    public void Clear()
    {
        // Dropping the cached quest objects also drops their Status and Level, so the next
        // GetQuest builds a fresh object from the Task table.
        _QuestList_Field.Clear();
        _KilledMonster_Field.Clear();
        _PassedScene_Field.Clear();
        _NpcDialog_Field.Clear();
        DailyQuests.Clear();
        CanAcceptQuestList.Clear();
        CannotAcceptQuestList.Clear();
        HasAcceptQuestList.Clear();
        CanFinishQuestList.Clear();
        HasFinishedQuestList.Clear();
        // Each condition counter returns to 0, matching a player with no progress reported yet.
        QuestDayilyNum = 0;
        DragonParelCount = 0;
        AttributeCount = 0;
        PetBeastCount = 0;
        EggCount = 0;
        PowerCount = 0;
        CostDiamondCount = 0;
        ScenePassedCount = 0;
        StrengthenCount = 0;
        BattleVsPlayerCount = 0;
        BattleVSPlayerOrAICount = 0;
        ArenaCount = 0;
        AlchemyCount = 0;
        EquipCount = 0;
        SkillUpCount = 0;
        SkillUpPassiveCount = 0;
    }
}
