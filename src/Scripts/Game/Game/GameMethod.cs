/*
 * Implements the Game singleton's scene switching, the accessors for its state and subsystem
 * managers, routing of table text to chat and the center prompt, handling of a lost connection,
 * the per-frame Update, and setup and reset of local data. InitGame_bw initialises the client
 * config, runs InitData_bw (clear local data, load table and XML data, initialise the beginner
 * guide) and registers CNetWorkListener_bw with the socket manager. Update then drains socket
 * messages, updates GameBase and ticks cooldowns while IsPlaying is true. ClearLocalData_bw
 * replaces many managers with new instances, so the static accessors should be read afresh rather
 * than cached across a reset.
 */
#define __USE_AUTOBLADE__
#define __DISTINCT_DEVICE__
#define __ALPHA_VERSION__
#define __DEVELOPMENT_VERSION__
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏方法实现
/// </summary>
public partial class Game : Singleton<Game>
{


    /// <summary>
    /// 跳转场景
    /// </summary>
    public void LoadSceneLevelAsync_bw(string strName, GameClientStatus_bw status)
    {
        // Keeps the old status in _LastStatus before switching, so LastStatus reports the state
        // the client came from.
        _LastStatus = _CurStatus;
        _CurStatus = status;

        // The target name goes into NextScene because the level loaded at the end is Loading, not
        // strName.
        NextScene = strName;
        // While an online hang is active (_OnlineHangLastTime above 0), moving into a scene listed
        // in HangupLimit's Scene column sends one cancel request; the loop stops at the first
        // match.
        if (Game.Instance._OnlineHangLastTime > 0)
        {
            for (int ii = 0; ii < ExlDataMgr.HangupLimit.GetRowCount(); ii++)
            {
                string tmp = ExlDataMgr.HangupLimit.GetFieldByRowAndNum(ii, ExlField_HangupLimit.Scene).ToString();
                if (strName == tmp)
                {
                    GameSendMsg.SendCancelOnlineHangBegin();
                    break;
                }
            }
        }
        // Both sides are lower-cased, so any capitalisation of BattleScene matches.
        if (strName.ToLower() == "BattleScene".ToLower())
        {
            //判断是否进入游戏偷播动画的场景
            //战斗场景，跳转的情况下，播放动画
            int movieId = MovieSceneCtrl.GetMovieID(1, CurSceneAttrInfo.ID);
            // When GetMovieID returns anything but -1 for 1 and the current scene's ID, a set
            // _StopPlayMovie suppresses the movie once by clearing both flags; otherwise
            // _NeedToPlayMovie is set. With -1 both flags are left alone.
            if (movieId != -1)
            {
                if (_StopPlayMovie)
                {
                    _NeedToPlayMovie = false;
                    _StopPlayMovie = false;
                }
                else
                {
                    _NeedToPlayMovie = true;
                }
            }
        }

        // Battle scene objects are destroyed before leaving when a BattleMgr object with a
        // BattleMgr_bw component exists; without one, nothing is cleaned.
        GameObject tmpObj = GameObject.Find("BattleMgr");
        if (tmpObj != null)
        {
            BattleMgr_bw tmpBattleMgr = tmpObj.GetComponent<BattleMgr_bw>();
            if (tmpBattleMgr != null)
            {
                tmpBattleMgr.DestroyBattleSceneObjects_bw();
            }
        }

        Application.LoadLevel("Loading");
    }
    /// <summary>
    /// True for every status except GC_Unknown and GC_Reconecttion; Update uses it to decide
    /// whether cooldowns tick.
    /// </summary>
    public bool IsPlaying()
    {
        if (_CurStatus != GameClientStatus_bw.GC_Unknown && _CurStatus != GameClientStatus_bw.GC_Reconecttion)
        {
            return true;
        }
        return false;
    }
    public GameClientStatus_bw LastStatus
    {
        get
        {
            return _LastStatus;
        }
    }
    /// <summary>
    /// Loads strName directly, without the online hang cancel, movie check, battle cleanup and
    /// NextScene update that LoadSceneLevelAsync_bw performs; the status pair is still updated.
    /// </summary>
    public void LoadSceneLevel_bw(string strName, GameClientStatus_bw status)
    {
        _LastStatus = _CurStatus;
        _CurStatus = status;

        Application.LoadLevel(strName);
    }
    #region 数据相关
    #region 公会
    /// <summary>
    /// 公会数据
    /// </summary>
    public static TradeUnion_bw TradeUnionMgr
    {
        // Returns the union manager created with the singleton; ClearLocalData_bw clears it in
        // place, so a held reference stays the live one.
        get
        {
            return Game.Instance._TradeUnionMgr;
        }
    }


    #endregion

    #region Revenge
    public static RevengeMgr PVAIRevengeMgr
    {
        get
        {
            return Game.Instance._RevengeMgr;
        }
    }
    #endregion

    public static PVEMoreMgr_bw MultiplePVE
    {
        get
        {
            // Resolved lazily from the scene object named PVEMore; if no such object exists, Find
            // returns null and GetComponent throws. The setter lets a caller drop the cached
            // manager, e.g. setting null makes the next read search the scene again.
            if (Game.Instance._MultiplePveMgr == null)
            {
                Game.Instance._MultiplePveMgr = GameObject.Find("PVEMore").GetComponent<PVEMoreMgr_bw>();
            }
            return Game.Instance._MultiplePveMgr;
        }
        set
        {
            Game.Instance._MultiplePveMgr = value;
        }
    }
    #region 助手
    public static AssistantManager AssistantMgr
    {
        get
        {
            return Game.Instance._AssistantMgr;
        }
    }
    #endregion
    //荣耀（排行）
    public static ChartsMgr_bw ChartsInfoMgr
    {
        get
        {
            return Game.Instance._ChartsMgr;
        }
    }
    //商城活动
    public static MallPromotionMgr MallActivityMgr
    {
        get
        {
            return Game.Instance._PromotionMgr;
        }
    }
    /// <summary>
    /// Unlike the scene load methods, this setter changes the status without recording the previous
    /// one in _LastStatus.
    /// </summary>
    public GameClientStatus_bw CurStatus
    {
        get
        {
            return _CurStatus;
        }
        set
        {
            _CurStatus = value;
        }
    }
    #region 好友系统
    /// <summary>
    /// 客户端玩家好友列表
    /// </summary>
    public static socket_struct.S2CStructFriendList FriendInfoList
    {
        // The friend list and both player lists are held on the singleton and are not reset by
        // ClearLocalData_bw.
        get
        {
            return Game.instance._FriendInfoList;
        }
        set
        {
            Game.instance._FriendInfoList = value;
        }
    }
    #endregion
    #region 游戏玩家列表管理
    /// <summary>
    /// 主动查看玩家信息
    /// </summary>
    public static List<socket_struct.StructPlayerInfo> PlayerInfoList
    {
        get
        {
            return Game.Instance._PlayerInfoList;
        }
        set
        {
            // The setters replace the list object itself, so code holding the old list keeps
            // reading it.
            Game.Instance._PlayerInfoList = value;
        }
    }

