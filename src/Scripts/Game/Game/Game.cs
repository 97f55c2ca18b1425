/*
 * Declares the Game singleton's event hub: each delegate type is paired with a public event, and
 * static Monitor-style methods raise those events on the singleton instance with the arguments
 * they receive. Code that produces a change calls one of these methods, and code that reacts
 * subscribes to the event, so neither needs a reference to the other. An event with no subscribers
 * is null in C#, so each method tests for null before invoking and does nothing when nobody
 * listens. MonitorSplurge_bw and MonitorActivityStatus also build broadcast text from table data,
 * and MonitorStamina_bw updates the cached role energy before notifying.
 */
#define __USE_AUTOBLADE__
#define __DISTINCT_DEVICE__
#define __ALPHA_VERSION__
#define __DEVELOPMENT_VERSION__
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏主逻辑控制
/// </summary>
public partial class Game : Singleton<Game>
{
    #region DelegateDefine START
    /// <summary>
    /// Handlers of OpenEquipCraftUIEvt receive an untyped object that MonitorOpenEquipCraftUI_bw
    /// passes through as given, so each handler must know what type to cast it to.
    /// </summary>
    public delegate void OpenEquipCraftUIDelegate(object obj);
    public event OpenEquipCraftUIDelegate OpenEquipCraftUIEvt;

    /// <summary>
    /// Raised by MonitorTowerBuyCount; like the other parameterless events here it carries no data,
    /// so listeners learn only that something changed and must read the current state elsewhere.
    /// </summary>
    public delegate void TowerBuyCountDelegate();
    public event TowerBuyCountDelegate TowerBuyCountEvt;

    /// <summary>
    /// Raised by MonitorChangePrestige_bw with the prestige value it is given; the value is not
    /// stored on Game.
    /// </summary>
    public delegate void ChangePrestigeDelegate(int prestige);
    public event ChangePrestigeDelegate ChangePrestigeEvt;

    /// <summary>
    /// Raised by MonitorOnGlyFilled_bw, which takes no arguments.
    /// </summary>
    public delegate void MergeGlyFilledDelegate();
    public event MergeGlyFilledDelegate GlyFilledEvt;

    /// <summary>
    /// Raised by CNetWorkListener_bw when the socket reports status 4: after local data is wiped
    /// while a client status is set (skipped if _IsLoginOtherPlace is true), or directly when the
    /// status is still GC_Unknown.
    /// </summary>
    public delegate void DisconnectDelegate();
    public event DisconnectDelegate NetDisconnectEvt;

    public delegate void GetLoginIPDelegate();
    public event GetLoginIPDelegate GetLoginIpEvt;

    /// <summary>
    /// Raised by MonitorProcessAuthSuccess_bw with no data.
    /// </summary>
    public delegate void AuthSuccessDelegate();
    public event AuthSuccessDelegate OnAuthSuccessEvt;

    public delegate void OtherRoleEquipDelegate();
    public event OtherRoleEquipDelegate OtherRoleEquipEvt;

    public delegate void TowerUpdateDelegate();
    public event TowerUpdateDelegate TowerUpdateEvt;

    /// <summary>
    /// Raised by MonitorGetCopyAward_bw; listeners get the caller's list object itself, so changes
    /// they make to it are visible to the caller.
    /// </summary>
    public delegate void GetCopyAwardDelegate(List<socket_struct.StructChapterReward> chapterReward);
    public event GetCopyAwardDelegate GetCopyAwardEvt;

    public delegate void HeroCopyDayCountDelegate();
    public event HeroCopyDayCountDelegate HeroCopyDayCountEvt;

    public delegate void EnableBtnDelegate();
    public event EnableBtnDelegate EnableBtnEvt;

    /// <summary>
    /// Raised by MonitorGainVIPAward_bw with the VIP level it receives.
    /// </summary>
    public delegate void GainVIPAwardDelegate(int Viplevel);
    public event GainVIPAwardDelegate GainVIPAwardEvt;
    /// <summary>
    /// Raised by MonitorUnloadSkill_bw with the skill ID unchanged.
    /// </summary>
    public delegate void UnloadSkillDelegate(int skillId);
    public event UnloadSkillDelegate UnloadSkillEvt;

    public delegate void SetFriendListDelegate();
    public event SetFriendListDelegate SetFriendListEvt;

    public delegate void AddFriendDelegate();
    public event AddFriendDelegate AddFriendEvt;

    /// <summary>
    /// The event for this delegate is named MonitorRemoveFriend_bw, like a raising method, but it
    /// is an event; the static DoRemoveFriend raises it.
    /// </summary>
    public delegate void RemoveFriendDelegate();
    public event RemoveFriendDelegate MonitorRemoveFriend_bw;

    /// <summary>
    /// Raised by MonitorAddFriendApply_bw with the StructFriend record it receives.
    /// </summary>
    public delegate void AddFriendApplyDelegate(socket_struct.StructFriend ays);
    public event AddFriendApplyDelegate AddFriendApplyEvt;

    public delegate void AddFriendApplySuccessDelegate();
    public event AddFriendApplySuccessDelegate AddFriendApplySuccessEvt;

    public delegate void UpdateRuneStoneDelegate();
    public event UpdateRuneStoneDelegate UpdateRuneStoneEvt;

    public delegate void UpdateRuneOpenSizeDelegate();
    public event UpdateRuneOpenSizeDelegate UpdateRuneOpenSizeEvt;

    /// <summary>
    /// The event for this delegate is named UpdateRuneInfoSizeEvt and is raised by
    /// MonitorUpdateRuneInfoSize_bw.
    /// </summary>
    public delegate void UpdateRuneInfoDelegate();
    public event UpdateRuneInfoDelegate UpdateRuneInfoSizeEvt;

    /// <summary>
    /// Raised by MonitorXiLianRune_bw with the item and the Enum_XiLian_Type value unchanged.
    /// </summary>
    public delegate void XiLianRuneDelegate(ClientItem cItem, Enum_XiLian_Type type);
    public event XiLianRuneDelegate XiLianRuneEvt;

    public delegate void HeritageRuneDelegate(ClientItem cItem);
    public event HeritageRuneDelegate HeritageRuneEvt;

