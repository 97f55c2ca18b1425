/*
 * Feeds server messages through TestScene's Push into Game's static caches and checks both the
 * cached values and the Game.Instance events that the messages raise. Each test starts from
 * NewGame and subscribes local handlers around its pushes, then removes them so they cannot fire
 * during later tests on the shared events. The last test instead calls InitGame_bw and checks that
 * it loads the data tables and creates each manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// gamehub: server messages through MsgProcessMgr_bw and GameProcessMsg into Game's caches and Monitor* events.
public class GameHubTests
{
    public GameHubTests()
    {
        // xUnit builds a new GameHubTests per test, so NewGame runs before each one.
        NewGame();
    }

    [Fact] // gamehub-7
    public void MoneyStaminaAndDiamondsLandInRoleInfoWithTheirEvents()
    {
        // Crystal starts at 10, so the later push of 4 is a drop, and SubDiamondEvt is expected
        // for it.
        Game.ClientRoleInfo.crystal = 10;
        List<string> seen = new List<string>();
        Game.ChangeMoneyDelegate money = () => seen.Add("money");
        Game.UpdateStaminaDelegate stamina = s => seen.Add("stamina " + s);
        Game.SubDiamondDelegate sub = () => seen.Add("sub diamond");
        Game.Instance.ChangeMoneyEvt += money;
        Game.Instance.UpdateStaminaEvt += stamina;
        Game.Instance.SubDiamondEvt += sub;

        // Each value lands in ClientRoleInfo: the money push sets gold, the energy push sets
        // energy and the crystal push sets crystal.
        Push(S2C_ActionEnumEnum.S2C_MONEY_RESP, new StructLong { value = 1200 });
        Push(S2C_ActionEnumEnum.S2C_ENERGY_RESP, new StructLong { value = 40 });
        Push(S2C_ActionEnumEnum.S2C_CRYSTAL_RESP, new StructLong { value = 4 });

        Game.Instance.ChangeMoneyEvt -= money;
        Game.Instance.UpdateStaminaEvt -= stamina;
        Game.Instance.SubDiamondEvt -= sub;
        Assert.Equal(1200, Game.ClientRoleInfo.gold);
        Assert.Equal(40, Game.ClientRoleInfo.energy);
        Assert.Equal(4, Game.ClientRoleInfo.crystal);
        // The list order matches the push order, and the stamina event passes the new value 40.
        Assert.Equal(new[] { "money", "stamina 40", "sub diamond" }, seen);
    }

    [Fact] // gamehub-6
    public void AuthFillsTheRoleListAndDeleteRemovesOne()
    {
        S2CAuth auth = new S2CAuth { user_id = 7 };
        auth.roles.Add(new StructRoleSchema { role_id = 1, role_name = "Ann" });
        auth.roles.Add(new StructRoleSchema { role_id = 2, role_name = "Bo" });
        List<bool> inited = new List<bool>();
        Game.UpdateRoleListDelegate onList = b => inited.Add(b);
        Game.Instance.UpdateRoleListEvt += onList;

        // Auth fills RoleDataList in the order the roles were sent and raises UpdateRoleListEvt
        // with true.
        Push(S2C_ActionEnumEnum.S2C_AUTH_RESP, auth);
        Assert.Equal(new[] { "Ann", "Bo" }, Game.RoleDataList.ConvertAll(r => r.role_name));
        // Deleting by role id 1 removes Ann and raises UpdateRoleListEvt again, this time with
        // false.
        Push(S2C_ActionEnumEnum.S2C_ROLE_DELETE_RESP, new StructLong { value = 1 });

        Game.Instance.UpdateRoleListEvt -= onList;
        Assert.Equal("Bo", Assert.Single(Game.RoleDataList).role_name);
        Assert.Equal(new[] { true, false }, inited);
    }

    [Fact] // gamehub-12
    public void ItemsAreCreatedCountedAndDestroyedInThePublican()
    {
        ClientItem created = null, changed = null, deleted = null;
        int deletedSlot = -1;
        Game.CreateItemDelegate onCreate = c => created = c;
        Game.ChangeItemDelegate onChange = c => changed = c;
        Game.DeleteItemDelegate onDelete = (c, slot) => { deleted = c; deletedSlot = slot; };
        Game.Instance.CreateItemEvt += onCreate;
        Game.Instance.ChangeItemEvt += onChange;
        Game.Instance.DeleteItemEvt += onDelete;

        // Creating stores the item in ItemPublican under its instance id 9001 and passes the
        // stored object to CreateItemEvt.
        Push(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { id = 9001, item_id = 600, count = 3, data = "" });
        ClientItem stored;
        Assert.True(Game.ItemPublican.LocateItemData_bw(9001, out stored));
        Assert.Same(stored, created);
        // The count update changes the stored item in place, landing in _QualityValue, and passes
        // the same object to ChangeItemEvt.
        Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new S2CStructUpdateItemNumber { id = 9001, count = 8 });
        Assert.Same(stored, changed);
        Assert.Equal(8, stored._QualityValue);
        // Destroying passes the item and slot 5 to DeleteItemEvt and removes the item from the
        // publican.
        Push(S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP, new S2CStructBagDeleteItem { id = 9001, slot_id = 5 });

        Game.Instance.CreateItemEvt -= onCreate;
        Game.Instance.ChangeItemEvt -= onChange;
        Game.Instance.DeleteItemEvt -= onDelete;
        Assert.Same(stored, deleted);
        Assert.Equal(5, deletedSlot);
        Assert.False(Game.ItemPublican.LocateItemData_bw(9001, out stored));
    }

    [Fact] // gamehub-8
    public void DayAndDataCountersUpdateAndResetTheirLists()
    {
        S2CStructEnterResp enter = new S2CStructEnterResp { role_info = new StructRoleInfo { role_name = "Ann" } };
        enter.day_counts.Add(new StructDayCount { type = 3, count = 1 });
        enter.data_counts.Add(new StructCount { id = 12, count = 0 });
        // Entering the game sets the role info and seeds the day and data counters that the later
        // pushes overwrite.
        Push(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, enter);
        int resets = 0;
        Game.ResetDayCountDelegate onReset = () => resets++;
        // Subscribing after the enter push means only the reset message is counted.
        Game.Instance.ResetDayCountEvt += onReset;

        Push(S2C_ActionEnumEnum.S2C_DAILY_COUNT_RESP, new StructDayCount { type = 3, count = 5 });
        Push(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, new StructCount { id = 12, count = 9 });
        Assert.Equal("Ann", Game.ClientRoleInfo.role_name);
        // Casting 3 and 12 to the enums reads the same type and id that were pushed: day type 3
        // now holds 5 and data id 12 holds 9.
        Assert.Equal(5, Game.GainDayCountByType_bw((GC_PlayerDayCount_bw)3));
        Assert.Equal(9, Game.Instance.GainDataCountByID_bw((GCPlayerCount_bw)12));

        S2CStructResetDailyData reset = new S2CStructResetDailyData { day_count = new S2CStructDayCount() };
        reset.day_count.day_count.Add(new StructDayCount { type = 3, count = 0 });
        // The reset list sets day type 3 back to 0 and fires ResetDayCountEvt exactly once.
        Push(S2C_ActionEnumEnum.S2C_DAILY_DATA_RESET_RESP, reset);

        Game.Instance.ResetDayCountEvt -= onReset;
        Assert.Equal(0, Game.GainDayCountByType_bw((GC_PlayerDayCount_bw)3));
        Assert.Equal(1, resets);
    }

    [Fact] // gamehub-5
    public void MarqueeAndGmNoticeReachTheCentreBroadcast()
    {
        List<string> centre = new List<string>();
        Game.AfficheDisplayCenterDelegate onCentre = (id, txt, color) => centre.Add(id + ":" + txt);
        Game.Instance.AfficheDisplayCenterEvt += onCentre;

        // Type 1 with a role name formats the name and arg1 into the message and raises it with id
        // 0.
        Push(S2C_ActionEnumEnum.S2C_MARQUEE_RESP, new S2CStructMarquee { role_name = "Ann", type = 1, arg1 = "Sword" });
        // The GM notice is raised with id 6251 and is also kept in GMChatInfo.
        Push(S2C_ActionEnumEnum.S2C_NOTICE_RESP, new StructString { value = "Maintenance at 5" });

        Game.Instance.AfficheDisplayCenterEvt -= onCentre;
        Assert.Equal(new[] { "0:恭喜Ann获得Sword！", "6251:Maintenance at 5" }, centre);
        Assert.Equal("Maintenance at 5", Game.GMChatInfo);

        // with no role name the activity name is the first arg
        Game.Instance.AfficheDisplayCenterEvt += onCentre;
        // The result is appended as the third entry and is raised with id 0.
        Push(S2C_ActionEnumEnum.S2C_MARQUEE_RESP, new S2CStructMarquee { role_name = "", type = 2, arg1 = "Boss" });
        Game.Instance.AfficheDisplayCenterEvt -= onCentre;
        Assert.Equal("0:Boss活动即将开始", centre[2]);
    }

    [Fact] // gamehub-4
    public void ShowSystemTextRoutesByPriorityBits()
    {
        List<string> chat = new List<string>(), centre = new List<string>();
        Game.ChatContentDelegate onChat = (ch, txt, color) => chat.Add(txt);
        Game.DisplayPromptCenterDelegate onCentre = (id, txt, color) => centre.Add(txt);
        Game.Instance.ChatInfoEvt += onChat;
        Game.Instance.DisplayPromptCenterEvt += onCentre;

        Game.ShowSystemText(GCGameText_bw.GC_Text_28);   // Priority 1: chat
        Game.ShowSystemText(GCGameText_bw.GC_Text_105);  // Priority 2: centre
        Game.ShowSystemText(GCGameText_bw.GC_Text_49);   // Priority 3: both
        Game.ShowSystemText(GCGameText_bw.GC_Text_34);   // Priority 0: neither

        Game.Instance.ChatInfoEvt -= onChat;
        Game.Instance.DisplayPromptCenterEvt -= onCentre;
        // The VIP text appears in both lists because its priority sets both bits, and GC_Text_34
        // appears in neither.
        Assert.Equal(new[] { "不能和自己私聊", "VIP等级不足" }, chat);
        Assert.Equal(new[] { "该物品不能销毁", "VIP等级不足" }, centre);
    }

    [Fact] // gamehub-10
    public void CopyAndOnlineHangMessagesReachTheHangRelays()
    {
        // The interval is passed to the event but left out of the captured string.
        S2CStructCopyAfk hang = new S2CStructCopyAfk { copy_id = 101, total_count = 30, call_result_count = 4, interval = 5, left_time = 600 };
        hang.monster.Add(new StructMonsterCount { monster_id = 7, count = 4 });
        string began = null;
        Game.HangBeginDelegate onBegin = (copy, total, done, interval, left, rewards, monsters) =>
            began = copy + "/" + total + "/" + done + "/" + left + "/" + monsters[0].monster_id;
        Game.Instance.HangBeginEvt += onBegin;

        Push(S2C_ActionEnumEnum.S2C_COPY_AFK_BEGIN_RESP, hang);
        // The online hang start keeps 3600 in _OnlineHangLastTime, a float.
        Push(S2C_ActionEnumEnum.S2C_ONLINE_AFK_BEGIN_RESP, new StructLong { value = 3600 });
        Push(S2C_ActionEnumEnum.S2C_ONLINE_AFK_EXP_RESP, new StructLong { value = 50 });
        // Online hang experience adds up across pushes: 50 + 70 = 120.
        Push(S2C_ActionEnumEnum.S2C_ONLINE_AFK_EXP_RESP, new StructLong { value = 70 });

        Game.Instance.HangBeginEvt -= onBegin;
        Assert.Equal("101/30/4/600/7", began);
        Assert.Equal(3600f, Game.Instance._OnlineHangLastTime);
        Assert.Equal(120, Game.Instance._OnlineHangGetExp);
    }

    [Fact] // gamehub-14
    public void FriendListOnlineStateAndRemovalKeepTheFriendCache()
    {
        S2CStructFriendList list = new S2CStructFriendList();
        list.friends.Add(new StructFriend { roleId = 11, role_name = "Ann" });
        list.friends.Add(new StructFriend { roleId = 12, role_name = "Bo" });
        int listEvents = 0, removed = 0;
        Game.SetFriendListDelegate onList = () => listEvents++;
        Game.RemoveFriendDelegate onRemove = () => removed++;
        Game.Instance.SetFriendListEvt += onList;
        Game.Instance.MonitorRemoveFriend_bw += onRemove;

        // Across the three pushes SetFriendListEvt fires twice, and the removal fires
        // MonitorRemoveFriend_bw once.
        Push(S2C_ActionEnumEnum.S2C_FRIEND_LIST_RESP, list);
        // The online state updates the cached entry for friend 12 in place, setting online to 1
        // and level to 20.
        Push(S2C_ActionEnumEnum.S2C_FRIEND_ONLINE_STATE_RESP, new S2CStructFriendOnline { friend_id = 12, friend_state = 1, friend_level = 20 });
        Push(S2C_ActionEnumEnum.S2C_FRIEND_REMOVE_RESP, new StructLong { value = 11 });

        Game.Instance.SetFriendListEvt -= onList;
        Game.Instance.MonitorRemoveFriend_bw -= onRemove;
        // Removing id 11 leaves Bo as the only cached friend.
        StructFriend bo = Assert.Single(Game.FriendInfoList.friends);
        Assert.Equal(1, bo.is_online);
        Assert.Equal(20, bo.level);
        Assert.Equal(2, listEvents);
        Assert.Equal(1, removed);
    }

    [Fact] // gamehub-14, chat
    public void TalkMessageIsKeptInChatContentsAndRaisedOnItsChannel()
    {
        string got = null;
        Game.ChatContentDelegate onChat = (ch, txt, color) => got = ch + ":" + txt;
        Game.Instance.ChatInfoEvt += onChat;

        Push(S2C_ActionEnumEnum.S2C_TALK_MESSAGE_RESP, new S2CStructTalkMessage
        {
            msg_type = S2CStructTalkMessage.TalkMessageEnum.WORLD, send_role_name = "Ann", message = "hi all"
        });

        Game.Instance.ChatInfoEvt -= onChat;
        // A WORLD message is raised on channel 1 and also kept in ChatContents as a ChatCellData.
        Assert.Equal("1:hi all", got);
        Assert.Equal("hi all", ((ChatCellData)Assert.Single(Game.ChatContents)).chat.message);
    }

    [Fact] // gamehub-6, gamehub-21: session, server clock, ping
    public void SessionServerTimeAndPingReachTheClockAndTheirRelays()
    {
        List<string> seen = new List<string>();
        Game.LoginGameSuccessDelegate onLogin = () => seen.Add("login");
        Game.PingServerProcessDelegate onPing = (t, server) => seen.Add("ping " + t + " " + server);
        Game.Instance.LoginGameSuccessEvt += onLogin;
        Game.Instance.PingServerProcessEvt += onPing;

        // Session creation raises LoginGameSuccessEvt, and the ping event gets time and
        // server_time as they were pushed.
        Push(S2C_ActionEnumEnum.S2C_SESSION_CREATED, new StructLong { value = 5 });
        Push(S2C_ActionEnumEnum.S2C_GAIN_SERVER_TIME_RESP, new S2CStructServerTimeResp { server_time = 1500000000000 });
        Push(S2C_ActionEnumEnum.S2C_PING_VALUE_RESP, new S2CStructPingTimeResp { time = 20, server_time = 35 });

        Game.Instance.LoginGameSuccessEvt -= onLogin;
        Game.Instance.PingServerProcessEvt -= onPing;
        // The server time is kept in milliseconds, and CInfo's clock converts it to the wall time
        // asserted below.
        Assert.Equal(1500000000000, Game.GainServerTimeInMills_bw());
        Assert.Equal(new DateTime(2017, 7, 14, 10, 40, 0), Game.Instance.CInfo.ServerTime.GetServerChinaTime());
        Assert.Equal(new[] { "login", "ping 20 35" }, seen);
    }

    [Fact] // skills: the skills on the skill bar are the valid ones, with their levels
    public void SkillsOnTheBarAreTheValidSkillList()
    {
        S2CStructSkills all = new S2CStructSkills();
        // Only skill 101 has a bar index, so it alone counts as valid; 102 is known but not on the
        // bar.
        all.skills.Add(new StructSkill { skill_id = 101, skill_level = 2, skill_index = 1 });
        all.skills.Add(new StructSkill { skill_id = 102, skill_level = 1 });
        List<string> seen = new List<string>();
        Game.UpdateSkillDataDelegate onUpdate = i => seen.Add("update " + i);
        Game.UnloadSkillDelegate onUnload = id => seen.Add("unload " + id);
        Game.Instance.UpdateSkillDataEvt += onUpdate;
        Game.Instance.UnloadSkillEvt += onUnload;

        Push(S2C_ActionEnumEnum.S2C_SKILLS_RESP, all);
        // The level-up replaces the valid entry's level with 3.
        Push(S2C_ActionEnumEnum.S2C_SKILL_LEVEL_UP_RESP, new StructSkill { skill_id = 101, skill_level = 3, skill_index = 1 });
        PlayerValidSkillData_bw valid = (PlayerValidSkillData_bw)Assert.Single(Game.RoleSkillList.GetValidSkillList());
        Assert.Equal("101 3", valid.GetSkillId() + " " + valid._skillLevel);
        // Putting the skill off takes 101 from the bar and raises UnloadSkillEvt with its id.
        Push(S2C_ActionEnumEnum.S2C_SKILL_PUT_OFF_RESP, new StructSkill { skill_id = 101, skill_level = 3 });

        Game.Instance.UpdateSkillDataEvt -= onUpdate;
        Game.Instance.UnloadSkillEvt -= onUnload;
        Assert.Empty(Game.RoleSkillList.GetValidSkillList());
        // The full list raises update -1, the level-up raises update 0, and the put-off raises
        // unload 101.
        Assert.Equal(new[] { "update -1", "update 0", "unload 101" }, seen);
    }

    [Fact] // gamehub-15: the other players shown again in the town
    public void TownDisplayKeepsThePlayersAndShowsThem()
    {
        S2CStructTownEnter town = new S2CStructTownEnter { town_id = 2 };
        town.players.Add(new StructPlayerInfo { role_id = 8, role_name = "Bo" });
        List<int> hidden = new List<int>();
        Game.GameCityHideNetPlayerDelegate onHide = h => hidden.Add(h);
        Game.Instance.GameCityHideNetPlayerEvt += onHide;

        // The town display stores each player for GetPlayerInfo_bw and raises the hide event once,
        // with 0.
        Push(S2C_ActionEnumEnum.S2C_TOWN_DISPLAY_RESP, town);

        Game.Instance.GameCityHideNetPlayerEvt -= onHide;
        Assert.Equal("Bo", Game.GetPlayerInfo_bw(8).role_name);
        Assert.Equal(new[] { 0 }, hidden);
    }

    [Fact] // gamehub-21
    public void InitGameLoadsTablesAndCreatesEveryManager()
    {
        // InitGame_bw returns true after loading the Excel tables and the XML data checked below.
        Assert.True(Game.Instance.InitGame_bw());

        Assert.NotNull(ExlDataMgr.Text);
        Assert.NotNull(XmlMgr_bw.XClipBullet);
        object[] managers =
        {
            Game.ItemPublican, Game.StockTake, Game.RoleBattleData, Game.SysCDMgr, Game.BattleSysMgr,
            Game.CurSceneAttrInfo, Game.RoleSkillList, Game.AttrMgr, Game.GbullMgr, Game.GbNewActivity,
            Game.InforMgr, Game.AngelMgr, Game.DragonPearlMgr, Game.JewelMgr, Game.RuneMgr, Game.TowerMgr,
            Game.GardenMgr, Game.PetanimalMgr, Game.ChatSpeedMgr, Game.QuestMgr, Game.VipMgr, Game.AssistantMgr,
            Game.ChartsInfoMgr, Game.MallActivityMgr, Game.TradeUnionMgr, Game.PVAIRevengeMgr, Game.BattleVSPlayer,
            Game.GuideMgr, Game.Lamp, Game.ClientNetWork, Game.Instance.EggMgr, Game.Instance.TimeItemMgr,
            Game.Instance.BillboardMgr, Game.Instance.CInfo
        };
        // DoesNotContain(null) checks every listed manager at once, so a manager missing from the
        // list would not be checked.
        Assert.DoesNotContain(null, managers);
    }
}