    /// <summary>
    /// 游戏网络内玩家信息
    /// </summary>
    public static List<socket_struct.StructPlayerInfo> NetHallPlayerInfoList
    {
        get
        {
            return Game.instance._NetPlayerList;
        }
        set
        {
            Game.instance._NetPlayerList = value;
        }
    }
    #endregion
    #region PVP相关
    public static BattleVSPlayer_bw BattleVSPlayer
    {
        get
        {
            return Game.Instance._BattleVSPlayer;
        }
    }
    #endregion
    #region 喇叭相关
    public static CLamp Lamp
    {
        get
        {
            // Backed by a static field created once for all instances; ClearLocalData_bw resets it
            // instead of replacing it.
            return _LampMgr;
        }
        }
    #endregion
    #region 神魔宝箱
    /// <summary>
    /// 获取神魔宝箱
    /// </summary>
    public static void MonitorGetTreasureList_bw()
    {
        if (Game.Instance.GetTreasureListEvt != null)
        {
            Game.Instance.GetTreasureListEvt();
        }
    }
    #endregion
    #region 技能相关
    public static void MonitorUpdateSkillData_bw(int index)
    {
        if (Game.Instance.UpdateSkillDataEvt != null)
        {
            Game.Instance.UpdateSkillDataEvt(index);
        }
    }
    #endregion
    #region 聊天相关
    public static void MonitorChatPrivateContent_bw(socket_struct.S2CStructTalkPrivatePlayer content)
    {
        if (Game.Instance.ChatPrivateContentEvt != null)
        {
            Game.Instance.ChatPrivateContentEvt(content);
        }
    }
    #endregion
    #region 资源相关
    public static void MonitorChangeHonor_bw()
    {
        if (Game.Instance.ChangeHonorEvt != null)
        {
            Game.Instance.ChangeHonorEvt();
        }
    }
    public static void MonitorAddDiamond_bw()
    {
        if (Game.Instance.AddDiamondEvt != null)
        {
            Game.Instance.AddDiamondEvt();
        }
    }

    public static void MonitorSubDiamond_bw()
    {
        if (Game.Instance.SubDiamondEvt != null)
        {
            Game.Instance.SubDiamondEvt();
        }
    }
    public static void MonitorAddTicket_bw()
    {
        if (Game.Instance.AddTicketEvt != null)
        {
            Game.Instance.AddTicketEvt();
        }
    }
    public static void MonitorSubTicket_bw()
    {
        if (Game.Instance.SubTicketEvt != null)
        {
            Game.Instance.SubTicketEvt();
        }
    }
    #endregion
    #region 角色相关
    public static void MonitorChangeRoleLevelExp_bw(bool lvUp)
    {
        if (Game.Instance.ChangeRoleLevelExpEvt != null)
        {
            Game.Instance.ChangeRoleLevelExpEvt(lvUp);
        }
    }
    public static void MonitorChangeBattleAttr_bw()
    {
        if (Game.Instance.ChangeBattleAttrEvt != null)
        {
            Game.Instance.ChangeBattleAttrEvt();
        }
    }

    public static void MonitorChangeMoney_bw()
    {
        if (Game.Instance.ChangeMoneyEvt != null)
        {
            Game.Instance.ChangeMoneyEvt();
        }
    }

    public static void MonitorChangeDiamond_bw()
    {
        if (Game.Instance.ChangeDiamondEvt != null)
        {
            Game.Instance.ChangeDiamondEvt();
        }
    }

    public static void MonitorChangeTicket_bw()
    {
        if (Game.Instance.ChangeTicketEvt != null)
        {
            Game.Instance.ChangeTicketEvt();
        }
    }

    #endregion
    #endregion

    #region 背包相关
    public static void MonitorItemTips_bw(GameObject parentObj, ClientItemSeed cItem, Vector3 pos, float offsetVal)
    {
        if (Game.Instance.ItemTipsEvt != null)
        {
            Game.Instance.ItemTipsEvt(parentObj, cItem, pos, offsetVal);
        }
    }

    public static void MonitorLoginAwardTips_bw(GameObject parentObj, string content, Vector3 pos, float offsetVal)
    {
        if (Game.Instance.LoginAwardTipsEvt != null)
        {
            Game.Instance.LoginAwardTipsEvt(parentObj, content, pos, offsetVal);
        }
    }
    public static void MonitorChangePackageSize_bw()
    {
        if (Game.Instance.ChangePackageSizeEvt != null)
        {
            Game.Instance.ChangePackageSizeEvt();
        }
    }
    public static void MonitorJewelPackageSize_bw()
    {
        if (Game.Instance.ChangeJewelPackageSizeEvt != null)
        {
            Game.Instance.ChangeJewelPackageSizeEvt();
        }
    }
    public static void MonitorChangeGodGoldSize_bw()
    {
        if (Game.Instance.ChangeGodGoldPackageSizeEvt != null)
        {
            Game.Instance.ChangeGodGoldPackageSizeEvt();
        }
    }