    /// <summary>
    /// Raised by MonitorSelectJewelEquip_bw with the item it is given.
    /// </summary>
    public delegate void SelectJewelEquipDelegate(ClientItem cItem);
    public event SelectJewelEquipDelegate SelectJewelEquipEvt;

    public delegate void MergeJewelDelegate();
    public event MergeJewelDelegate MergeJewelEvt;

    /// <summary>
    /// The three jewel slot events identify the slot by number: MakeJewelSlotEvt gets the item ID
    /// and slot, EmbJewelEvt the equipment ID, item ID and slot, and UnloadJewelEvt, raised by
    /// DoGemUnLoad, the equipment ID and slot.
    /// </summary>
    public delegate void MakeJewelSlotDelegate(long itemID, int slotID);
    public event MakeJewelSlotDelegate MakeJewelSlotEvt;

    public delegate void EmbJewelDelegate(long eqipid, long itemID, int slotID);
    public event EmbJewelDelegate EmbJewelEvt;

    public delegate void UnloadJewelDelegate(long eqipid, int slotID);
    public event UnloadJewelDelegate UnloadJewelEvt;

    public delegate void UpdateStarProDelegate();
    public event UpdateStarProDelegate UpdateStarProEvt;

    /// <summary>
    /// Raised through the private OfflineExpNotify_bw, either at once by MonitorOfflineExp_bw when
    /// the city manager is ready, or later by EnterGameHallProcess_bw from the stored
    /// _OfflineExpToShow.
    /// </summary>
    public delegate void GetOfflineExpDelegate(long expValue);
    public event GetOfflineExpDelegate GetOfflineExpEvt;

    /// <summary>
    /// MonitorUpdateDayCount_bw passes the counter's type cast to GC_PlayerDayCount_bw, not its
    /// count; listeners read the new count with GainDayCountByType_bw, since the cache is updated
    /// before the event fires.
    /// </summary>
    public delegate void UpdateDayCountDelegate(GC_PlayerDayCount_bw daycount);
    public event UpdateDayCountDelegate UpdateDayCountEvt;

    /// <summary>
    /// Raised by MonitorResetDayCount_bw after the whole day-count cache has been replaced.
    /// </summary>
    public delegate void ResetDayCountDelegate();
    public event ResetDayCountDelegate ResetDayCountEvt;

    /// <summary>
    /// MonitorUpdateDataCount_bw passes the id cast to GCPlayerCount_bw; the count itself is read
    /// back with GainDataCountByID_bw.
    /// </summary>
    public delegate void UpdateDataCountDelegate(GCPlayerCount_bw dataInfo);
    public event UpdateDataCountDelegate UpdateDataCountEvt;

    /// <summary>
    /// Raised by the instance method MonitorStartSlotMachine_bw with the slot values and the
    /// reward.
    /// </summary>
    public delegate void StartSlotMachineDelegate(List<int> slots, socket_struct.StructReward award);
    public event StartSlotMachineDelegate StartSlotMachineEvt;

    /// <summary>
    /// Five hang delegates share this parameter list: copy ID, total monsters, monsters killed,
    /// interval between monsters, remaining hang time, the reward list and the monster list. Being
    /// distinct types, a delegate instance of one cannot be stored in the event of another, though
    /// one method can subscribe to each.
    /// </summary>
    public delegate void HangOfflineActionDelegate(int copyID,
        int totalNum, int finishedNum, int interval,
        int leftTime,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        );
    public event HangOfflineActionDelegate HangOfflineActionEvt;

    /// <summary>
    /// Raised by MonitorHangLastCheck_bw with the whole S2CStructCopyAfk record instead of separate
    /// fields.
    /// </summary>
    public delegate void HangLastCheckDelegate(socket_struct.S2CStructCopyAfk hangInfo);
    public event HangLastCheckDelegate HangLastCheckEvt;

    /// <summary>
    /// Raised by MonitorDailyRewardNew_bw, which takes the reward_type list out of the
    /// S2CStructDailyReward record and passes it as dailyReward.
    /// </summary>
    public delegate void GetDailyAwardDelegate(int lastReward, List<int> dailyReward,
        List<socket_struct.StructReward> rewardType, int arenaLv);
    public event GetDailyAwardDelegate GetDailyAwardEvt;

    //获取激活码所获道具
    public delegate void GetCodeSucc(
      List<socket_struct.StructReward> CodeSucc
      );
    /// <summary>
    /// Raised by UponCodeSuccess with the reward list it receives.
    /// </summary>
    public event GetCodeSucc CodetoSuccs;

    //获取杀怪库奖励的信息
    public delegate void GetAwardSucc(
      int actyId, int awardId, int start
      );
    /// <summary>
    /// Raised by AwardSuccessGB with the three IDs in the order received.
    /// </summary>
    public event GetAwardSucc GetAwardtoSuccs;

    //领取限时活动奖励
    public delegate void GetNEwAwardSucc(List<socket_struct.StructActivityRewards> NewSuccAwd);
    /// <summary>
    /// Raised by GBAwardNewSuccess; GetNEwAwtoEff below is raised separately by GBAwardNewEffect
    /// and carries no data.
    /// </summary>
    public event GetNEwAwardSucc GetNEwAwardtoSuccs;

    public delegate void GetNEwAwEffect();
    public event GetNEwAwEffect GetNEwAwtoEff;

    //领取邮件奖励
    public delegate void GetEmailEffect(List<socket_struct.StructMail> InfoMailList);
    /// <summary>
    /// Raised by Email_effect with the mail list; GetNewEmailEff is raised separately by
    /// Email_Neweffect.
    /// </summary>
    public event GetEmailEffect GetEmailEff;

    public delegate void GetNewEmailEffect();
    public event GetNewEmailEffect GetNewEmailEff;

    // 铜钱不足
    public delegate void GetErrorGoldNotzcy(int type, string name);
    /// <summary>
    /// The four shortage events share the (type, name) shape and are raised by ErrorGoldNot,
    /// ErrorExploitNot, ErrorFinestoneNot and ErrorChipNot.
    /// </summary>
    public event GetErrorGoldNotzcy GetErrorGoldNot;

    //功勋不足
    public delegate void GetErrorExploitNotzcy(int type, string name);
    public event GetErrorExploitNotzcy GetErrorExploitNot;
    //强化石不足
    public delegate void GetErrorFinestoneNotzcy(int type, string name);
    public event GetErrorFinestoneNotzcy GetErrorFinestoneNot;
    //碎片不足
    public delegate void GetErrorChipNotzcy(int type, string name);
    public event GetErrorChipNotzcy GetErrorChipNot;

