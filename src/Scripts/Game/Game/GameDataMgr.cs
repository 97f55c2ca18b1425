/*
 * Keeps the day and data counter caches, online hang state and apple tree counts on the Game
 * singleton, and rebuilds a copy's monster roster from its scene script. The count update methods
 * change a cached entry first and then raise an event carrying only its key, which listeners
 * resolve through GainDayCountByType_bw or GainDataCountByID_bw, getting -1 for an unknown key.
 * GainMonsterListByCopyID_bw reads the script a GameCopy row names and sorts each Monster entry
 * into monster counts, trap emitter IDs and Cargo entries, following a Cargo's NextCopy through
 * the SuperDoor table. EnterGameHallProcess_bw uses that roster to send a pending offline hang
 * report.
 */
#define __USE_AUTOBLADE__
#define __DISTINCT_DEVICE__
#define __ALPHA_VERSION__
#define __DEVELOPMENT_VERSION__
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 游戏数据管理
/// </summary>
public partial class Game : Singleton<Game>
{

    #region 数据相关
    #region 挂机现象相关
    /// <summary>
    /// Forwards the offline hang state unchanged to HangOfflineActionEvt; the inline notes name the
    /// fields: total monsters, monsters killed, interval between monsters and remaining hang time.
    /// </summary>
    public static void MonitorHangOfflineAction_bw(int copyID,
        int totalNum/*总计怪*/, int finishedNum /*已击杀*/, int interval/*怪物间隔*/,
        int leftTime/*挂机剩余时间*/,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        )
    {
        if (Game.Instance.HangOfflineActionEvt != null)
        {
            Game.Instance.HangOfflineActionEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList,
                monsterList);
        }
    }

    /// <summary>
    /// Passes the whole hang record through instead of separate fields, unlike the other hang
    /// methods.
    /// </summary>
    public static void MonitorHangLastCheck_bw(socket_struct.S2CStructCopyAfk hangInfo)
    {
        if (Game.Instance.HangLastCheckEvt != null)
        {
            Game.Instance.HangLastCheckEvt(hangInfo);
        }
    }
    /// <summary>
    /// 取消挂机操作
    /// </summary>
    public static void MonitorCancelHang_bw(int copyID,
        int totalNum/*总计怪*/, int finishedNum /*已击杀*/, int interval/*怪物间隔*/,
        int leftTime/*挂机剩余时间*/,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        )
    {
        // None of the five methods with this parameter list stores hang state on Game; they only
        // forward the seven values.
        if (Game.Instance.HangCancelEvt != null)
        {
            Game.Instance.HangCancelEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList,
                monsterList);
        }
    }
    /// <summary>
    /// 进行挂机操作
    /// </summary>
    public static void MonitorHangAction_bw(int copyID,
        int totalNum/*总计怪*/, int finishedNum /*已击杀*/, int interval/*怪物间隔*/,
        int leftTime/*挂机剩余时间*/,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        )
    {
        if (Game.Instance.HangActionEvt != null)
        {
            Game.Instance.HangActionEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList,
                monsterList);
        }
    }
    /// <summary>
    /// 加速挂机操作
    /// </summary>
    public static void MonitorHangSpeedUp_bw(int copyID,
        int totalNum/*总计怪*/, int finishedNum /*已击杀*/, int interval/*怪物间隔*/,
        int leftTime/*挂机剩余时间*/,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        )
    {
        // The speed-up method raises HangAccelerateEvt, so subscribers must use that event name.
        if (Game.Instance.HangAccelerateEvt != null)
        {
            Game.Instance.HangAccelerateEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList,
                monsterList);
        }
    }

    /// <summary>
    /// maxTime is stored in _OnlineHangLastTime before notifying; LoadSceneLevelAsync_bw treats a
    /// positive value as an online hang in progress and sends a cancel when the target scene
    /// appears in HangupLimit.
    /// </summary>
    public static void MonitorOnlineHangBegin_bw(float maxTime)
    {
        Game.Instance._OnlineHangLastTime = maxTime;
        if (Game.Instance.OnlineHangBeginEvt != null)
        {
            Game.Instance.OnlineHangBeginEvt();
        }
    }

    public static void MonitorOnlineHangGetExp_bw(long expValue)
    {
        // Experience accumulates across calls, e.g. 200 then 350 leaves _OnlineHangGetExp at 550;
        // the event carries no amount, so listeners read the running total from the field.
        Game.Instance._OnlineHangGetExp += expValue;
        if (Game.Instance.OnlineHangUpdateExpEvt != null)
        {
            Game.Instance.OnlineHangUpdateExpEvt();
        }
    }

    public static void MonitorCancelOnlineHang_bw()
    {
        // Zeroing both fields ends the hang for LoadSceneLevelAsync_bw's check and restarts the
        // experience total, the same reset ClearLocalData_bw performs.
        Game.Instance._OnlineHangLastTime = 0;
        Game.Instance._OnlineHangGetExp = 0;
        if (Game.Instance.CancelOnlineHangEvt != null)
        {
            Game.Instance.CancelOnlineHangEvt();
        }
    }

    public static void MonitorBeginHang_bw(int copyID,
        int totalNum/*总计怪*/, int finishedNum /*已击杀*/, int interval/*怪物间隔*/,
        int leftTime/*挂机剩余时间*/,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        )
    {
        if (Game.Instance.HangBeginEvt != null)
        {
            Game.Instance.HangBeginEvt(copyID, totalNum, finishedNum, interval, leftTime, RewardList,
                monsterList);
        }
    }
    // 铜钱不足
    public static void ErrorGoldNot(int type,string name)
    {
        // The four shortage methods pass type and name unchanged and differ only in the event they
        // raise.
        if (Game.Instance.GetErrorGoldNot != null)
        {
            Game.Instance.GetErrorGoldNot(type, name);
        }
    }

    // 功勋不足
    public static void ErrorExploitNot(int type, string name)
    {
        if (Game.Instance.GetErrorExploitNot != null)
        {
            Game.Instance.GetErrorExploitNot(type, name);
        }
    }
    // 强化石不足
    public static void ErrorFinestoneNot(int type, string name)
    {
        if (Game.Instance.GetErrorFinestoneNot != null)
        {
            Game.Instance.GetErrorFinestoneNot(type, name);
        }
    }
    // 碎片不足
    public static void ErrorChipNot(int type, string name)
    {
        if (Game.Instance.GetErrorChipNot != null)
        {
            Game.Instance.GetErrorChipNot(type, name);
        }
    }

    /// <summary>
    /// Raises GetDailyAwardEvt whatever the length of reward_type, unlike the one-argument
    /// MonitorDailyReward_bw, which reacts only to a one-entry list; dailyReward must not be null.
    /// </summary>
    public static void MonitorDailyRewardNew_bw(int lastReward, socket_struct.S2CStructDailyReward dailyReward,
        List<socket_struct.StructReward> rewardType, int arenaLv)
    {
        // Only the reward_type list is forwarded; the rest of the record is not passed on.
        List<int> rewardList = dailyReward.reward_type;
        if (Game.Instance.GetDailyAwardEvt != null)
        {
            Game.Instance.GetDailyAwardEvt(lastReward, rewardList, rewardType, arenaLv);
        }

    }

    /// <summary>
    /// Apple激活码
    /// </summary>
    public static void UponCodeSuccess(List<socket_struct.StructReward> CodeSucc)
    {

        // Forwards the reward list to CodetoSuccs as received.
        if (Game.Instance.CodetoSuccs != null)
        {
            Game.Instance.CodetoSuccs(CodeSucc);
        }
    }

    /// <summary>
    /// Forwards the three IDs to GetAwardtoSuccs in the order received.
    /// </summary>
    public static void AwardSuccessGB(int actyId, int awardId, int start)
    {
        if (Game.Instance.GetAwardtoSuccs != null)
        {
            Game.Instance.GetAwardtoSuccs(actyId, awardId, start);
        }

    }

    //领取限时活动奖励
    public static void GBAwardNewSuccess(List<socket_struct.StructActivityRewards> NewSuccAwd)
    {
        if (Game.Instance.GetNEwAwardtoSuccs != null)
        {
            Game.Instance.GetNEwAwardtoSuccs(NewSuccAwd);
        }
    }
    public static void GBAwardNewEffect()
    {
        if (Game.Instance.GetNEwAwtoEff != null)
        {
            Game.Instance.GetNEwAwtoEff();
        }
    }
    //领取邮件奖励
    public static void Email_effect(List<socket_struct.StructMail> InfoMailList)
    {
        if (Game.Instance.GetEmailEff != null)
        {
            Game.Instance.GetEmailEff(InfoMailList);
        }
    }

    public static void Email_Neweffect()
    {
        if (Game.Instance.GetNewEmailEff != null)
        {
            Game.Instance.GetNewEmailEff();
        }
    }

    /// <summary>
    /// Reacts only to a reward_type list with exactly one entry by raising ResetDailyAwardEvt; any
    /// other length, including zero, does nothing, and a null list throws on Count.
    /// </summary>
    public static void MonitorDailyReward_bw(socket_struct.S2CStructDailyReward dailyReward)
    {
        List<int> rewardList = dailyReward.reward_type;
        if (rewardList.Count == 1)
        {
            if (Game.Instance.ResetDailyAwardEvt != null)
            {
                Game.Instance.ResetDailyAwardEvt();
            }
        }
    }

    /// <summary>
    /// The int level is widened to long to match UpdateVIPLvDelegate.
    /// </summary>
    public static void MonitorUpdateVIPLv_bw(int lv)
    {
        if (Game.instance.UpdateVIPLvEvt != null)
        {
            Game.instance.UpdateVIPLvEvt(lv);
        }
    }
    public static void MonitorVIPTotalCount_bw(int totalNum)
    {
        if (Game.instance.VIPTotalCountEvt != null)
        {
            Game.instance.VIPTotalCountEvt(totalNum);
        }
    }

    /// <summary>
    /// The day maximum is stored unconditionally; each counter is stored and its event raised only
    /// when the new value differs. With the money count stored as 2, a call with moneyNum 3 and an
    /// unchanged exploitNum updates the money count and raises AlchemyMoneyEvt alone.
    /// </summary>
    public static void MonitorShakeAppleTree_bw(int maxcountOfDay, int moneyNum,int exploitNum,int moneyValue,int critNum)
    {
        Game.instance.MaxAppleTreeDayCount = maxcountOfDay;
        if (Game.instance.CurAppleTreeMoneyDayCount != moneyNum)
        {
            Game.instance.CurAppleTreeMoneyDayCount = moneyNum;            
            if (Game.instance.AlchemyMoneyEvt != null)
            {
                Game.instance.AlchemyMoneyEvt(moneyValue, critNum);
            }            
        }
        if (Game.instance.CurAppleTreeExploitDayCount != exploitNum)
        {
            Game.instance.CurAppleTreeExploitDayCount = exploitNum;
            if (Game.instance.AlchemyStoneEvt != null)
            {
                // The stone event receives the same moneyValue and critNum as the money event,
                // since the call carries one value pair for both.
                Game.instance.AlchemyStoneEvt(moneyValue, critNum);
            }            
        }
    }
    /// <summary>
    /// 每日完成奖励
    /// socket_struct.S2CStructDailyReward dailyReward
    /// </summary>
    /// <param name="dailyReward"></param>
    public static void MonitorDailyReward_bw(int lastReward,socket_struct.S2CStructDailyReward dailyReward,
        List<socket_struct.StructReward> rewardType,int arenaLv)
    {
        List<int> rewardList = dailyReward.reward_type;
        if (rewardList.Count == 1)
        {
        }
        else
        {
            if (Game.Instance.GetDailyAwardEvt != null)
            {
            }
        }
    }
    /// <summary>
    /// Flushes work held back until the hall is entered: offline experience stored by
    /// MonitorOfflineExp_bw, then a pending offline hang copy; zero in either field means nothing
    /// is pending.
    /// </summary>
    public void EnterGameHallProcess_bw()
    {
        if (_OfflineExpToShow != 0)
        {
            OfflineExpNotify_bw(_OfflineExpToShow);
            // Zeroed after notifying so a later hall entry does not show the same experience
            // again.
            _OfflineExpToShow = 0;
        }
        if (_OfflineHangCopyID != 0)
        {
            List<MonsterData_bw> monsterList;
            List<MonsterData_bw> mCrossList;
            List<int> mEmmiteIds = new List<int>();
            // The copy ID is used as both scene ID and copy ID; if GainMonsterListByCopyID_bw
            // returns false, the pending hang is dropped without sending anything.
            if (!GainMonsterListByCopyID_bw(_OfflineHangCopyID, _OfflineHangCopyID, out monsterList, out mCrossList, mEmmiteIds))
            {
                _OfflineHangCopyID = 0;
                return;
            }

            List<socket_struct.StructCount> monsters;
            // Only monster IDs and counts are sent; Cargo entries in mCrossList and trap emitter
            // IDs in mEmmiteIds are not part of the message.
            PBCountMonsterInfo_bw(monsterList, out monsters);
            GameSendMsg.CopyHangActionOff_bw(monsters);
            // Clearing the copy ID after sending makes the report go out once per pending hang.
            _OfflineHangCopyID = 0;
        }
    }

    /// <summary>
    /// Shared by the immediate path in MonitorOfflineExp_bw and the deferred path in
    /// EnterGameHallProcess_bw, so both reach GetOfflineExpEvt the same way.
    /// </summary>
    private void OfflineExpNotify_bw(long expValue)
    {
        if (GetOfflineExpEvt != null)
        {
            GetOfflineExpEvt(expValue);
        }
    }
    #region 次数
    /// <summary>
    /// Linear search of _DayCountInfoList by type: returns the first matching count, or -1 when the
    /// type is absent, so callers must tell -1 apart from a real count of 0.
    /// </summary>
    public static int GainDayCountByType_bw(GC_PlayerDayCount_bw edc)
    {
        foreach (socket_struct.StructDayCount var in Game.Instance._DayCountInfoList)
        {
            if (var.type == (int)edc)
            {
                return var.count;
            }
        }
        return -1;
    }
    // 老虎机
    public void MonitorStartSlotMachine_bw(List<int> slots,socket_struct.StructReward award)
    {
        // 监听
        if (this.StartSlotMachineEvt != null)
        {
            this.StartSlotMachineEvt(slots,award);
        }
    }
    /// <summary>
    /// Same lookup over _DataCountList by id, with -1 for an id that has no entry.
    /// </summary>
    public int GainDataCountByID_bw(GCPlayerCount_bw id)
    {
        foreach (socket_struct.StructCount var in this._DataCountList)
        {
            if (var.id == (int)id)
            {
                return var.count;
            }
        }
        return -1;
    }
    /// <summary>
    /// Overwrites the count of the first cached entry with the same id; an unknown id is not added,
    /// yet listeners are still notified with it. The assignment to var.count compiles only because
    /// StructCount is a reference type, so it edits the cached entry in place.
    /// </summary>
    public void MonitorUpdateDataCount_bw(socket_struct.StructCount dataInfo)
    {
        // 缓存数据修改
        foreach (socket_struct.StructCount var in this._DataCountList)
        {
            if (var.id == dataInfo.id)
            {
                var.count = dataInfo.count;
                break;
            }
        }

        // 监听
        if (this.UpdateDataCountEvt != null)
        {
            this.UpdateDataCountEvt((GCPlayerCount_bw)dataInfo.id);
        }
    }
    /// <summary>
    /// Same in-place update for day counters keyed by type; a type not in the cache is not added,
    /// and listeners are still notified.
    /// </summary>
    public static void MonitorUpdateDayCount_bw(socket_struct.StructDayCount daycount)
    {
        // 缓存数据修改
        foreach (socket_struct.StructDayCount var in Game.Instance._DayCountInfoList)
        {
            if (daycount.type == var.type)
            {
                var.count = daycount.count;
                break;
            }
        }

        // 监听
        if (Game.Instance.UpdateDayCountEvt != null)
        {
            Game.Instance.UpdateDayCountEvt((GC_PlayerDayCount_bw)daycount.type);
        }
    }

    /// <summary>
    /// Stores the given list object itself rather than a copy, so later changes the caller makes to
    /// dclist also change the cache.
    /// </summary>
    public static void MonitorResetDayCount_bw(List<socket_struct.StructDayCount> dclist)
    {
        Game.Instance._DayCountInfoList = dclist;
        if (Game.Instance.ResetDayCountEvt != null)
        {
            Game.Instance.ResetDayCountEvt();
        }
    }
    /// <summary>
    /// Sets all three apple tree counters without raising an event, unlike
    /// MonitorShakeAppleTree_bw; later shake calls compare against these values to decide which
    /// events to raise.
    /// </summary>
    public static void MonitorResetAppleTree_bw(int maxcountOfDay,int moneyNum,int exploitNum)
    {
        Game.instance.MaxAppleTreeDayCount = maxcountOfDay;
        Game.instance.CurAppleTreeMoneyDayCount = moneyNum;
        Game.instance.CurAppleTreeExploitDayCount = exploitNum;
    }
    #endregion
    #region 杀怪库
    /// <summary>
    /// Returns an empty string rather than null when the Monsters table has no row for the ID or
    /// its B_Name field is null.
    /// </summary>
    public static string GainMonsterName_bw(int monsterID)
    {

        ExlRow_bw row = ExlDataMgr.Monsters.GetRowByIndex(monsterID);
        if (row == null)
        {
            return string.Empty;
        }

        if (row.GetRowField(ExlField_Monsters.B_Name) == null)
        {
            return string.Empty;
        }

        return row.GetRowField(ExlField_Monsters.B_Name).ToString();
    }

    /// <summary>
    /// Returns the first entry whose ID matches, or null when the list is null or has no match;
    /// callers use the null result to decide whether to create an entry.
    /// </summary>
    public static MonsterData_bw GainMonsterNum_bw(List<MonsterData_bw> monsterList, int monsterID)
    {
        if (monsterList != null)
        {
            foreach (MonsterData_bw var in monsterList)
            {
                if (var.ID == monsterID)
                {
                    return var;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Adds num to the first entry with a matching ID and returns true; with no match it changes
    /// nothing and returns false. A null list throws.
    /// </summary>
    public static bool CheckMonsterByID_bw(List<MonsterData_bw> monsterList, int monsterID, int num)
    {
        foreach (MonsterData_bw var in monsterList)
        {
            if (var.ID == monsterID)
            {
                var.num += num;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Expands one Monster object into per-ID counts. MonID holds '#'-separated IDs and MonNum (or
    /// num when MonNum is absent) the total; the IDs are used in turn until the total is spent.
    /// Example: MonID "5#7" with MonNum 3 adds 2 to ID 5 and 1 to ID 7.
    /// </summary>
    public static void ParseMonsterObj_bw(List<MonsterData_bw> infoList, JSONObject jMonsterObj, int copyID)
    {
        if (jMonsterObj == null)
        {
            return ;
        }
        
        string matchID = jMonsterObj["MonID"].ToString();
        int monsterNum = 0;
        // With neither count key present monsterNum stays 0 and the object adds nothing.
        if (jMonsterObj.ContainsKey("MonNum"))
        {
            monsterNum = int.Parse(jMonsterObj["MonNum"].ToString());
        }
        else if (jMonsterObj.ContainsKey("num"))
        {
            monsterNum = int.Parse(jMonsterObj["num"].ToString());
        }
        // Split keeps empty pieces, so "5##7" yields three pieces, the middle one empty.
        string[] monsterList = matchID.Split('#');
        if (monsterNum > 0)
        {
            // 已经保存的怪物数据不再保存
            if (infoList == null)
            {
                infoList = new List<MonsterData_bw>();
            }

            int count = 0;
            while (monsterNum > 0)
            {
                // Wraps back to the first ID after the last one, which gives the round-robin
                // order.
                if (count >= monsterList.Length)
                {
                    count = 0;
                }

                // int.Parse throws on an empty or non-numeric piece, such as the empty string a
                // trailing '#' leaves after Split.
                int tmpID = int.Parse(monsterList[count]);
                if (tmpID > 0)
                {
                    // Existing entries are reused, so an ID that appears in several Monster
                    // objects accumulates into one count, and its name is looked up only when the
                    // entry is first created.
                    MonsterData_bw monsterData = Game.GainMonsterNum_bw(infoList, tmpID);
                    if (monsterData == null)
                    {
                        monsterData = new MonsterData_bw();
                        monsterData.sceneid = copyID;
                        monsterData.ID = tmpID;
                        monsterData.num = 0;
                        monsterData.name = GainMonsterName_bw(monsterData.ID);

                        infoList.Add(monsterData);
                    }
                    monsterData.num++;
                    monsterNum--;
                }
                else
                {
                    // A zero or negative ID stops the expansion; counts already added for this
                    // object stay in the list.
                    Debug.LogError("monst id is zero");
                    break;
                }

                count++;
            }
        }
    }
    /// <summary>
    /// Collects each positive CopyID from GameCopy rows whose TownsType equals GCType_PK and
    /// returns one at random; with no such row, or no GameCopy table, it returns 1001.
    /// </summary>
    public int GetBattleVSPlayerAsyncScene_bw()
    {
        if (ExlDataMgr.GameCopy != null)
        {
            // Keys are 0, 1, 2 and so on in insertion order, so the dictionary acts as an indexed
            // list for the random pick.
            Dictionary<int, int> idPool = new Dictionary<int, int>();
            for (int i = 0; i < ExlDataMgr.GameCopy.GetRowCount(); i++)
            {
                ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByNum(i);
                if (row != null && row.GetRowField(ExlField_GameCopy.TownsType) != null)
                {
                    int type = int.Parse(row.GetRowField(ExlField_GameCopy.TownsType).ToString());
                    if (type == (int)GameCopyType_bw.GCType_PK)
                    {
                        if (row.GetRowField(ExlField_GameCopy.CopyID) != null)
                        {
                            int copyID = int.Parse(row.GetRowField(ExlField_GameCopy.CopyID).ToString());
                            if (copyID > 0)
                            {
                                idPool.Add(idPool.Count, copyID);
                            }
                        }
                    }
                }
            }
            
            // Unity's integer Random.Range excludes the upper bound, so id falls in 0 to Count-1;
            // with Count 0 it yields 0 and the guard below skips the lookup.
            int id = UnityEngine.Random.Range(0, idPool.Count);
            if (idPool.Count > 0)
            {
                return idPool[id];
            }
        }
        return 1001;
    }

    /// <summary>
    /// Adds each '#'-separated ID from emitter_ids to infoList, skipping empty pieces and IDs
    /// already present; e.g. "3##4#3" adds 3 and 4 once each. Objects without emitter_ids are
    /// ignored.
    /// </summary>
    public static void ParseEmitterIDList_bw(List<int> infoList, JSONObject jMonsterObj, int copyID)
    {
        if (jMonsterObj == null || !jMonsterObj.ContainsKey("emitter_ids"))
        {
            return;
        }

        string matchID = jMonsterObj["emitter_ids"].ToString();
        string[] emitterIDList = matchID.Split('#');
        if (infoList == null)
        {
            infoList = new List<int>();
        }

        if (emitterIDList != null)
        {
            for (int i = 0; i < emitterIDList.Length; i++)
            {
                string idInfo = emitterIDList[i];
                if (!string.IsNullOrEmpty(idInfo))
                {
                    int id = int.Parse(idInfo);
                    if (!infoList.Contains(id))
                    {
                        infoList.Add(id);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Records a Cargo object as one entry with num 1; a later object with the same ID leaves that
    /// entry unchanged rather than counting up, unlike ParseMonsterObj_bw. IDs of 0 or less are
    /// ignored.
    /// </summary>
    public static void ParseMCrossObj_bw(List<MonsterData_bw> infoList, JSONObject jMonsterObj, int copyID)
    {
        if (jMonsterObj == null)
        {
            return;
        }

        int id = int.Parse(jMonsterObj["MonID"].ToString());
        if (id > 0)
        {            
            MonsterData_bw monsterData = GainMonsterNum_bw(infoList, id);
            if (monsterData == null)
            {
                if (infoList == null)
                {
                    infoList = new List<MonsterData_bw>();
                }
                monsterData = new MonsterData_bw();
                monsterData.ID = id;
                monsterData.num = 1;
                monsterData.sceneid = copyID;

                infoList.Add(monsterData);
            }
        }
    }

    /// <summary>
    /// Returns the NextCopy value of a Cargo object whose cargo type is GC_SuddenCopy, and 0 for
    /// other objects, other cargo types or a non-positive MonID; callers treat a positive result as
    /// another copy to scan.
    /// </summary>
    public static int GainFollowingCopyID_bw(JSONObject jMonsterObj)
    {
        if (jMonsterObj != null && jMonsterObj!=null && jMonsterObj.ContainsKey("MonStyle")
            && jMonsterObj["MonStyle"].ToString() == "Cargo")
        {
            int id = int.Parse(jMonsterObj["MonID"].ToString());
            if (id > 0)
            {
                int cargoType = GainCargoType_bw(id);
                if (cargoType == (int)GCCargoType_bw.GC_SuddenCopy)
                {
                    return int.Parse(jMonsterObj["NextCopy"].ToString());
                }                
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the CargoType field of the Cargo table row, or 0 when the ID is not positive or the
    /// table, row or field is missing.
    /// </summary>
    public static int GainCargoType_bw(int id)
    {
        if (id > 0 && ExlDataMgr.Cargo != null)
        {            
            ExlRow_bw row = ExlDataMgr.Cargo.GetRowByIndex(id);
            if(row != null)
            {
                if(row.GetRowField(ExlField_Cargo.CargoType) != null)
                {
                    return int.Parse(row.GetRowField(ExlField_Cargo.CargoType).ToString());
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same walk as GainMonsterListByCopyID_bw, but the copy is looked up in the SuperDoor table
    /// and results are appended to lists the caller passes in. It calls itself for each following
    /// copy, so chained Cargo objects are followed to the end; SuperDoor data must not link copies
    /// in a cycle, since each link recurses again.
    /// </summary>
    public static bool GainMonsterListByTransfreCopyID_bw(int sceneID, int copyID, List<MonsterData_bw> monsterList, List<MonsterData_bw> mCrossList, List<int> mEmmiteIds)
    {
        if (monsterList == null)
        {
            monsterList = new List<MonsterData_bw>();
        }
        if (mCrossList == null)
        {
            mCrossList = new List<MonsterData_bw>();
        }

        ExlRow_bw row = ExlDataMgr.SuperDoor.GetRowByIndex(copyID);
        if (row == null)
        {
            return false;
        }

        if (row.GetRowField(ExlField_SuperDoor.UseCopy) == null)
        {
            return false;
        }

        // UseCopy names the scene script, loaded from the Data/Scenes/ folder.
        string name = row.GetRowField(ExlField_SuperDoor.UseCopy).ToString();

        string scriptStr = Singleton<GameDataLoader_bw>.Instance.Load("Data/Scenes/" + name).ToString();
        if (scriptStr == null)
        {
            return false;
        }

        JSONObject obj = JSONConvert.DeserializeObject(scriptStr);
        if (obj == null)
        {
            return false;
        }

        // The script's CopyStructure is an array of blocks, each holding a Monster array; every
        // monster object is sorted by its MonStyle value.
        JSONArray propertyArray = JSONConvert.DeserializeArray(obj["CopyStructure"].ToString());
        for (int i = 0; i < propertyArray.Count; i++)
        {
            JSONObject pObj = JSONConvert.DeserializeObject(propertyArray[i].ToString());
            JSONArray monsterArray = JSONConvert.DeserializeArray(pObj["Monster"].ToString());
            for (int j = 0; j < monsterArray.Count; j++)
            {
                JSONObject jMonsterObj = JSONConvert.DeserializeObject(monsterArray[j].ToString());
                // Cargo objects go to mCrossList and may chain to another copy; all other objects
                // go through ParseMonsterObj_bw, and trap objects contribute emitter IDs first.
                if (jMonsterObj != null && jMonsterObj.ContainsKey("MonStyle")
                    && jMonsterObj["MonStyle"].ToString() == "Cargo")
                {
                    ParseMCrossObj_bw(mCrossList, jMonsterObj, sceneID);
                    int following_id = GainFollowingCopyID_bw(jMonsterObj);
                    if (following_id > 0)
                    {
                        // sceneID is passed unchanged, so entries from chained copies carry the
                        // starting scene's ID.
                        GainMonsterListByTransfreCopyID_bw(sceneID, following_id, monsterList, mCrossList, mEmmiteIds);
                    }
                }
                else
                {
                    if (jMonsterObj != null && jMonsterObj.ContainsKey("MonStyle") &&
                        jMonsterObj["MonStyle"].ToString() == "trap")
                    {
                        ParseEmitterIDList_bw(mEmmiteIds, jMonsterObj, sceneID);
                    }                    
                    ParseMonsterObj_bw(monsterList, jMonsterObj, sceneID);
                }
            }
        }

        // true means only that the copy row and script were found; it does not mean any monster
        // was listed.
        return true;
    }

    /// <summary>
    /// Entry point for a copy in the GameCopy table: the two out lists always start empty, while
    /// mEmmiteIds is appended to as given. Chained copies are handed to the SuperDoor version.
    /// </summary>
    public static bool GainMonsterListByCopyID_bw(int sceneID, int copyID, out List<MonsterData_bw> monsterList, out List<MonsterData_bw> mCrossList, List<int> mEmmiteIds)
    {
        monsterList = new List<MonsterData_bw>();
        mCrossList = new List<MonsterData_bw>();

        if (mEmmiteIds == null)
        {
            mEmmiteIds = new List<int>();
        }

        ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(copyID);
        if (row == null)
        {
            return false;
        }

        if (row.GetRowField(ExlField_GameCopy.UseCopy) == null)
        {
            return false;
        }

        string name = row.GetRowField(ExlField_GameCopy.UseCopy).ToString();

        string scriptStr = Singleton<GameDataLoader_bw>.Instance.Load("Data/Scenes/" + name).ToString();
        if (scriptStr == null)
        {
            return false;
        }

        JSONObject obj = JSONConvert.DeserializeObject(scriptStr);
        if (obj == null)
        {
            return false;
        }

        JSONArray propertyArray = JSONConvert.DeserializeArray(obj["CopyStructure"].ToString());
        for (int i = 0; i < propertyArray.Count; i++)
        {
            JSONObject pObj = JSONConvert.DeserializeObject(propertyArray[i].ToString());
            JSONArray monsterArray = JSONConvert.DeserializeArray(pObj["Monster"].ToString());
            for (int j = 0; j < monsterArray.Count; j++)
            {
                JSONObject jMonsterObj = JSONConvert.DeserializeObject(monsterArray[j].ToString());
                if (jMonsterObj != null && jMonsterObj.ContainsKey("MonStyle")
                    && jMonsterObj["MonStyle"].ToString() == "Cargo")
                {
                    ParseMCrossObj_bw(mCrossList, jMonsterObj, sceneID);
                    int following_id = GainFollowingCopyID_bw(jMonsterObj);
                    if (following_id > 0)
                    {
                        GainMonsterListByTransfreCopyID_bw(sceneID, following_id, monsterList, mCrossList, mEmmiteIds);
                    }
                }
                else
                {
                    if (jMonsterObj != null && jMonsterObj.ContainsKey("MonStyle") &&
                        jMonsterObj["MonStyle"].ToString() == "trap")
                    {
                        ParseEmitterIDList_bw(mEmmiteIds, jMonsterObj, sceneID);
                    }                   
                    ParseMonsterObj_bw(monsterList, jMonsterObj, sceneID);
                }
            }
        }

        return true;
    }
    #endregion
    #region 玩家信息类
    /// <summary>
    /// Linear search of NetHallPlayerInfoList by role_id; returns the first match, or null when the
    /// role is not in the list.
    /// </summary>
    public static socket_struct.StructPlayerInfo GetPlayerInfo_bw(long rolePlayerID)
    {
        socket_struct.StructPlayerInfo retInfo = null;
        for (int i = 0; i < NetHallPlayerInfoList.Count; i++)
        {
            if (rolePlayerID == NetHallPlayerInfoList[i].role_id)
            {
                retInfo = NetHallPlayerInfoList[i];
                break;
            }
        }
        return retInfo;
    }
    #endregion
    #region 展示VIP相关
    /// <summary>
    /// Turns each monster entry into an id/count pair in list order, e.g. ID 5 with num 2 becomes
    /// id 5, count 2; a null input throws.
    /// </summary>
    public static void PBCountMonsterInfo_bw(List<MonsterData_bw> monsterList,out List<socket_struct.StructCount> monsters)
    {
        monsters = new List<socket_struct.StructCount>();
        foreach (MonsterData_bw var in monsterList)
        {
            socket_struct.StructCount count = new socket_struct.StructCount();
            count.id = var.ID;
            count.count = var.num;
            monsters.Add(count);
        }
    }
    #endregion
    #endregion
    #endregion

    //获取登陆服务器IP
    #region Login开放SDK必须获取登陆服务器地址
    public static void MonitorGetLoginIp_bw()
    {
        if (Game.instance.GetLoginIpEvt != null)
        {
            Game.instance.GetLoginIpEvt();
        }
    }
    #endregion
}