    public static void MonitorDeleteItem_bw(ClientItem cItem, int slotID)
    {
        if (Game.Instance.DeleteItemEvt != null)
        {
            Game.Instance.DeleteItemEvt(cItem, slotID);
        }
    }
    public static void MonitorSetItemSlot_bw(ClientItem cItem, int srcSlotID)
    {
        if (Game.instance.SetItemSlotEvt != null)
        {
            Game.instance.SetItemSlotEvt(cItem, srcSlotID);
        }
    }
    public static void MonitorChangeItemData_bw(ClientItem cItem)
    {
        if (Game.Instance.ChangeItemDataEvt != null)
        {
            Game.Instance.ChangeItemDataEvt(cItem);
        }
    }
    public static void MonitorChangeItem_bw(ClientItem cItem)
    {
        if (Game.Instance.ChangeItemEvt != null)
        {
            Game.Instance.ChangeItemEvt(cItem);
        }
    }
    public static void MonitorEnterProcess_bw()
    {
        if (Game.Instance.ProcessEnterEvt != null)
        {
            Game.Instance.ProcessEnterEvt();
        }
    }
    /*
    活动商人购买活动物品
    第一个参数 物品ID
    */
    public static void BuyActivityMall_bw(int itemId)
    {
        if (Game.Instance.BuyActivityMall != null)
        {
            Game.Instance.BuyActivityMall(itemId);
        }
    }
    /*
    放弃每日任务
     */
    public static void MissionDailyGiveUp_bw()
    {
        if (Game.Instance.MissionDailyFangQi != null)
        {
            Game.Instance.MissionDailyFangQi();
        }
    }
    /*
    每日转轮
    第一个参数  任务ID;
    第二个参数  任务等级;
    第三个参数  是否免费标记
     */
    public static void MissionDailyUp_bw(int questid, int level, int result)
    {
        if (Game.Instance.MissionDailyRefer != null)
        {
            Game.Instance.MissionDailyRefer(questid, level, result);
        }
    }
    /*
    加持精魄
    第一个参数 玩家ID;
    第二个参数 宠物ID;
    第三个参数 加持状态
     */
    public static void PetUseBlessingOil_bw(long roleId, int beastId, int state)
    {
        if (Game.Instance.PetUseBlessingOil != null)
        {
            Game.Instance.PetUseBlessingOil(roleId, beastId, state);
        }
    }
    /*
    自动培养
     */
    public static void PetanimalAutomatuc_bw(int PetAutomatucStart)
    {
        if (Game.Instance.PetAutomatuc != null)
        {
            Game.Instance.PetAutomatuc(PetAutomatucStart);
        }
    }
    /*
    材料培养
     */
    public static void PetanimalMaterial_bw(int PetMatstart)
    {
        if (Game.Instance.PetMaterial != null)
        {
            Game.Instance.PetMaterial(PetMatstart);
        }
    }
    /*
    进化
     */
    public static void PetanimalEvolution_bw(int PetEvStart)
    {
        if (Game.Instance.PetEvolution != null)
        {
            Game.Instance.PetEvolution(PetEvStart);
        }
    }
    public static void MonitorItemCountNum_bw()
    {
        if (Game.Instance.ItemCountEvt != null)
        {
            Game.Instance.ItemCountEvt();
        }
    }
    public static void MonitorGardenCreate_bw()
    {
        if (Game.Instance.GardenCreateEvt != null)
        {
            Game.Instance.GardenCreateEvt();
        }
    }
    /*
    种子升级
     */
    public static void MonitorGardenLv_bw(int seedLv)
    {
        if (Game.Instance.GardenLvEvt != null)
        {
            Game.Instance.GardenLvEvt(seedLv);
        }
    }
    /*
    种子满级
     */
    public static void MonitorGardenMaxLv_bw()
    {
        if (Game.Instance.GardenFullLvEvt != null)
        {
            Game.Instance.GardenFullLvEvt();
        }
    }
    /*
    种子升神
     */
    public static void MonitorGardenUpGod_bw(int PlantId)
    {
        if (Game.Instance.GardenUpGodEvt != null)
        {
            Game.Instance.GardenUpGodEvt(PlantId);
        }
    }
    /*
    种植植物
     */
    public static void MonitorGardenPlantType_bw(int PlantType, int TudiId)
    {
        if (Game.Instance.GardenPlantTypeEvt != null)
        {
            Game.Instance.GardenPlantTypeEvt(PlantType, TudiId);
        }
    }
    /*
    种子购买
     */
    public static void MonitorGardenBuySeed_bw()
    {
        if (Game.Instance.GardenBuySeedEvt != null)
        {
            Game.Instance.GardenBuySeedEvt();
        }
    }
    /*
    种子收获
     */
    public static void MonitorGardenHarvest_bw(int seedType, int award, int TudiId)
    {
        if (Game.Instance.GardenHarvestEvt != null)
        {
            Game.Instance.GardenHarvestEvt(seedType, award, TudiId);
        }
    }

    public static void MonitorGardenResetLandCDTime_bw(int TudiID)
    {
        if (Game.Instance.GardenResetLandCDTimeEvt != null)
        {
            Game.Instance.GardenResetLandCDTimeEvt(TudiID);
        }
    }
    /*
    检查版本
     */
    public static void CheckVersion_bw()
    {
        if (Game.Instance.CheckVer != null)
        {
            Game.Instance.CheckVer();
        }
    }
    /**
     * 在线领奖 请求
     * */
    public static void DayOnlineRewardszx_bw(int rewardId)
    {
        if (Game.Instance.NewACtyOnline != null)
        {
            Game.Instance.NewACtyOnline(rewardId);
        }
    }
    /*
     * 登录领取 请求
     * */
    public static void CommSuccReward_bw(int rewardId)
    {
        if (Game.Instance.NewACtyLogin != null)
        {
            Game.Instance.NewACtyLogin(rewardId);
        }
    }
    /*
     * 领取登录有礼返回信息
     * */
    public static void LoginActivity_bw()
    {
        if (Game.Instance.LoginActivity != null)
        {
            Game.Instance.LoginActivity();
        }
    }
    /*
     * 更新在线奖励
     * */
    public static void OnlineDayReward_bw()
    {
        if (Game.Instance.NewOnlineDzx != null)
        {
            Game.Instance.NewOnlineDzx();
        }
    }
    /*
     * 更新副本每日次数
     * */
    public static void CopyDyCount_bw()
    {
        if (Game.Instance.CopyDailyCountzxs != null)
        {
            Game.Instance.CopyDailyCountzxs();
        }
    }
    /// <summary>
    /// 引导事件
    /// </summary>
    #region BeginnerGuide Start
    public static BeginnerGuideMgr GuideMgr
    {
        get
        {
            return Game.Instance._BeginnerGuideMgr;
        }
    }
    public static void MonitorBeginnerGuideUpdate_bw()
    {
        if (Game.Instance.GuideUpdateEvt != null)
        {
            Game.Instance.GuideUpdateEvt();
        }
    }
    #endregion
    #endregion
    #region 杀怪库相关
    public static void MonitorGetConstellation_bw()
    {
        if (Game.Instance.GetConstellationEvt != null)
        {
            Game.Instance.GetConstellationEvt();
        }
    }