    public delegate void ResetDailyAwardDelegate();
    /// <summary>
    /// Raised by the one-argument MonitorDailyReward_bw when the reward_type list holds exactly one
    /// entry.
    /// </summary>
    public event ResetDailyAwardDelegate ResetDailyAwardEvt;

    public delegate void HangBeginDelegate(int copyID,
        int totalNum, int finishedNum, int interval,
        int leftTime,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        );
    /// <summary>
    /// Raised by MonitorBeginHang_bw; the cancel, action and accelerate events below are raised by
    /// MonitorCancelHang_bw, MonitorHangAction_bw and MonitorHangSpeedUp_bw.
    /// </summary>
    public event HangBeginDelegate HangBeginEvt;

    public delegate void HangCancelDelegate(int copyID,
        int totalNum, int finishedNum, int interval,
        int leftTime,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        );
    public event HangCancelDelegate HangCancelEvt;

    public delegate void HangActionDelegate(int copyID,
        int totalNum, int finishedNum, int interval,
        int leftTime,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        );
    public event HangActionDelegate HangActionEvt;

    public delegate void HangAccelerateDelegate(int copyID,
        int totalNum, int finishedNum, int interval,
        int leftTime,
        List<socket_struct.StructAfkReward>
            RewardList,
        List<socket_struct.StructMonsterCount> monsterList
        );
    public event HangAccelerateDelegate HangAccelerateEvt;

    /// <summary>
    /// AlchemyMoneyEvt and AlchemyStoneEvt are both raised by MonitorShakeAppleTree_bw, each only
    /// when its own day counter changed, and both receive the same moneyValue and critNum.
    /// </summary>
    public delegate void AlchemyMoneyDelegate(int moneyValue, int critNum);
    public event AlchemyMoneyDelegate AlchemyMoneyEvt;

    public delegate void AlchemyStoneDelegate(int moneyValue, int critNum);
    public event AlchemyStoneDelegate AlchemyStoneEvt;

    /// <summary>
    /// The three online hang events carry no data: the remaining time and accumulated experience
    /// live in _OnlineHangLastTime and _OnlineHangGetExp, which are set before each event is
    /// raised.
    /// </summary>
    public delegate void OnlineHangBeginDelegate();
    public event OnlineHangBeginDelegate OnlineHangBeginEvt;

    public delegate void OnlineHangUpdateExpDelegate();
    public event OnlineHangUpdateExpDelegate OnlineHangUpdateExpEvt;

    public delegate void CancelOnlineHangDelegate();
    public event CancelOnlineHangDelegate CancelOnlineHangEvt;

    public delegate void GameCityEnterNotifyDelegate();
    public event GameCityEnterNotifyDelegate CityEnterNotifyEvt;

    /// <summary>
    /// Raised by MonitorCityQuit_bw with the role ID it receives.
    /// </summary>
    public delegate void GameCityQuitDelegate(long rolePlayerID);
    public event GameCityQuitDelegate CityQuitEvt;

    /// <summary>
    /// Raised by MonitorGameCityEquip_bw with the role ID plus body and equipment IDs.
    /// </summary>
    public delegate void GameCityEquipDelegate(long rolePlayerID, int roleBodyID, int roleEquipID);
    public event GameCityEquipDelegate GameCityEquipEvt;

    /// <summary>
    /// Raised by MonitorGameCityHideNetPlayer_bw; isHidden is an int forwarded unchanged, not a
    /// bool.
    /// </summary>
    public delegate void GameCityHideNetPlayerDelegate(int isHidden);
    public event GameCityHideNetPlayerDelegate GameCityHideNetPlayerEvt;

    /// <summary>
    /// Raised by MonitorEnterBattleVSPlayerScene_bw; the plain, Async and Scene battle events are
    /// separate, so a handler on one is not called for the others.
    /// </summary>
    public delegate void EnterBattleVSPlayerSceneDelegate();
    public event EnterBattleVSPlayerSceneDelegate EnterBattleVSPlayerSceneEvt;

    public delegate void GetConstellationDelegate();
    public event GetConstellationDelegate GetConstellationEvt;

    public delegate void OpenStarConstellationDelegate(int id);
    public event OpenStarConstellationDelegate OpenStarConstellationEvt;

    public delegate void GameCityEnterDelegate();
    public event GameCityEnterDelegate CityEnterEvt;

    /// <summary>
    /// Raised by MonitorBeginnerGuideUpdate_bw with no data.
    /// </summary>
    public delegate void UpdateGuideDelegate();
    public event UpdateGuideDelegate GuideUpdateEvt;

    public delegate void EnterHallDelegate();
    public event EnterHallDelegate EnterHallEvt;

    public delegate void LeaveHallDelegate();
    public event LeaveHallDelegate LeaveHallEvt;

    public delegate void EnterBattleVSPlayerDelegate();
    public event EnterBattleVSPlayerDelegate EnterBattleVSPlayerEvt;

    public delegate void EnterBattleVSPlayerAsyncDelegate();
    public event EnterBattleVSPlayerAsyncDelegate EnterBattleVSPlayerAsyncEvt;

    /// <summary>
    /// Prestige and level updates are keyed by role ID so one handler can tell which player in the
    /// city changed.
    /// </summary>
    public delegate void UpdateCityPrestigeDelegate(long roleId, int prestige);
    public event UpdateCityPrestigeDelegate UpdateCityPrestigeEvt;

    public delegate void UpdateCityLevelDelegate(long roleId, int lv);
    public event UpdateCityLevelDelegate UpdateCityLevelEvt;

    /// <summary>
    /// CenterTipsEndEvt and CenterTipsBeginEvt are raised by MonitorTipsCenterFinish_bw and
    /// MonitorTipsCenterBegin_bw respectively.
    /// </summary>
    public delegate void CenterTipsEndDelegate();
    public event CenterTipsEndDelegate CenterTipsEndEvt;

    public delegate void CentreTipsBeginDelegate();
    public event CentreTipsBeginDelegate CenterTipsBeginEvt;