    public static void MonitorChangePrestige_bw(int prestige)
    {
        if (Game.Instance.ChangePrestigeEvt != null)
        {
            Game.Instance.ChangePrestigeEvt(prestige);
        }
    }

    public static void MonitorOpenStarConstellation_bw(int id)
    {
        if (Game.Instance.OpenStarConstellationEvt != null)
        {
            Game.Instance.OpenStarConstellationEvt(id);
        }
    }

    /// <summary>
    /// Shows the experience at once when the city manager exists and reports Inited; otherwise it
    /// is stored in _OfflineExpToShow for EnterGameHallProcess_bw. A second call before the hall is
    /// entered overwrites the stored value rather than adding to it.
    /// </summary>
    public static void MonitorOfflineExp_bw(long expValue)
    {
        GameCityMgr_bw cityMgr = GameCityMgr_bw.Instance;
        if (cityMgr != null && cityMgr.Inited)
        {
            Game.Instance.OfflineExpNotify_bw(expValue);
        }
        else
        {
            Game.Instance._OfflineExpToShow = expValue;
        }
    }
    #endregion

    // 物品合成与创建的方法
    #region 物品创建与合成的方法
    public static void MonitorChangeItemQuality_bw(ClientItem cItem, int targetQuality)
    {
        if (Game.Instance.ChangeItemQualityEvt != null)
        {
            Game.Instance.ChangeItemQualityEvt(cItem, targetQuality);
        }
    }

    /// <summary>
    /// The beginner guide is told about the new item after the listeners, even when CreateItemEvt
    /// has no subscriber.
    /// </summary>
    public static void MonitorCreateItem_bw(ClientItem cItem)
    {
        if (Game.Instance.CreateItemEvt != null)
        {
            Game.Instance.CreateItemEvt(cItem);
        }
        // 引导事件
        GuideMgr.OnEquipCreated_bw(cItem);
    }

    /// <summary>
    /// 绿色系统提示显示
    /// </summary>
    /// <param name="txt"></param>
    /// <param name="colorVal"></param>
    public static void ShowUniqueSysTxt_bw(string txt, int colorVal)
    {
        // The text is stored in the local chat history as a system message and also raised on
        // ChatInfoEvt on channel 0, so both the stored list and live listeners get it.
        Game.Instance.ShowSysMsg_bw(txt, colorVal);
        MonitorChatContentInfo_bw(0, txt, colorVal);
    }
    public static void MonitorOnGlyFilled_bw()
    {
        if (Game.instance.GlyFilledEvt != null)
        {
            Game.instance.GlyFilledEvt();
        }
    }
    #endregion

    /// <summary>
    /// 屏幕提示信息
    /// </summary>
    /// <param name="channelID"></param>
    /// <param name="txtID"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public static string ShowComplexTxt_bw(int channelID, GCGameText_bw txtID, params object[] args)
    {
        // The Text row supplies the format string, a priority bitmask and a colour; the casts
        // throw InvalidCastException if the fields hold other types, and string.Format throws if
        // args has fewer items than the placeholders need.
        ExlRow_bw row = ExlDataMgr.Text.GetRowByIndex((int)txtID);
        if (row != null)
        {
            string txt = (string)row.GetRowField(ExlField_Text.m_nText);
            if (txt != null)
            {
                int nPriority = (int)row.GetRowField(ExlField_Text.m_nPriority);
                int nColor = (int)row.GetRowField(ExlField_Text.m_nColor);
                string text = string.Format(txt, args);
                // 聊天
                if (GameMathUtil_bw.CheckBit((int)GameMathUtil_bw.BitMoveLeft(
                    (int)GCTextDisplayType_bw.GC_TDT_Chat), nPriority) != 0)
                {
                    // Reached when CheckBit finds the mask BitMoveLeft builds from GC_TDT_Chat set
                    // in nPriority; the center check below works the same way, so one text can
                    // reach chat, the center prompt, both or neither.
                    MonitorChatContentInfo_bw(channelID, text, nColor);
                }
                // 系统
                if (GameMathUtil_bw.CheckBit((int)GameMathUtil_bw.BitMoveLeft(
                    (int)GCTextDisplayType_bw.GC_TDT_Center), nPriority) != 0)
                {
                    // The center prompt receives txtID as its text ID, whereas chat received
                    // channelID.
                    MonitorPromptCenter_bw((int)txtID, text, nColor);
                }
                // The formatted text is returned even when neither bit is set; a missing row or
                // null text returns an empty string.
                return text;
            }
        }
        return string.Empty;
    }

    public static void MonitorTipsCenterBegin_bw()
    {
        if (Game.Instance.CenterTipsBeginEvt != null)
        {
            Game.Instance.CenterTipsBeginEvt();
        }
    }

    public static void MonitorTipsCenterFinish_bw()
    {
        if (Game.Instance.CenterTipsEndEvt != null)
        {
            Game.Instance.CenterTipsEndEvt();
        }
    }

    public static void MonitorShowChatSimpleUI_bw()
    {
        if (Game.instance.ShowChatSimpleUIEvt != null)
        {
            Game.instance.ShowChatSimpleUIEvt();
        }
    }

    /// <summary>
    /// Returns an empty string when the row is missing; a row with a null text field returns null.
    /// </summary>
    public static string GetText(int txtID)
    {
        string txt = string.Empty;
        ExlRow_bw row = ExlDataMgr.Text.GetRowByIndex(txtID);
        if (row != null)
        {
            txt = (string)row.GetRowField(ExlField_Text.m_nText);
        }
        return txt;
    }

    /// <summary>
    /// Builds a system chat message and appends it to _ChatContentList; the colour value travels in
    /// send_role_id, as system messages have no sender, with an empty name and VIP 0.
    /// </summary>
    private void ShowSysMsg_bw(string txt, int colorVal)
    {
        socket_struct.S2CStructTalkMessage RecvMessage = new socket_struct.S2CStructTalkMessage();
        RecvMessage.message = txt;
        RecvMessage.msg_type = socket_struct.S2CStructTalkMessage.TalkMessageEnum.System;
        RecvMessage.send_role_id = colorVal;
        RecvMessage.send_role_name = string.Empty;
        RecvMessage.send_role_vip = 0;

        // ArrayList stores the ChatCellData as object, so readers of ChatContents must cast each
        // element.
        _ChatContentList.Add(new ChatCellData(RecvMessage));
    }



    /// <summary>
    /// Routes a table text by its own priority bits, using chat channel 0.
    /// </summary>
    public static void ShowSystemText(GCGameText_bw txtID, params object[] args)
    {
        ShowComplexTxt_bw(0, txtID, args);
    }

    /// <summary>
    /// 播报
    /// </summary>
    /// <param name="txtID"></param>
    /// <param name="txt"></param>
    public static void MonitorAfficheDisplayCenter_bw(int txtID, string txt, int colorVal)
    {
        if (Game.Instance.AfficheDisplayCenterEvt != null)
        {
            Game.Instance.AfficheDisplayCenterEvt(txtID, txt, colorVal);
        }
    }

    /// <summary>
    /// 聊天
    /// </summary>
    /// <param name="channelID"></param>
    /// <param name="txt"></param>
    /// <param name="colorVal"></param>
    public static void MonitorChatContentInfo_bw(int channelID, string txt, int colorVal)
    {
        if (Game.Instance.ChatInfoEvt != null)
        {
            Game.Instance.ChatInfoEvt(channelID, txt, colorVal);
        }
    }

    /// <summary>
    /// GM公告
    /// </summary>
    /// <param name="msg"></param>
    public static void MonitorGameMasterNotify_bw(string msg)
    {
        // The message is stored in GMChatInfo before dispatch so the latest notice can be read
        // later; with no subscriber it falls back to the center broadcast.
        GMChatInfo = msg;
        if (Game.Instance.GameMasterNotifyEvt != null)
        {
            Game.Instance.GameMasterNotifyEvt(msg);
        }
        else
        {
            // GC_ChatTopNotify is passed as the text ID with colour value 1.
            MonitorAfficheDisplayCenter_bw((int)GCGameText_bw.GC_ChatTopNotify, msg, 1);
        }
    }

    /// <summary>
    /// GM公告
    /// </summary>
    public static void MonitorGameMasterNotify_bw(string msg, int msgID)
    {
        // With no subscriber, msgID picks the fallback: GC_ChatTopNotify keeps that ID, and any
        // other ID is shown as GC_ClientRight.
        GMChatInfo = msg;
        if (Game.Instance.GameMasterNotifyEvt != null)
        {
            Game.Instance.GameMasterNotifyEvt(msg);
        }
        else if (msgID == (int)GCGameText_bw.GC_ChatTopNotify)
        {
            MonitorAfficheDisplayCenter_bw(msgID, msg, 1);
        }
        else
        {
            MonitorAfficheDisplayCenter_bw((int)GCGameText_bw.GC_ClientRight, msg, 1);
        }
    }

    public static void MonitorUpdateRoleList_bw(bool beInited)
    {
        if (Game.Instance.UpdateRoleListEvt != null)
        {
            Game.Instance.UpdateRoleListEvt(beInited);
        }
    }

    public static void MonitorConnectToServer_bw(int status)
    {
        if (Game.Instance.ConnectToServerProcessEvt != null)
        {
            Game.Instance.ConnectToServerProcessEvt(status);
        }
    }

    public static void MonitorOpenUIPanel_bw(object attr, string name)
    {
        if (Game.Instance.OpenUIPanelEvt != null)
        {
            Game.Instance.OpenUIPanelEvt(attr, name);
        }
    }


    public static void MonitorPromptCenter_bw(int txtID, string txt, int colorVal)
    {
        if (Game.Instance.DisplayPromptCenterEvt != null)
        {
            Game.Instance.DisplayPromptCenterEvt(txtID, txt, colorVal);
        }
    }

    /// <summary>
    /// An instance method, yet it raises the event through Game.Instance, so calling it on any Game
    /// object notifies the singleton's subscribers.
    /// </summary>
    public void MonitorServerErrCode_bw(int errCode)
    {
        if (Game.Instance.ServerErrCodeEvt != null)
        {
            Game.Instance.ServerErrCodeEvt(errCode);
        }
    }

    public static void MonitorLoginGameSuccess_bw()
    {
        if (Game.Instance.LoginGameSuccessEvt != null)
        {
            Game.Instance.LoginGameSuccessEvt();
        }
    }
    public static void MonitorGetDailyQuestList_bw()
    {
        if (Game.Instance.GetDailyQuestListEvt != null)
        {
            Game.Instance.GetDailyQuestListEvt();
        }
    }

    public static void MonitorGainLoginAward_bw()
    {
        if (Game.Instance.GainLoginAwardEvt != null)
        {
            Game.Instance.GainLoginAwardEvt();
        }
    }

    public static void MonitorShowUINode_bw(string uiNodeName)
    {
        if (Game.Instance.ShowUINodeEvt != null)
        {
            Game.Instance.ShowUINodeEvt(uiNodeName);
        }
    }

    public static void MonitorPingServerProcess_bw(long time, long serverTime)
    {
        if (Game.Instance.PingServerProcessEvt != null)
        {
            Game.Instance.PingServerProcessEvt(time, serverTime);
        }
    }