    /// <summary>
    /// MonitorVIPTotalCount_bw takes an int, and the call widens it to long to fit this delegate.
    /// </summary>
    public delegate void VIPTotalNumDelegate(long totalNum);
    public event VIPTotalNumDelegate VIPTotalCountEvt;

    public delegate void QuestAcceptableDelegate(int qID);
    public event QuestAcceptableDelegate QuestAcceptableEvt;

    /// <summary>
    /// The event is spelled QuestFinishbaleEvt; MonitorQuestFinishable_bw raises it.
    /// </summary>
    public delegate void QuestFinishableDelegate(int qID);
    public event QuestFinishableDelegate QuestFinishbaleEvt;

    public delegate void UpdateConditionDelegate();
    public event UpdateConditionDelegate UpdateConditionEvt;

    public delegate void AcceptQuestDelegate(int qID);
    public event AcceptQuestDelegate AcceptQuestEvt;

    public delegate void FinishQuestDelegate(int qID);
    public event FinishQuestDelegate FinishQuestEvt;

    public delegate void FinishDailyQuestDelegate(int qID);
    public event FinishDailyQuestDelegate FinishDailyQuestEvt;

    public delegate void AbandonDailyQuestDelegate(int qID);
    public event AbandonDailyQuestDelegate AbandonDailyQuestEvt;

    /// <summary>
    /// Raised by MonitorRefreshDailyQuest_bw with the quest ID, status and level as plain ints.
    /// </summary>
    public delegate void RefreshDailyQuestDelegate(int qID, int status, int lv);
    public event RefreshDailyQuestDelegate RefreshDailyQuestEvt;

    public delegate void AcceptDailyQuestDelegate(int qID);
    public event AcceptDailyQuestDelegate AcceptDailyQuestEvt;

    public delegate void GetDailyQuestDelegate();
    public event GetDailyQuestDelegate GetDailyQuestEvt;

    /// <summary>
    /// Raised by MonitorMergeGodGold_bw with the whole merge result record.
    /// </summary>
    public delegate void GodPowerMergeDelegate(socket_struct.S2CStructLifeStoneMerge content);
    public event GodPowerMergeDelegate GodPowerMergeEvt;

    /// <summary>
    /// Raised by MonitorStamina_bw after it has written the value into ClientRoleInfo.energy, so
    /// listeners reading the role info see the new value.
    /// </summary>
    public delegate void UpdateStaminaDelegate(long stamina);
    public event UpdateStaminaDelegate UpdateStaminaEvt;

    /// <summary>
    /// MonitorUpdateVIPLv_bw takes an int level and widens it to long for this delegate.
    /// </summary>
    public delegate void UpdateVIPLvDelegate(long lv);
    public event UpdateVIPLvDelegate UpdateVIPLvEvt;

    /// <summary>
    /// Raised by MonitorUpdateAttrData_bw with the training values and the isSaved flag.
    /// </summary>
    public delegate void UpdateAttrDataDelegate(socket_struct.StructRoleTraining TrainVal, bool isSaved);
    public event UpdateAttrDataDelegate UpdateAttrDataEvt;

    /// <summary>
    /// Raised by MonitorUpdateGodGold_bw with the sequence list and the ENUM_ANGEL_OPERATE value.
    /// </summary>
    public delegate void UpdateGodPowerDelegate(List<int> seqList, ENUM_ANGEL_OPERATE operate);
    public event UpdateGodPowerDelegate UpdateGodPowerEvt;

    public delegate void UpdateGodPowerEquipDelegate();
    public event UpdateGodPowerEquipDelegate UpdateGodPowerEquipEvt;

    public delegate void GetTreasureListDelegate();
    public event GetTreasureListDelegate GetTreasureListEvt;

    public delegate void UpdateSkillDataDelegate(int index);
    public event UpdateSkillDataDelegate UpdateSkillDataEvt;

    public delegate void AddTicketDelegate();
    public event AddTicketDelegate AddTicketEvt;

    public delegate void SubTicketDelegate();
    public event SubTicketDelegate SubTicketEvt;

    public delegate void ChangeHonorDelegate();
    public event ChangeHonorDelegate ChangeHonorEvt;

    public delegate void ChangeBattleAttrDelegate();
    public event ChangeBattleAttrDelegate ChangeBattleAttrEvt;

    public delegate void ChangeDiamondDelegate();
    public event ChangeDiamondDelegate ChangeDiamondEvt;

    public delegate void ChangeTicketDelegate();
    public event ChangeTicketDelegate ChangeTicketEvt;

    public delegate void AddDiamondDelegate();
    public event AddDiamondDelegate AddDiamondEvt;

    public delegate void SubDiamondDelegate();
    public event SubDiamondDelegate SubDiamondEvt;

    /// <summary>
    /// Center broadcast target: MonitorAfficheDisplayCenter_bw raises it, and MonitorSplurge_bw,
    /// MonitorActivityStatus and the GM notice fallbacks go through that method.
    /// </summary>
    public delegate void AfficheDisplayCenterDelegate(int txtID, string txt, int colorVal);
    public event AfficheDisplayCenterDelegate AfficheDisplayCenterEvt;

    /// <summary>
    /// Raised by MonitorChangeRoleLevelExp_bw; lvUp is passed through unchanged.
    /// </summary>
    public delegate void ChangeRoleLevelExpDelegate(bool lvUp);
    public event ChangeRoleLevelExpDelegate ChangeRoleLevelExpEvt;

    public delegate void ChangeMoneyDelegate();
    public event ChangeMoneyDelegate ChangeMoneyEvt;

    public delegate void ChangeGodGoldPackageSizeDelegate();
    public event ChangeGodGoldPackageSizeDelegate ChangeGodGoldPackageSizeEvt;

    /// <summary>
    /// Raised by MonitorPromptCenter_bw, which ShowComplexTxt_bw calls when a text's center bit is
    /// set and CNetWorkListener_bw calls on each socket state change.
    /// </summary>
    public delegate void DisplayPromptCenterDelegate(int txtID, string txt, int colorVal);
    public event DisplayPromptCenterDelegate DisplayPromptCenterEvt;

    /// <summary>
    /// Raised by the instance method MonitorServerErrCode_bw with the error code as received.
    /// </summary>
    public delegate void ServerErrCodeDelegate(int errCode);
    public event ServerErrCodeDelegate ServerErrCodeEvt;

    /// <summary>
    /// Raised by MonitorConnectToServer_bw with the status value it receives.
    /// </summary>
    public delegate void ConnectToServerDelegate(int status);
    public event ConnectToServerDelegate ConnectToServerProcessEvt;

    /// <summary>
    /// Raised by MonitorItemTips_bw with the parent object, item, position and offset as given.
    /// </summary>
    public delegate void ItemTipsDelegate(GameObject parentObj, ClientItemSeed cItem, Vector3 pos, float offsetVal);
    public event ItemTipsDelegate ItemTipsEvt;

    /// <summary>
    /// LoginAwardTipsEvt takes the same parameters as ItemTipsEvt except that the item is replaced
    /// by a content string.
    /// </summary>
    public delegate void LoginAwardTipsDelegate(GameObject parentObj, string content, Vector3 pos, float offsetVal);
    public event LoginAwardTipsDelegate LoginAwardTipsEvt;

    public delegate void ChangePackageSizeDelegate();
    public event ChangePackageSizeDelegate ChangePackageSizeEvt;

    public delegate void ChangeJewelPackageSizeDelegate();
    public event ChangeJewelPackageSizeDelegate ChangeJewelPackageSizeEvt;

    //活动商人购买活动物品
    public delegate void BuyActivityMallzxc(int itemId);
    /// <summary>
    /// Raised by BuyActivityMall_bw with the item ID.
    /// </summary>
    public event BuyActivityMallzxc BuyActivityMall;

    //放弃每日任务
    public delegate void MissionDailyGiveUpzxc();
    /// <summary>
    /// Raised by MissionDailyGiveUp_bw with no data.
    /// </summary>
    public event MissionDailyGiveUpzxc MissionDailyFangQi;

    //每日转轮
    public delegate void MissionDailyUpzxc(int questid, int level, int result);
    /// <summary>
    /// Raised by MissionDailyUp_bw with quest ID, level and result in that order.
    /// </summary>
    public event MissionDailyUpzxc MissionDailyRefer;

    //加持精魄
    public delegate void PetUseBlessOilsz(long roleId, int beastId, int state);
    /// <summary>
    /// Raised by PetUseBlessingOil_bw with role ID, beast ID and state in that order.
    /// </summary>
    public event PetUseBlessOilsz PetUseBlessingOil;
    //自动培养
    public delegate void PetanimalAutomatuc(int PetAutomatucStart);
    /// <summary>
    /// PetAutomatuc, PetMaterial and PetEvolution each carry one int and are raised by
    /// PetanimalAutomatuc_bw, PetanimalMaterial_bw and PetanimalEvolution_bw.
    /// </summary>
    public event PetanimalAutomatuc PetAutomatuc;
    //材料培养
    public delegate void PetanimalMaterial(int PetMatstart);
    public event PetanimalMaterial PetMaterial;
    //进化
    public delegate void PetanimalEvolution(int PetEvStart);
    public event PetanimalEvolution PetEvolution;

    /// <summary>
    /// Raised by MonitorItemCountNum_bw with no data.
    /// </summary>
    public delegate void ItemCountDelegate();
    public event ItemCountDelegate ItemCountEvt;


    /// <summary>
    /// The garden events are raised by the MonitorGarden methods; the create, buy and full-level
    /// events carry no data, the others pass their ints unchanged.
    /// </summary>
    public delegate void GardenCreateDelegate();
    public event GardenCreateDelegate GardenCreateEvt;
    //种子升级
    public delegate void GardenLvDelegate(int seedLv);
    public event GardenLvDelegate GardenLvEvt;
    //种子满级
    public delegate void GardenFullLvDelegate();
    public event GardenFullLvDelegate GardenFullLvEvt;
    //种子升神
    public delegate void GardenUpGodDelegate(int PlantId);
    public event GardenUpGodDelegate GardenUpGodEvt;
    //种植植物
    public delegate void GardenPlantTypeDelegate(int PlantType, int TudiId);
    public event GardenPlantTypeDelegate GardenPlantTypeEvt;
    //种子购买
    public delegate void GardenBuySeedDelegate();
    public event GardenBuySeedDelegate GardenBuySeedEvt;
    //种子收获
    public delegate void GardenHarvestDelegate(int seedType, int award, int TudiId);
    public event GardenHarvestDelegate GardenHarvestEvt;
    // 重置土地CD时间
    public delegate void GardenResetLandCDTimeDelegate(int TudiID);
    public event GardenResetLandCDTimeDelegate GardenResetLandCDTimeEvt;

    // 检查版本是否需要进行更新
    public delegate void S2CCheckVersionlyb();
    /// <summary>
    /// Raised by CheckVersion_bw with no data.
    /// </summary>
    public event S2CCheckVersionlyb CheckVer;

    //在线领取 请求
    public delegate void S2CNewOnlinAcy(int rewardId);
    /// <summary>
    /// NewACtyOnline and NewACtyLogin receive a reward ID and are raised by DayOnlineRewardszx_bw
    /// and CommSuccReward_bw.
    /// </summary>
    public event S2CNewOnlinAcy NewACtyOnline;
    //登录领取 请求
    public delegate void S2CNewDayLogin(int rewardId);
    public event S2CNewDayLogin NewACtyLogin;
    // 领取登录有礼返回信息
    public delegate void S2CLoginActy();
    /// <summary>
    /// LoginActivity, NewOnlineDzx and CopyDailyCountzxs carry no data and are raised by
    /// LoginActivity_bw, OnlineDayReward_bw and CopyDyCount_bw.
    /// </summary>
    public event S2CLoginActy LoginActivity;
    // 更新在线奖励
    public delegate void S2CDayOnlines();
    public event S2CDayOnlines NewOnlineDzx;
    // 更新副本每日次数
    public delegate void S2CCopyDyCount();
    public event S2CCopyDyCount CopyDailyCountzxs;

    /// <summary>
    /// Raised by MonitorEnterProcess_bw with no data.
    /// </summary>
    public delegate void ProcessEnterDelegate();
    public event ProcessEnterDelegate ProcessEnterEvt;

    /// <summary>
    /// Raised by MonitorCreateItem_bw before the beginner guide is told about the item.
    /// </summary>
    public delegate void CreateItemDelegate(ClientItem cItem);
    public event CreateItemDelegate CreateItemEvt;