    #region 角色相关
    /// <summary>
    /// 所有角色信息
    /// </summary>
    public static List<socket_struct.StructRoleSchema> RoleDataList
    {
        get
        {
            return Game.Instance._RoleDataList;
        }
        set
        {
            Game.Instance._RoleDataList = value;
        }
    }
    /// <summary>
    /// 当前角色信息
    /// </summary>
    public static socket_struct.StructRoleInfo ClientRoleInfo
    {
        get
        {
            return Game.Instance._CurRoleInfo;
        }
        set
        {
            Game.Instance._CurRoleInfo = value;
        }
    }
    #endregion

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="status"></param>
    public static void MonitorBGMusic_bw(string status)
    {
        if (Game.Instance.BGMusicEvt != null)
        {
            Game.Instance.BGMusicEvt(status);
        }
    }
    public static void MonitorAudioSourceEffect_bw(string status)
    {
        if (Game.Instance.AudioSourceEffectEvt != null)
        {
            Game.Instance.AudioSourceEffectEvt(status);
        }
    }
    public static void MonitorLoginGame_bw()
    {
        if (Game.Instance.LoginGameEvt != null)
        {
            Game.Instance.LoginGameEvt();
        }
    }
    public static void MonitorLogoutGame_bw()
    {
        if (Game.Instance.LogOutGameEvt != null)
        {
            Game.Instance.LogOutGameEvt();
        }
    }
    public static void MonitorLoginGameClose_bw()
    {
        if (Game.Instance.LoginGameCloseEvt != null)
        {
        }
    }
    public static void MonitorUserFirstChargeInfo()
    {
        if (Game.Instance.UserFirstChargeEvt != null)
        {
            Game.Instance.UserFirstChargeEvt();
        }
    }
    public static void MonitorUserFirstChargeReward()
    {
        if (Game.Instance.UserFirstChargeRewardEvt != null)
        {
            Game.Instance.UserFirstChargeRewardEvt();
        }
    }
    /// <summary>
    /// Registered with the socket manager by InitGame_bw. Every status change is logged and shows
    /// GC_Text_36 in the center prompt with colour 2, but only status 4 changes state.
    /// </summary>
    private void CNetWorkListener_bw(int socketStatus, string serverIp, ushort portID)
    {
        // {2:d} formats the port as a decimal number.
        Debug.Log(string.Format("NetWork_Error:{0}[{1}:{2:d}]", socketStatus, serverIp, portID));
        MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_36), 2);

        // Status 4 while a client status is set wipes local and guide data; unless the account
        // logged in elsewhere it raises NetDisconnectEvt and switches to GC_Reconecttion, which
        // makes IsPlaying false and stops cooldown ticks. Status 4 before any status is set only
        // raises the event.
        if (socketStatus == 4
            && _CurStatus != GameClientStatus_bw.GC_Unknown)
        {
            ClearLocalData_bw();
            _BeginnerGuideMgr.InitData_bw();
            if (!_IsLoginOtherPlace)
            {
                if (NetDisconnectEvt != null)
                {
                    NetDisconnectEvt();
                }
                _CurStatus = GameClientStatus_bw.GC_Reconecttion;
            }
        }
        else if (socketStatus == 4
             && _CurStatus == GameClientStatus_bw.GC_Unknown)
        {
            if (NetDisconnectEvt != null)
            {
                NetDisconnectEvt();
            }
        }
    }

    /// <summary>
    /// Stores the user ID, token and other server ID, then swaps in the new gate list. The old list
    /// object is cleared first, so any code still holding it sees it empty.
    /// </summary>
    public static void MonitorGainGateList_bw(long roleId, string tokenStr, string otherId, List<socket_struct.StructGateInfo> serverList)
    {

        Game.Instance._UserID = roleId;
        Game.Instance._TokenStr = tokenStr;

        Game.Instance._OtherServerID = otherId;
        if (Game.Instance._GateInfoList != null)
        {
            Game.Instance._GateInfoList.Clear();
        }
        Game.Instance._GateInfoList = serverList;

        if (Game.Instance.GetGateListEvt != null)
        {
            Game.Instance.GetGateListEvt();
        }
    }
	//荣耀（成就）
	#region Glory(Achievement)
	public List<int> ClickAchieveTypeList
	{
		// The backing list has no initializer and ClearLocalData_bw does not reset it, so it is
		// null until assigned; the mall, garden and item count lists below behave the same.
		get 
		{
			return _ClickAchieveType;
		}
		set 
		{
			_ClickAchieveType = value;
		}
	}
    #endregion
    //商城活动
	#region Mall Activity
	public List<socket_struct.StructMall> Malllist
	{
		get
		{
			return _MallInfoList;
		}
		set
		{
			_MallInfoList = value;
		}
	}
	#endregion
    //花园活动
	#region Garden
	public List<socket_struct.StructLand> GardenTypelist
	{
		get
		{
			return _GardenTypeList;
		}
		set
		{
			_GardenTypeList = value;
		}
	}
	#endregion
    //统计次数相关
	#region Number of statistics related

	public List<socket_struct.StructItemCount> itemCounts
	{
		get
		{
			return _ItemCountNum;
		}
		set
		{
			 _ItemCountNum = value;
		}
	}

	#endregion
    /// <summary>
    /// MonitorShakeAppleTree_bw compares against this to decide whether to raise AlchemyStoneEvt;
    /// CurAppleTreeMoneyDayCount plays the same role for AlchemyMoneyEvt.
    /// </summary>
    public int CurAppleTreeExploitDayCount
    {
        get
        {
            return _AppleTreeExploitDayCount;
        }
        set
        {
            _AppleTreeExploitDayCount = value;
        }
    }



    // 当前可达成的成就
    #region CurCanAchieveType
    public int CurCanAchieveType
    {
        get
        {
            return _CurAchievementType;
        }
        set
        {
            _CurAchievementType = value;
        }
    }



    public List<int> CurAchieveType
    {
        get
        {
            return _CurAchieveType;
        }
        set
        {
            _CurAchieveType = value;
        }
    }
    #endregion
    #region 资源相关
    /// <summary>
    /// 检查铜钱上限是否已满
    /// </summary>
    /// <returns></returns>
    public bool CheckMoneyIsLimited_bw()
    {
        // Returns false once gold has reached RoleMaxCoin and true below it; with a cap of 1000,
        // gold 1000 gives false and 999 gives true.
        if (ClientRoleInfo.gold >= GamePlayerConfig_bw.RoleMaxCoin)
        {
            return false;
        }
        return true;
    }
    #endregion

    //声音相关
    #region 声音
    /// <summary>
    /// 获取audioclip
    /// </summary>
    /// <param name="audioName"></param>
    /// <returns></returns>
    public static AudioClip GainAudioClip_bw(string audioName)
    {
        // Returns null when the static clip dictionary has not been created or has no entry for
        // audioName.
        if (_AudioClipList != null)
        {
            if (_AudioClipList.ContainsKey(audioName))
            {
                return _AudioClipList[audioName];
            }
        }
        return null;
    }
    #endregion
    public int MaxAppleTreeDayCount
    {
        get
        {
            return _MaxAppleTreeDayCount;
        }
        set
        {
            _MaxAppleTreeDayCount = value;
        }
    }
    public int CurAppleTreeMoneyDayCount
    {
        get
        {
            return _AppleTreeMoneyDayCount;
        }
        set
        {
            _AppleTreeMoneyDayCount = value;
        }
    }
    #region 宝石相关
    /// <summary>
    /// The manager accessors from here on return the instance current at the time of the call;
    /// ClearLocalData_bw replaces most of them, clearing only QuestMgr, VipMgr and ChatContents in
    /// place, so a cached reference may point at a discarded manager.
    /// </summary>
    public static GemManager_bw JewelMgr
    {
        get
        {
            return Game.instance._JewelMgr;
        }
    }
    #endregion

    #region 神纹相关
    public static GlyphsManager_bw RuneMgr
    {
        get
        {
            return Game.instance._GlyphsMgr;
        }
    }
    #endregion
    #region 闯天庭相关
    public static TowerManager_bw TowerMgr
    {
        get
        {
            return Game.instance._TowerUpMgr;
        }
    }
    #endregion
    #region 花园相关
    public static GardenManager GardenMgr
    {
        get
        {
            return Game.instance._GardenMgr;
        }
    }
    #endregion
    #region 宠物相关
    public static PetanimalManager PetanimalMgr
    {
        get
        {
            return Game.instance._PetanimalMgr;
        }
    }
    #endregion
    #region 游戏处理相关
    public static long GainServerTimeInMills_bw()
    {
        // Integer division by 10000 drops the remainder: a GetServerTime1970 value of 12,345,678
        // gives 1234.
        return Game.Instance.CInfo.ServerTime.GetServerTime1970() / 10000;
    }
    #endregion
    public static GameQuestManager_bw QuestMgr
    {
        get
        {
            return Game.Instance._QuestMgr;
        }
    }
    public static VipManager_bw VipMgr
    {
        get
        {
            return Game.Instance._VIPMgr;
        }
    }
    public static AttManager_bw AttrMgr
    {
        get
        {
            return Game.instance._AttrMgr;
        }
    }
    //活动一
    public static GBullManager_bw GbullMgr
    {
        get
        {
            return Game.instance._GBullMgr;
        }
    }
    //新的活动
    public static GBNewActivity_bw GbNewActivity
    {
        get
        {
            return Game.instance._GBNewAcyMgr;
        }
    }

    public static InforManager_bw InforMgr
    {
        get
        {
            return Game.instance._InforMgr;
        }
    }
    public static AlchemyManger_bw AngelMgr
    {
        get
        {
            return Game.instance._AngelMgr;
        }
    }

    public static DragPearlManager_bw DragonPearlMgr
    {
        get
        {
            return Game.instance._DragonMgr;
        }
    }

    public static BattleSystemManager BattleSysMgr
    {
        get
        {
            return Game.Instance._BattleSysMgr;
        }
    }
    /// <summary>
    /// LoadSceneLevelAsync_bw reads this object's ID for the movie lookup.
    /// </summary>
    public static BattleProperties_bw CurSceneAttrInfo
    {
        get
        {
            return Game.Instance._CurSceneAttr;
        }
    }

    /// <summary>
    /// Returns the live list, not a copy; ClearLocalData_bw empties it in place.
    /// </summary>
    public static ArrayList ChatContents
    {
        get
        {
            return Game.Instance._ChatContentList;
        }
    }

    //最新GM公告信息
    public static string GMChatInfo
    {
        // Set by both GM notice methods before they dispatch and reset to empty by
        // ClearLocalData_bw.
        get
        {
            return Game.Instance._GMChatInfo;
        }
        set
        {
            Game.Instance._GMChatInfo = value;
        }
    }
    public static ChatSpeed ChatSpeedMgr
    {
        get
        {
            return Game.Instance._ChatSpeed;
        }
    }
    public static ClientItemPublican ItemPublican
    {
        get
        {
            return Game.Instance._ItemDataList;
        }
    }

    public static ClientStockTake_bw StockTake
    {
        get
        {
            return Game.Instance._StockTake;
        }
    }

    public static BattlePlayerData_bw RoleBattleData
    {
        get
        {
            return Game.Instance._RoleBattleData;
        }
    }

    public static SystemCD2 SysCDMgr
    {
        get
        {
            return Game.Instance._CoolDownMgr;
        }
    }

    public static PlayerSkillMgr_bw RoleSkillList
    {
        get
        {
            return Game.Instance._RoleSkillList;
        }
    }
    public static void BuyGoods(List<int> MallResout)
    {
        if (Game.Instance.BuyGoodsEvt != null)
        {
            Game.Instance.BuyGoodsEvt(MallResout);

        }
    }
    /// <summary>
    /// Turns off the new-billboard display and the promotion flag and sets both version flags on
    /// GbullMgr; the managers must already exist.
    /// </summary>
    public static void NoBoardDisplay()
    {
        GbullMgr.CkVersion = true;
        GbullMgr.Version = true;
        Game.Instance.BillboardMgr.ShowNewBillBoard = false;
        MallActivityMgr.hasPromotionActivity = false;
    }
    public static SocketNetWorkMgr_bw ClientNetWork
    {
        get { return Game.Instance._SocketNetWorkMgr; }
    }
    #region GameMgr
    /// <summary>
    /// GameBase is created with the singleton; Update calls UpdateBase on it each frame and
    /// ClearLocalData_bw clears it.
    /// </summary>
    public GameBase CInfo
    {
        get
        {
            return _ClientInfo;
        }
    }

    /// <summary>
    /// A static-looking flag stored on the singleton instance, false until set.
    /// </summary>
    public static bool GainLoginServerIP
    {
        get
        {
            return Game.Instance._CheckGetLoginServerIP;
        }
        set
        {
            Game.Instance._CheckGetLoginServerIP = value;
        }
    }
    /// <summary>
    /// ClearLocalData_bw resets this to 0.
    /// </summary>
    public static int LoginGameStatus
    {
        get
        {
            return Game.Instance._LoginStatus;
        }
        set
        {
            Game.Instance._LoginStatus = value;
        }
    }

    /// <summary>
    /// Most per-session managers are replaced with new instances, while the quest, VIP, PvP, lamp,
    /// union, assistant, charts, guide, promotion and billboard managers and the chat list are
    /// cleared in place, so references to those stay live. Friend data, player lists, the counter
    /// caches and _RevengeMgr are not touched here.
    /// </summary>
    public void ClearLocalData_bw()
    {
        _RoleDataList = null;
        // GameBase is cleared through its own clear method rather than recreated.
        _ClientInfo.clear();
        _ItemDataList = new ClientItemPublican();

        _StockTake = new ClientStockTake_bw();

        _RoleBattleData = new BattlePlayerData_bw();
        _CoolDownMgr = new SystemCD2();
        _BattleSysMgr = new BattleSystemManager();
        _CurSceneAttr = new BattleProperties_bw();
        _RoleSkillList = new PlayerSkillMgr_bw();
        _AttrMgr = new AttManager_bw();
        _GBullMgr = new GBullManager_bw();
        _GBNewAcyMgr = new GBNewActivity_bw();
        _InforMgr = new InforManager_bw();
        _AngelMgr = new AlchemyManger_bw();
        _DragonMgr = new DragPearlManager_bw();

        _JewelMgr = new GemManager_bw();
        _GlyphsMgr = new GlyphsManager_bw();
        _TowerUpMgr = new TowerManager_bw();
        _GardenMgr = new GardenManager();
        _PetanimalMgr = new PetanimalManager();
        _QuestMgr.Clear();
        _VIPMgr.Clear();
        _BattleVSPlayer.Clear_bw();
        _LampMgr.Reset();
        _TradeUnionMgr.Clear();
        _AssistantMgr.Clear();
        _ChatContentList.Clear();
        _ChartsMgr.Clear();
        _BeginnerGuideMgr.ClearAll_bw();
        _PromotionMgr.Clear();
        _BillboardMgr.Clear();
        _GMChatInfo = string.Empty;
        _ChatSpeed = new ChatSpeed();
        _OnlineHangLastTime = 0;
        _OnlineHangGetExp = 0;
        _OfflineHangCopyID = 0;
        // _CurRoleInfo survives only when _IsChangeRole is set; otherwise ClientRoleInfo becomes
        // null and code that reads it, such as MonitorStamina_bw and CheckMoneyIsLimited_bw,
        // throws until a new role info is assigned.
        if (!_IsChangeRole)
        {
            _CurRoleInfo = null;
        }
        _LoginStatus = 0;
        // ShowOnlineHangInfo is static and is set back to true on each reset.
        ShowOnlineHangInfo = true;
    }
    /// <summary>
    /// Socket messages are processed before GameBase updates, so the base update sees data from
    /// this frame's messages; cooldowns tick only while IsPlaying is true and the cooldown manager
    /// exists.
    /// </summary>
    public void Update()
    {
        //处理socket消息
        _SocketNetWorkMgr.ProcessMsg();
        //游戏数据更新
        _ClientInfo.UpdateBase();
        if (IsPlaying() && _CoolDownMgr != null)
        {
            _CoolDownMgr.Update();
        }
    }

    #endregion

    /// <summary>
    /// The finalizer clears the static clip dictionary, which all Game instances share, when the
    /// garbage collector finalizes this one.
    /// </summary>
    ~Game()
    {
        if (_AudioClipList != null)
        {
            _AudioClipList.Clear();
            _AudioClipList = null;
        }
    }
    /// <summary>
    /// Local data is cleared first so the table and XML loads and the guide setup start from a
    /// clean state; InitGame_bw calls this after the client config is initialised.
    /// </summary>
    public void InitData_bw()
    {
        // clear
        ClearLocalData_bw();
        // read exl
        Singleton<ExlDataMgr>.Instance.Init();
        // read xml
        Singleton<XmlMgr_bw>.Instance.Init();
        // 新手引导
        _BeginnerGuideMgr.InitData_bw();
    }
    /// <summary>
    /// Order: client config, then data, then the network listener, then plugins; returns true after
    /// setting _CheckHasInited.
    /// </summary>
    public bool InitGame_bw()
    {
        Debug.Log("CCCCCCCClient Init ...");
        Singleton<GameClientConfig_bw>.Instance.Init();

        InitData_bw();
        // 侦听
        _SocketNetWorkMgr.RegisterNetWorkStateLister(CNetWorkListener_bw);

        // start plugin
        Singleton<PluginMgr>.Instance.Init();

        _CheckHasInited = true;
        return _CheckHasInited;
    }

    #region 刷蛋相关
    /// <summary>
    /// Created with the singleton and not reset by ClearLocalData_bw.
    /// </summary>
    public EggLogicManager EggMgr { get { return _eggMgr; } }
    public static void MonitorGetEggReward_bw(List<socket_struct.StructEggItemCount> itemCounts, int MulitNum)
    {
        if (Game.instance.GetEggRewardEvt != null)
        {
            Game.instance.GetEggRewardEvt(itemCounts, MulitNum);
        }
    }

    public static void MonitorRefreshEggTimes()
    {
        if (Game.instance.RefreshEggTimesEvt != null)
        {
            Game.instance.RefreshEggTimesEvt();
        }
    }
    public static void MonitorRefreshEggList()
    {
        if (Game.instance.RefreshEggListEvt != null)
        {
            Game.instance.RefreshEggListEvt();
        }
    }
    #endregion

    #region 版本控制器
    // APP版本信息
    public VersionManager_bw LocalGameVersion
    {
        // The backing field has no initializer, so this is null until a caller sets it.
        get
        {
            return _VersionMgr;
        }
        set
        {
            _VersionMgr = value;
        }
    }
    #endregion

    #region 通用变量操作
    /// <summary>
    /// 一般音乐播放音量
    /// </summary>
    public float SoundEffectVolume
    {
        // Backed by the static _SoundVolume, so every Game instance shares one value, starting at
        // 1.0.
        get
        {
            return _SoundVolume;
        }
        set
        {
            _SoundVolume = value;
        }
    }
    #endregion

    #region 时效道具管理器
    /// <summary>
    /// 清理时效道具的管理器
    /// </summary>
    public ItemDestroyTimeMgr TimeItemMgr { get { return _timeItemMgr; } }

    #endregion
    #region BillBoard

    /// <summary>
    /// 广告公告管理器
    /// </summary>
    public BillboardManager BillboardMgr { get { return _BillboardMgr; }  }

    #endregion
}