    /// <summary>
    /// Raised by MonitorDeleteItem_bw with the item and the slot ID.
    /// </summary>
    public delegate void DeleteItemDelegate(ClientItem cItem, int slotID);
    public event DeleteItemDelegate DeleteItemEvt;

    public delegate void ChangeItemQualityDelegate(ClientItem cItem, int targetQuality);
    public event ChangeItemQualityDelegate ChangeItemQualityEvt;

    public delegate void ChangeItemDelegate(ClientItem cItem);
    public event ChangeItemDelegate ChangeItemEvt;

    /// <summary>
    /// Raised by MonitorSetItemSlot_bw; srcSlotID passes through as given.
    /// </summary>
    public delegate void SetItemSlotDelegate(ClientItem cItem, int srcSlotID);
    public event SetItemSlotDelegate SetItemSlotEvt;

    public delegate void ChangeItemDataDelegate(ClientItem cItem);
    public event ChangeItemDataDelegate ChangeItemDataEvt;

    public delegate void ShowChatSimpleUIDelegate();
    public event ShowChatSimpleUIDelegate ShowChatSimpleUIEvt;

    /// <summary>
    /// When this event has no subscriber, both GM notice methods show the message through the
    /// center broadcast instead.
    /// </summary>
    public delegate void GameMasterNotifyDelegate(string msg);
    public event GameMasterNotifyDelegate GameMasterNotifyEvt;

    public delegate void ChatPrivateContentDelegate(socket_struct.S2CStructTalkPrivatePlayer content);
    public event ChatPrivateContentDelegate ChatPrivateContentEvt;

    /// <summary>
    /// Raised by MonitorOpenUIPanel_bw with an untyped attribute object and a panel name.
    /// </summary>
    public delegate void OpenUIPanelDelegate(object attr, string name);
    public event OpenUIPanelDelegate OpenUIPanelEvt;

    public delegate void ShowUINodeDelegate(string uiNodeName);
    public event ShowUINodeDelegate ShowUINodeEvt;

    /// <summary>
    /// Raised by MonitorUpdateRoleList_bw with the beInited flag.
    /// </summary>
    public delegate void UpdateRoleListDelegate(bool beInited);
    public event UpdateRoleListDelegate UpdateRoleListEvt;

    /// <summary>
    /// Raised by MonitorPingServerProcess_bw with both time values unchanged.
    /// </summary>
    public delegate void PingServerProcessDelegate(long time, long serverTime);
    public event PingServerProcessDelegate PingServerProcessEvt;

    /// <summary>
    /// Raised by MonitorChatContentInfo_bw; ShowUniqueSysTxt_bw uses channel 0 and
    /// ShowComplexTxt_bw the channel its caller picked.
    /// </summary>
    public delegate void ChatContentDelegate(int channal, string msg, int colorVal);
    public event ChatContentDelegate ChatInfoEvt;


    /// <summary>
    /// Raised by MonitorLogoutGame_bw with no data.
    /// </summary>
    public delegate void LogOutGameDelegate();
    public event LogOutGameDelegate LogOutGameEvt;

    /// <summary>
    /// Raised by MonitorLoginGameSuccess_bw with no data.
    /// </summary>
    public delegate void LoginGameSuccessDelegate();
    public event LoginGameSuccessDelegate LoginGameSuccessEvt;
    // get daily Quest list
    public delegate void GetDailyQuestListDelegate();
    public event GetDailyQuestListDelegate GetDailyQuestListEvt;

    public delegate void GainLoginAwardDelegate();
    public event GainLoginAwardDelegate GainLoginAwardEvt;

    public delegate void AudioEffectDelegate(string status);
    public event AudioEffectDelegate AudioSourceEffectEvt;

    public delegate void LoginGameDelegate();
    public event LoginGameDelegate LoginGameEvt;

    public delegate void LoginGameCloseDelegate();
    public event LoginGameCloseDelegate LoginGameCloseEvt;

    /// <summary>
    /// Raised by MonitorGainGateList_bw after it has stored the user ID, token, other server ID and
    /// new gate list.
    /// </summary>
    public delegate void GetGateListDelegate();
    public event GetGateListDelegate GetGateListEvt;

    /// <summary>
    /// Raised by MonitorActivityStatus after the activity's notice has been broadcast.
    /// </summary>
    public delegate void ActivityListDelegate();
    public event ActivityListDelegate ActivityListEvt;

    /// <summary>
    /// Raised by BuyGoods with the list it receives.
    /// </summary>
    public delegate void BuyGoodsDelegate(List<int> MallResout);
    public event BuyGoodsDelegate BuyGoodsEvt;

    public delegate void SortLoginAwardDelegate(List<int> awardList);
    public event SortLoginAwardDelegate SortLoginAwardEvt;

    /// <summary>
    /// BGMusicEvt and AudioSourceEffectEvt take a status string, passed on by MonitorBGMusic_bw and
    /// MonitorAudioSourceEffect_bw.
    /// </summary>
    public delegate void BGMusicDelegate(string status);
    public event BGMusicDelegate BGMusicEvt;

    /// <summary>
    /// This event and UserFirstChargeRewardEvt are raised by MonitorUserFirstChargeInfo and
    /// MonitorUserFirstChargeReward respectively.
    /// </summary>
    public delegate void CheckUserFirstCharge();
    public event CheckUserFirstCharge UserFirstChargeEvt;

    public delegate void GetUserFirstChargeReward();
    public event GetUserFirstChargeReward UserFirstChargeRewardEvt;

    /// <summary>
    /// The three egg events are raised by MonitorGetEggReward_bw, MonitorRefreshEggTimes and
    /// MonitorRefreshEggList.
    /// </summary>
    public delegate void GetEggReward(List<socket_struct.StructEggItemCount> itemCounts, int MulitNum);
    public event GetEggReward GetEggRewardEvt;

    public delegate void RefreshEggTimes();
    public event RefreshEggTimes RefreshEggTimesEvt;

    public delegate void RefreshEggList();
    public event RefreshEggList RefreshEggListEvt;
    #endregion

    //各个监听消息函数
    #region DelegateMonitor
    public static void MonitorOpenEquipCraftUI_bw(object obj)
    {
        // Each raising method reads the event on the singleton and invokes it only if it is
        // non-null, since invoking a null event throws NullReferenceException. Subscribers run
        // synchronously in subscription order, and an exception in one stops the rest.
        if (Singleton<Game>.Instance.OpenEquipCraftUIEvt != null)
        {
            Singleton<Game>.Instance.OpenEquipCraftUIEvt(obj);
        }
    }
    public static void MonitorProcessAuthSuccess_bw()
    {
        if (Singleton<Game>.instance.OnAuthSuccessEvt != null)
        {
            Singleton<Game>.instance.OnAuthSuccessEvt();
        }
    }
    public static void MonitorHeroCopyDayCount_bw()
    {
        if (Singleton<Game>.instance.HeroCopyDayCountEvt != null)
        {
            Singleton<Game>.instance.HeroCopyDayCountEvt();
        }
    }
    public static void MonitorTowerUpdate_bw()
    {
        if (Singleton<Game>.instance.TowerUpdateEvt != null)
        {
            Singleton<Game>.instance.TowerUpdateEvt();
        }
    }
    public static void MonitorGetCopyAward_bw(List<socket_struct.StructChapterReward> chapterReward)
    {
        if (Singleton<Game>.instance.GetCopyAwardEvt != null)
        {
            Singleton<Game>.instance.GetCopyAwardEvt(chapterReward);
        }
    }
    public static void MonitorAddFriendApply_bw(socket_struct.StructFriend ays)
    {
        if (Singleton<Game>.instance.AddFriendApplyEvt != null)
        {
            Singleton<Game>.instance.AddFriendApplyEvt(ays);
        }
    }
    public static void MonitorAddFriendSuccess_bw()
    {
        if (Singleton<Game>.instance.AddFriendApplySuccessEvt != null)
        {
            Singleton<Game>.instance.AddFriendApplySuccessEvt();
        }
    }
    public static void MonitorOtherRoleEquip_bw()
    {
        if (Singleton<Game>.instance.OtherRoleEquipEvt != null)
        {
            Singleton<Game>.instance.OtherRoleEquipEvt();
        }
    }
    public static void MonitorAddFriend_bw()
    {
        if (Singleton<Game>.instance.AddFriendEvt != null)
        {
            Singleton<Game>.instance.AddFriendEvt();
        }
    }
    public static void DoRemoveFriend()
    {
        if (Singleton<Game>.instance.MonitorRemoveFriend_bw != null)
        {
            Singleton<Game>.instance.MonitorRemoveFriend_bw();
        }
    }
    public static void MonitorUnloadSkill_bw(int skillId)
    {
        if (Singleton<Game>.instance.UnloadSkillEvt != null)
        {
            Singleton<Game>.instance.UnloadSkillEvt(skillId);
        }
    }
    public static void MonitorSetFriendList_bw()
    {
        if (Singleton<Game>.instance.SetFriendListEvt != null)
        {
            Singleton<Game>.instance.SetFriendListEvt();
        }
    }

    public static void MonitorEnableBtn_bw()
    {
        if (Singleton<Game>.instance.EnableBtnEvt != null)
        {
            Singleton<Game>.instance.EnableBtnEvt();
        }
    }
    public static void MonitorGainVIPAward_bw(int Viplevel)
    {
        if (Singleton<Game>.instance.GainVIPAwardEvt != null)
        {
            Singleton<Game>.instance.GainVIPAwardEvt(Viplevel);
        }
    }
    public static void MonitorXiLianRune_bw(ClientItem cItem, Enum_XiLian_Type type)
    {
        if (Singleton<Game>.instance.XiLianRuneEvt != null)
        {
            Singleton<Game>.instance.XiLianRuneEvt(cItem, type);
        }
    }
    public static void MonitorHeritageRune_bw(ClientItem cItem)
    {
        if (Singleton<Game>.instance.HeritageRuneEvt != null)
        {
            Singleton<Game>.instance.HeritageRuneEvt(cItem);
        }
    }
    public static void MonitorUpdateRuneStone_bw()
    {
        if (Singleton<Game>.instance.UpdateRuneStoneEvt != null)
        {
            Singleton<Game>.instance.UpdateRuneStoneEvt();
        }
    }
    public static void MonitorUpdateRuneOpenSize_bw()
    {
        if (Singleton<Game>.instance.UpdateRuneOpenSizeEvt != null)
        {
            Singleton<Game>.instance.UpdateRuneOpenSizeEvt();
        }
    }
    public static void MonitorUpdateRuneInfoSize_bw()
    {
        if (Singleton<Game>.instance.UpdateRuneInfoSizeEvt != null)
        {
            Singleton<Game>.instance.UpdateRuneInfoSizeEvt();
        }
    }
    /// <summary>
    /// 装备宝石解锁
    /// </summary>
    /// <param name="equipid"></param>
    /// <param name="slotID"></param>
    public static void DoGemUnLoad(long equipid, int slotID)
    {
        if (Singleton<Game>.Instance.UnloadJewelEvt != null)
        {
            Singleton<Game>.Instance.UnloadJewelEvt(equipid, slotID);
        }
    }
    public static void MonitorUpdateStarPro_bw()
    {
        if (Singleton<Game>.instance.UpdateStarProEvt != null)
        {
            Singleton<Game>.instance.UpdateStarProEvt();
        }
    }
    public static void MonitorMakeJewelSlot_bw(long itemID, int slotID)
    {
        if (Singleton<Game>.instance.MakeJewelSlotEvt != null)
        {
            Singleton<Game>.instance.MakeJewelSlotEvt(itemID, slotID);
        }
    }
    public static void MonitorEmbJewel_bw(long eqipid, long itemID, int slotID)
    {
        if (Singleton<Game>.Instance.EmbJewelEvt != null)
        {
            Singleton<Game>.Instance.EmbJewelEvt(eqipid, itemID, slotID);
        }
    }
    public static void MonitorSelectJewelEquip_bw(ClientItem cItem)
    {
        if (Singleton<Game>.Instance.SelectJewelEquipEvt != null)
        {
            Singleton<Game>.Instance.SelectJewelEquipEvt(cItem);
        }
    }
    public static void MonitorMergeJewel_bw()
    {
        if (Singleton<Game>.instance.MergeJewelEvt != null)
        {
            Singleton<Game>.instance.MergeJewelEvt();
        }
    }
    public static void MonitorTowerBuyCount()
    {
        if (Singleton<Game>.instance.TowerBuyCountEvt != null)
        {
            Singleton<Game>.instance.TowerBuyCountEvt();
        }
    }
    #region 提示消息
    /// <summary>
    /// 播报提示
    /// </summary>
    public static void MonitorSplurge_bw(string role_name, int type, string param1, string param2, string param3)
    {
        // The role name and the three parameters are placed in that order so empty ones can be
        // dropped without changing the order of the rest.
        string[] param = new string[4];
        param[0] = role_name;
        param[1] = param1;
        param[2] = param2;
        param[3] = param3;

        // Counts the non-empty strings; when all four are null or empty the method returns and
        // nothing is broadcast.
        int paramNum = 0;
        foreach (string tmp in param)
        {
            if (!string.IsNullOrEmpty(tmp))
            {
                paramNum++;
            }
        }
        if (paramNum == 0)
        {
            return;
        }

        // Packs the non-empty strings into args in their original order: with role_name "A",
        // param1 empty, param2 "B" and param3 empty, args is {"A", "B"}, so "B" fills placeholder
        // {1}, not {2}.
        string[] args = new string[paramNum];
        int argIndex = 0;
        for (int i = 0; i < param.Length; i++)
        {
            if (!string.IsNullOrEmpty(param[i]))
            {
                args[argIndex++] = param[i];
            }
        }


        // type picks the text entry: type 1 reads 6201 and type 3 reads 6203. The entry's
        // placeholders must not exceed the packed arguments, because string.Format throws
        // FormatException for an index with no argument.
        string txt = ExlDataMgr.GetText(6201 + (type - 1));
        string txt1 = string.Format(txt, args);
        // The result is shown through the center broadcast with text ID 0 and colour value 1.
        MonitorAfficheDisplayCenter_bw(0, txt1, 1);
    }

    /// <summary>
    /// 菜单项判断
    /// </summary>
    /// <param name="activityID"></param>
    /// <param name="activityStatus"></param>
    public static void MonitorActivityStatus(int activityID, int activityStatus)
    {
        // Finds the activity row by comparing each row's ID field with activityID and stops at the
        // first match; int.Parse throws if a scanned ID is not an integer.
        ExlRow_bw activity = null;
        for (int index = 0; index < ExlDataMgr.Activities.GetRowCount(); index++)
        {
            activity = ExlDataMgr.Activities.GetRowByNum(index);
            int id = int.Parse(activity.GetRowField(ExlField_Activities.ID).ToString());
            if (id == activityID)
            {
                break;
            }
        }

        // 播报通知
        if (activity == null)
        {
            return;
        }

        string noticeData = string.Empty;
        // A positive activityStatus selects BeginNotice and zero or below selects EndNotice; e.g.
        // status 1 shows the begin text, status 0 the end text.
        if (activityStatus > 0)
        {
            noticeData = activity.GetRowField(ExlField_Activities.BeginNotice).ToString();
        }
        else
        {
            noticeData = activity.GetRowField(ExlField_Activities.EndNotice).ToString();
        }
        // The notice is broadcast with text ID 0 and colour value 1 before ActivityListEvt lets
        // listeners refresh the menu items.
        MonitorAfficheDisplayCenter_bw(0, noticeData, 1);

        // 改变菜单项显示
        if (Singleton<Game>.Instance.ActivityListEvt != null)
        {
            Singleton<Game>.Instance.ActivityListEvt();
        }
    }
    #endregion

    public static void MonitorStamina_bw(long stamina)
    {
        // The cached role energy is updated before listeners run so they read the new value; the
        // long is narrowed to int, and ClientRoleInfo must not be null, which it is after
        // ClearLocalData_bw unless _IsChangeRole was set.
        ClientRoleInfo.energy = (int)stamina;
        if (Singleton<Game>.instance.UpdateStaminaEvt != null)
        {
            Singleton<Game>.instance.UpdateStaminaEvt(stamina);
        }
    }

    public static void MonitorCityEnter_bw()
    {
        if (Singleton<Game>.instance.CityEnterEvt != null)
        {
            Singleton<Game>.instance.CityEnterEvt();
        }
    }

    public static void MonitorCityEnterNotify_bw()
    {
        if (Singleton<Game>.instance.CityEnterNotifyEvt != null)
        {
            Singleton<Game>.instance.CityEnterNotifyEvt();
        }
    }

    public static void MonitorQuestAcceptable_bw(int qID)
    {
        if (Singleton<Game>.Instance.QuestAcceptableEvt != null)
        {
            Singleton<Game>.Instance.QuestAcceptableEvt(qID);
        }
    }

    public static void MonitorUpdateCondition_bw()
    {
        if (Singleton<Game>.Instance.UpdateConditionEvt != null)
        {
            Singleton<Game>.Instance.UpdateConditionEvt();
        }
    }

    public static void MonitorQuestFinishable_bw(int qID)
    {
        if (Singleton<Game>.Instance.QuestFinishbaleEvt != null)
        {
            Singleton<Game>.Instance.QuestFinishbaleEvt(qID);
        }
    }

    public static void MonitorAcceptQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.AcceptQuestEvt != null)
        {
            Singleton<Game>.Instance.AcceptQuestEvt(qID);
        }
    }

    public static void MonitorFinishQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.FinishQuestEvt != null)
        {
            Singleton<Game>.Instance.FinishQuestEvt(qID);
        }
    }

    public static void MonitorFinishDailyQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.FinishDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.FinishDailyQuestEvt(qID);
        }
    }

    public static void MonitorRefreshDailyQuest_bw(int qID, int status, int lv)
    {
        if (Singleton<Game>.Instance.RefreshDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.RefreshDailyQuestEvt(qID, status, lv);
        }
    }
    public static void MonitorGetDailyQuest_bw()
    {
        if (Singleton<Game>.Instance.GetDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.GetDailyQuestEvt();
        }
    }
    public static void MonitorAcceptDailyQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.AcceptDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.AcceptDailyQuestEvt(qID);
        }
    }
    public static void MonitorAbandonDailyQuest_bw(int qID)
    {
        if (Singleton<Game>.Instance.AbandonDailyQuestEvt != null)
        {
            Singleton<Game>.Instance.AbandonDailyQuestEvt(qID);
        }
    }
    #endregion
}
