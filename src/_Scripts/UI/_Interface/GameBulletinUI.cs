/*
 * Drives a notice-board panel with three lists: bulletins built from a server version notice plus
 * the SystemRenew table, activities with per-reward claim rows, and daily gifts filled from a
 * server event, plus a redeem-code box. Start attaches five handlers to the Game singleton, builds
 * the bulletin and activity lists, then sends a daily-award request; OnDestroy removes the same
 * handlers. List clicks reach this component through UIButtonMessage targets, and each one swaps
 * the detail labels, lights the chosen entry's FaGuang and switches the others off. Reward rows
 * for the shown activity live in GBBullArray, whose AwardType (1, 2 or 0) drives Paixu's ordering
 * and is copied into the shared reward-state data when a claim succeeds. The Gbeffect indicator is
 * switched on or off from those shared states and the pending gift list.
 */
using UnityEngine;
using System.Collections;
using socket_struct;
using System;
using System.Collections.Generic;

public class GameBulletinUI : MonoBehaviour
{
    /// 输入框
    public UILabel Label_Entry;
    /// <summary>
    /// Title and body labels of the bulletin detail pane; GameBulletin and ClickGameBulletin
    /// overwrite both on every selection.
    /// </summary>
    public UILabel Update_Bulletin;
    public UILabel Update_content;
    /// <summary>
    /// Detail labels for the selected activity: name, a time range wrapped in an NGUI colour tag,
    /// and the rule text.
    /// </summary>
    public UILabel Activity_name;
    public UILabel Activity_time;
    public UILabel Activity_rule;
    public UILabel Activity_intergrate;
    public UILabel Activity_intergrateNum;
    /// <summary>
    /// Detail labels for the selected daily gift, filled from the Meed row's Text_2 and Text_3 and
    /// from the computed reward line.
    /// </summary>
    public UILabel Award_Tex1;
    public UILabel Award_Tex2;
    public UILabel Award_Tex3;
    /// <summary>
    /// Claim button of the gift pane; Click_paixu hides it when a -1 event brings no pending gifts.
    /// </summary>
    public GameObject DrawgoAwardBt;

    /// <summary>
    /// Anchor for the green tip shown after a code redemption succeeds.
    /// </summary>
    public GameObject GB_Entry;

    /// <summary>
    /// Parent of the bulletin entries; each entry's drag target is this transform, so dragging any
    /// entry moves the whole list.
    /// </summary>
    public GameObject GBAffiche_xiangqing;
    public GameObject GB_GameBulletinPrefab;

    /// <summary>
    /// Parent of the activity entries and, like the bulletin parent, the drag target for all of
    /// them.
    /// </summary>
    public GameObject GBActivity_xiangqing;
    public GameObject GB_ExcitingActivitiesPrefab;
    /// <summary>
    /// Parent of the reward rows for the activity currently shown; it is emptied before every
    /// rebuild and moved back to (200, -25) on each activity click.
    /// </summary>
    public GameObject GBActivity_List;
    public GameObject GB_ActivityAwardPrefab;
    /// <summary>
    /// Passed as both UI arguments to every AutoMessageBox popup this class opens.
    /// </summary>
    public GameObject _CityHall;

    /// <summary>
    /// Parent of the daily-gift entries, emptied and refilled by Click_paixu.
    /// </summary>
    public GameObject GBAward_xiangqing;
    public GameObject GB_AwardPrefab;

    /// <summary>
    /// Indicator object looked up by scene name in Start, replacing whatever the inspector
    /// assigned; every use checks it for null in case the lookup found nothing.
    /// </summary>
    public GameObject Gbeffect;
    public GameObject Award_New;

    /// <summary>
    /// Meed row id of the selected daily gift, sent by DrawgoBt; Click_paixu sets it to the first
    /// listed gift and AwardGift to the clicked one.
    /// </summary>
    public int GiftType = 1;
    /// 公告栏存储
    private ArrayList Gb_Bulletins = new ArrayList();

    /// 精彩活动存储
    private ArrayList Gb_Activitys = new ArrayList();

    /// 礼物存储
    private ArrayList Gb_AgiftList = new ArrayList();
    /// 奖励存储
    private List<int> awardLidtzs;

    /// <summary>
    /// Body text of the server version notice, kept so it can be shown again when its entry is
    /// clicked.
    /// </summary>
    private string Conentstr;
    /// <summary>
    /// Component of the version-notice entry; assigned only when GameGuangBo runs.
    /// </summary>
    private GB_GameBulletin Gb_Buzs;
    /// <summary>
    /// Becomes 1 once the version notice has been added, so GameBulletin adds it at most once.
    /// </summary>
    private int indexlyz;
    /// <summary>
    /// Count of bulletin entries placed so far; an entry is placed at y = -60 times the count
    /// before it, so the first sits at 0 and the fourth at -180.
    /// </summary>
    private int GuangBoNum;
    /// <summary>
    /// Entries for the new online activity (Id -1) and the day-login activity (Id -2), kept so
    /// ExcitingActivities can settle their highlights at the end.
    /// </summary>
    private GB_GameBulletin GbNewActy;
    private GB_GameBulletin GbNewLoginActy;
    /// <summary>
    /// Number of activity entries placed, giving them the same 60-unit spacing as the bulletins.
    /// </summary>
    private int GbActivitieNum;
    private GameObject GB_Activity;
    /// <summary>
    /// Consecutive-login count read in DayLoginReward and capped at 7; as a field it keeps its
    /// previous value when the count list has no matching entry.
    /// </summary>
    private int LoginDayNum;
    /// <summary>
    /// Rows of the reward list currently shown, by position; the three reward builders overwrite
    /// slots from 0 upward and never clear the rest, and the inspector size must be at least the
    /// largest reward count or the write throws.
    /// </summary>
    public GameObject[] GBBullArray;
    private GameObject GB_Award;
    /// <summary>
    /// Four item cells of the gift pane; only slot 0 ever receives an item, and the loops show or
    /// hide indices 0 to 3, so the array needs at least four elements.
    /// </summary>
    public BattleItemCell[] Itemplu;

    //底框领取
    public GameObject GbGifts;

    //排序记录对象
    private GB_GameBulletin Gb_PaiXu;

    // Use this for initialization
    void Start()
    {
        // The scene lookups happen before the handlers are attached, so indicator updates
        // triggered by later events can already use them.
        Gbeffect = GameObject.Find("EffectGb");
        Award_New = GameObject.Find("Award_New");
        // These five subscriptions must match the removals in OnDestroy exactly; a missing removal
        // leaves the Game singleton holding a handler on this destroyed component.
        Singleton<Game>.Instance.GetDailyAwardEvt += Click_paixu;
        Singleton<Game>.Instance.CodetoSuccs += ActivCodeSucc;
        Singleton<Game>.Instance.GetAwardtoSuccs += SuccessAwardxz;
        Singleton<Game>.Instance.NewACtyOnline += SuccNewOnlinAward;
        Singleton<Game>.Instance.NewACtyLogin += NewLoginSucc;
        // The bulletin and activity lists come from data the managers already hold; the gift list
        // stays empty until GetDailyAwardEvt runs Click_paixu, and the -1 request is sent last so
        // that handler is already attached.
        GameBulletin();
        ExcitingActivities();
        GameSendMsg.DailyAward_bw(-1);             
    }
    void OnDestroy()
    {
        // Removes exactly the handlers added in Start.
        Singleton<Game>.Instance.GetDailyAwardEvt -= Click_paixu;
        Singleton<Game>.Instance.CodetoSuccs -= ActivCodeSucc;
        Singleton<Game>.Instance.GetAwardtoSuccs -= SuccessAwardxz;
        Singleton<Game>.Instance.NewACtyOnline -= SuccNewOnlinAward;
        Singleton<Game>.Instance.NewACtyLogin -= NewLoginSucc;
    }
    /// <summary>
    /// Handles a successful day-login claim for awardId: finds the row with Id -2 and that AwardId
    /// among the current reward rows, shows the green tip, switches its label to 3404 and disables
    /// its button, records the id on GbNewActivity and opens a popup listing that reward. AwardType
    /// is left unchanged and Paixu is not called, so the row keeps its place in the list.
    /// </summary>
    private void NewLoginSucc(int awardId)
    {
        foreach (GameObject Giftobj in GBBullArray)
        {
            // Slots may be null or hold rows from an earlier list; only a row whose Id and AwardId
            // both match is touched.
            if (Giftobj != null)
            {
                GB_GameBulletin GBbull = Giftobj.GetComponent<GB_GameBulletin>();
                if (GBbull.Id == -2 && GBbull.AwardId == awardId)
                {
                    SetSuccTextTip(GBbull);
                         GBbull.ImgBtnLab.text = Game.GetText(3404).ToString();  
                         
                         GBbull.Comm_Bt.enable = false;
                    // Stored on the shared activity data, so it outlives this panel.
                    Game.GbNewActivity.DayLoginRewardId = awardId;
                    string btPopText = string.Empty;
                    string headtext = string.Empty;
                    // Every reward info with this id in the login activity list opens its own
                    // popup; the text is template 9440 with an empty first argument and the joined
                    // reward string as the second.
                    foreach (StructActivityInfo actyInfo in Game.GbNewActivity.GBDayLoginList)
                    {
                        foreach (StructActivityRewardInfo info in actyInfo.activityRewards)
                        {
                            if (info.rewardId == awardId)
                            {
                                string rewardText = ExlDataMgr.GetText(9440);
                                headtext = ExlDataMgr.GetText(9439);
                                btPopText = string.Format(rewardText, string.Empty, BuildStrByPBAward(info.rewards));
                                GameObject ui = _CityHall;
                                AutoMessageBox messageBox = new AutoMessageBox();
                                messageBox.Show(btPopText, headtext, ui, ui, -500);
                            }
                        }
                    }
                }
            }
        }
        // Recomputes the indicator after the claim has been applied.
        NewActyLoginEffect();
    }
    /// <summary>
    /// Switches the indicator off only when neither the activity reward states nor the online
    /// reward states exist; otherwise NewActyEffect decides.
    /// </summary>
    private void NewActyLoginEffect()
    {
        if (Game.GbullMgr.GBActAwardListsz == null && Game.GbNewActivity.GBDayOnLineReward == null)
        {
            if (Gbeffect != null)
            {
                Gbeffect.SetActive(false);
            }
        }
        else 
        {
            NewActyEffect();
        }
    }
    /// <summary>
    /// Handles a successful online-activity claim: marks the row with Id -1 and this AwardId,
    /// writes state 2 into both the shared GBDayOnLineReward entry and the row's AwardType, shows
    /// the popup, then re-sorts the rows and refreshes the indicator.
    /// </summary>
    private void SuccNewOnlinAward(int awardId)
    {
        foreach (GameObject Giftobj in GBBullArray)
        {
            if (Giftobj != null)
            {
                GB_GameBulletin GBbull = Giftobj.GetComponent<GB_GameBulletin>();
                if (GBbull.Id == -1 && GBbull.AwardId == awardId)
                {
                    SetSuccTextTip(GBbull);
                         GBbull.ImgBtnLab.text = Game.GetText(3404).ToString();  
                         
                         GBbull.Comm_Bt.enable = false;
                    // Writing into the shared state keeps DayOnlineReward consistent when the list
                    // is rebuilt on a later click.
                    foreach (StructActivityReward info in Game.GbNewActivity.GBDayOnLineReward)
                    {
                        if (info.rewardId == awardId)
                        {
                            info.rewardState = 2;
                            GBbull.AwardType = 2;
                        }
                    }
                    string btPopText = string.Empty;
                    string headtext = string.Empty;
                    foreach (StructActivityInfo actyInfo in Game.GbNewActivity.GBDayOnlineAcyList)
                    {
                        foreach (StructActivityRewardInfo info in actyInfo.activityRewards)
                        {
                            if (info.rewardId == awardId)
                            {
                                string rewardText = ExlDataMgr.GetText(9440);
                                headtext = ExlDataMgr.GetText(9439);
                                btPopText = string.Format(rewardText, string.Empty, BuildStrByPBAward(info.rewards));
                                GameObject ui = _CityHall;
                                AutoMessageBox message = new AutoMessageBox();
                                message.Show(btPopText, headtext, ui, ui, -500);                             
                            }
                        }
                    }
                }
            }
        }
        // Re-sorting moves the claimed row into the state-2 group, below any state-1 rows.
        Paixu();
        NewActyEffect();
    }
    /// <summary>
    /// Combines three sources into the indicator: ActivityEffevt first, which may switch it off,
    /// then any online reward in state 1, then a day-login activity whose online-login day count is
    /// 0. The last two only ever switch it on, so running them after ActivityEffevt lets them
    /// override its off; for example, with no server reward in state 1 but one online reward in
    /// state 1, the indicator ends up on.
    /// </summary>
    private void NewActyEffect()
    {
        if (Game.GbullMgr.GBActAwardListsz != null)
        {
            ActivityEffevt();
        }
        if (Game.GbNewActivity.GBDayOnLineReward != null)
        {
            int num = 0;
            foreach (StructActivityReward Gbanews in Game.GbNewActivity.GBDayOnLineReward)
            {
                if (Gbanews.rewardState == 1)
                {
                    num++;
                }
            }
            if (num != 0 && Gbeffect != null)
            {
                Gbeffect.SetActive(true);
            }
        }       
        // A day count of 0 is the same condition DayLoginReward uses to enable the login row's
        // button.
        if (Game.GbNewActivity.GBDayLoginActy != null && Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_OnlineLoginAward) == 0 && Gbeffect != null)
        {
            Gbeffect.SetActive(true);
        }
    }
    /// <summary>
    /// Handles a claim result for a server activity reward, with start as the new state. A start of
    /// 1 leaves the button enabled with label 9424; any other value disables it with label 3404.
    /// The state is then copied into the shared GBActAwardListsz entry and the row, Paixu re-sorts
    /// and ActivityEffevt refreshes the indicator.
    /// </summary>
    private void SuccessAwardxz(int actId, int awardId, int start)
    {
        foreach (GameObject Giftobj in GBBullArray)
        {
            if (Giftobj != null)
            {
                GB_GameBulletin GBbull = Giftobj.GetComponent<GB_GameBulletin>();
                if (GBbull.Id == actId && GBbull.AwardId == awardId)
                {
                    SetSuccTextTip(GBbull);
                    if (start == 1)
                    {
                        GBbull.ImgBtnLab.text = Game.GetText(9424).ToString();
                        GBbull.Comm_Bt.enable = true;
                    }
                    else 
                    {
                        GBbull.ImgBtnLab.text = Game.GetText(3404).ToString();
                        GBbull.Comm_Bt.enable = false;
                    }
                    // Lookup is by activity id, then reward id, so only the claimed reward's
                    // stored state changes.
                    foreach (StructActivityRewards gbact in Game.GbullMgr.GBActAwardListsz)
                    {
                        if (gbact.activityId == actId)
                        {
                            foreach (StructActivityReward rewards in gbact.rewards)
                            {
                                if (rewards.rewardId == awardId)
                                {
                                    rewards.rewardState = start;
                                    // AwardType is set only when the shared entry is found, so
                                    // Paixu's grouping follows the stored state.
                                    GBbull.AwardType = start;
                                }
                            }
                        }
                    }
                    string btPopText = string.Empty;
                    string headtext = string.Empty;
                    // The popup search matches on reward id alone across every listed activity, so
                    // each matching reward info opens a popup.
                    foreach (StructActivityInfo actyInfo in  Game.GbullMgr.GBActivityListsz)
                    {
                        foreach (StructActivityRewardInfo info in actyInfo.activityRewards)
                        {
                            if (info.rewardId == awardId)
                            {
                                string rewardText = ExlDataMgr.GetText(9440);
                                headtext = ExlDataMgr.GetText(9439);
                                btPopText = string.Format(rewardText, string.Empty, BuildStrByPBAward(info.rewards));
                                GameObject ui = _CityHall;
                                AutoMessageBox messageBox = new AutoMessageBox();
                                messageBox.Show(btPopText, headtext, ui, ui, -500);
                            }
                        }
                    }    
                }
            }
        }
        Paixu();
        ActivityEffevt();
    }
    /// <summary>
    /// Counts state-1 rewards across all server activities. With at least one, the indicator goes
    /// on; with none, it goes off only if the daily-gift list is empty too. awardLidtzs is assigned
    /// only by Click_paixu, which must have run before the zero-count branch is reached.
    /// </summary>
    private void ActivityEffevt()
    {
        //判断是否有精彩活动可领取
         int num = 0;
             foreach (StructActivityRewards  Gbanews in Game.GbullMgr.GBActAwardListsz)
             {
                 foreach (StructActivityReward actyReward in Gbanews.rewards)
                 {
                     if (actyReward.rewardState == 1)
                     {
                         num++;
                     }
                 }
             }
             if (num == 0)
             {
                 // Pending daily gifts keep the indicator on even when no activity reward is in
                 // state 1.
                 if (Gbeffect != null && awardLidtzs.Count == 0)
                 {
                     Gbeffect.SetActive(false);
                 }
             }
             else
             {
                 if (Gbeffect != null)
                 {
                     Gbeffect.SetActive(true);
                 }
             }
    }

    /// <summary>
    /// 设置成功领取提示
    /// </summary>
    /// <param name="GBbull"></param>
    private void SetSuccTextTip(GB_GameBulletin GBbull)
    {
        // Floats the shared success text 9173 in green, 20 units above the row's button, using the
        // TextTip prefab path.
        TextTip.Add("PrefabN/UI/TextTip", GBbull.Comm_Bt.gameObject, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9173), Color.green, new Vector3(0f, 20f, 0f));
    }

    /// <summary>
    /// 公告栏滚动
    /// </summary>
    private void GameGuangBo(string str)
    {
        // Marks the version notice as added so that GameBulletin does not add it again.
        indexlyz = 1;
        Conentstr = str;
        GameObject GB_GameBulletinObj = NGUITools.AddChild(GBAffiche_xiangqing, GB_GameBulletinPrefab);
        Gb_Bulletins.Add(GB_GameBulletinObj);
        // The position uses the count before incrementing: the first entry lands at y 0, the next
        // at -60.
        GB_GameBulletinObj.transform.localPosition = new Vector3(0f, -60 * GuangBoNum, 0f);
        GuangBoNum++;       
        Gb_Buzs = GB_GameBulletinObj.GetComponent<GB_GameBulletin>();
        // Id -1 tells ClickGameBulletin to show the version notice instead of a SystemRenew row.
        Gb_Buzs.Id = -1;
        Gb_Buzs.Label.text = Game.GbullMgr.CheckVersions.title;
        UIButtonMessage Bmessage = GB_GameBulletinObj.GetComponent<UIButtonMessage>();
        // Clicks on the entry are forwarded to this component, and dragging it moves the whole
        // list parent.
        Bmessage.target = gameObject;
        UIDragObject dragobj = GB_GameBulletinObj.GetComponent<UIDragObject>();
        dragobj.target = GBAffiche_xiangqing.transform;
    }

    /// <summary>
    /// Builds the bulletin list: the server version notice first when CheckVersions exists, then
    /// one entry per SystemRenew row. Rows are read by index from 1 to the row count inclusive and
    /// missing rows are skipped; a skipped index leaves no gap, because positions come from
    /// GuangBoNum. Entry Ids are the row indices, which ClickGameBulletin uses to fetch the row
    /// again.
    /// </summary>
    private void GameBulletin()
    {
        if (Game.GbullMgr.CheckVersions != null && indexlyz == 0)
        {
            GameGuangBo(Game.GbullMgr.CheckVersions.text2);
        }
        for (int i = 1; i <= ExlDataMgr.SystemRenew.GetRowCount(); i++)
        {
            ExlRow_bw row = ExlDataMgr.SystemRenew.GetRowByIndex(i);
            if (row != null)
            {
                GameObject GB_GameBulletinObj = NGUITools.AddChild(GBAffiche_xiangqing, GB_GameBulletinPrefab);
                Gb_Bulletins.Add(GB_GameBulletinObj);
                GB_GameBulletinObj.transform.localPosition = new Vector3(0f, -60 * GuangBoNum, 0f);
                GuangBoNum++;
                GB_GameBulletin Gb_GameBulletins = GB_GameBulletinObj.GetComponent<GB_GameBulletin>();
                Gb_GameBulletins.Id = i;
                Gb_GameBulletins.Label.text = row.GetRowField(ExlField_SystemRenew.Title).ToString();
                // Each new row starts unhighlighted; the branches below choose the one entry that
                // is lit.
                Gb_GameBulletins.FaGuang.gameObject.SetActive(false);
                // With a version notice, that notice stays the selected entry and the detail pane
                // is rewritten with its text on every row; without one, row 1 is selected. Gb_Buzs
                // was set earlier in this call, because GameBulletin only runs from Start while
                // indexlyz is still 0.
                if (Game.GbullMgr.CheckVersions != null)
                {
                    Gb_Buzs.FaGuang.gameObject.SetActive(true);
                    Update_Bulletin.text = Game.GbullMgr.CheckVersions.text1;
                    Update_content.text = Conentstr;
                }
                else if (i == 1)
                {
                    Gb_GameBulletins.FaGuang.gameObject.SetActive(true);
                    Update_Bulletin.text = row.GetRowField(ExlField_SystemRenew.Text_1).ToString();
                    Update_content.text = row.GetRowField(ExlField_SystemRenew.Text_2).ToString();
                }
                //添加事件
                UIButtonMessage Bmessage = GB_GameBulletinObj.GetComponent<UIButtonMessage>();
                Bmessage.target = gameObject;
                UIDragObject dragobj = GB_GameBulletinObj.GetComponent<UIDragObject>();
                dragobj.target = GBAffiche_xiangqing.transform;
            }
        }
    }

    /// <summary>
    /// 点击公告栏
    /// </summary>
    private void ClickGameBulletin(GameObject obj)
    {
        GB_GameBulletin GBbull = obj.GetComponent<GB_GameBulletin>();
        // Id -1 is the version notice; any other Id is a SystemRenew row index. The content label
        // is moved back to the origin first, so a body moved on an earlier view starts at its home
        // spot.
        if (GBbull.Id == -1)
        {
            Update_content.transform.localPosition = new Vector3(0, 0, 0);
            GBbull.FaGuang.gameObject.SetActive(true);
            Update_Bulletin.text = Game.GbullMgr.CheckVersions.text1;
            Update_content.text = Conentstr;
        }
        else 
        {
            Update_content.transform.localPosition = new Vector3(0, 0, 0);
            ExlRow_bw row = ExlDataMgr.SystemRenew.GetRowByIndex(GBbull.Id);
            GBbull.FaGuang.gameObject.SetActive(true);
            Update_Bulletin.text = row.GetRowField(ExlField_SystemRenew.Text_1).ToString();
            Update_content.text = row.GetRowField(ExlField_SystemRenew.Text_2).ToString();
        }
        // Deselects by Id, so every other bulletin loses its highlight while the clicked one keeps
        // it.
        foreach (GameObject Bullobj in Gb_Bulletins)
        {
            GB_GameBulletin Bulls = Bullobj.GetComponent<GB_GameBulletin>();
            if (Bulls.Id != GBbull.Id)
            {
                Bulls.FaGuang.gameObject.SetActive(false);
            }
        }
    }

  
    /// <summary>
    /// 兑换成功
    /// </summary>
    private void ActivCodeSucc(List<StructReward> CodeSucc)
    {
        // Shows the tip and clears the entry box, then opens a popup built from template 9426 and
        // header 9427 with the redeemed rewards.
        SetTextTip();
        string btPopText = string.Empty;
        string headtext = string.Empty;
        string rewardText = ExlDataMgr.GetText(9426);
        headtext = ExlDataMgr.GetText(9427);

        btPopText = string.Format(rewardText, string.Empty, BuildStrByPBAward(CodeSucc));
        GameObject ui = _CityHall;
        AutoMessageBox messageBox = new AutoMessageBox();
        messageBox.Show(btPopText, headtext, ui, ui, -500);        
    }

    /// <summary>
    /// 领取按钮
    /// </summary>
    private void ReceiveBt()
    {
        // A code must be exactly 8 characters: empty input shows message 9416, any other length (7
        // characters, for example) shows 9417, and only an 8-character text is sent with
        // AwardCode_bw.
        if (Label_Entry.text.Length == 0)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9416);
            return;
        }
        else if (Label_Entry.text.Length != 8)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9417);
            return;
        }
        else
        {
            string Een = Label_Entry.text;
            GameSendMsg.AwardCode_bw(Een);
        }
    }

    /// <summary>
    /// 设置成功领取提示
    /// </summary>
    private void SetTextTip()
    {
        // The tip is anchored on the entry box, then Reset clears the input.
        TextTip.Add("PrefabN/UI/TextTip", this.GB_Entry, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9173), Color.green, new Vector3(0f, 20f, 0f));
        Reset();
    }

    /// <summary>
    /// 还原
    /// </summary>
    private void Reset()
    {
        // Writes a single space rather than an empty string, so the text length afterwards is 1.
        Label_Entry.text = " ";
    }
    /// <summary>
    /// Turns a begin time of the form A-B-C rest into A + text 9429 + B + text 9430 + C + text
    /// 9431, where C is the third dash-separated piece cut at its first space. Anything after that
    /// space and any piece beyond the third are dropped; a string without dashes yields only the
    /// whole string followed by text 9429.
    /// </summary>
    public string BeginTimes(StructActivityInfo Actinfo)
    { 
      string returnStr = string.Empty;
      string beginTime = Actinfo.beginTime;
      string[] strs = beginTime.Split(new char[] { '-' });
      int num = 0;
      foreach (string str in strs)
      { 
         if(num == 0)
         {
             returnStr = returnStr + str + ExlDataMgr.GetText(9429);
         }
         if (num == 1)
         {
             returnStr = returnStr + str + ExlDataMgr.GetText(9430);
         }
        if (num == 2)
        {
            // Only the text before the first space of the third piece is kept.
            string[] strss = str.Split(new char[] { ' ' });
            int nums = 0;
            foreach (string str1 in strss)
            {
                if (nums == 0)
                {
                    returnStr = returnStr + str1 + ExlDataMgr.GetText(9431);
                }
                nums++;
            }
        }
        num++;
      }
    return returnStr;
    }
    /// <summary>
    /// Same conversion as BeginTimes, applied to endTime; callers join the two results with a dash.
    /// </summary>
    public string EndTimes(StructActivityInfo Actinfo)
    {
        string returnStr = string.Empty;
        string endTime = Actinfo.endTime;
        string[] strs = endTime.Split(new char[] { '-' });
        int num = 0;
        foreach (string str in strs)
        {
            if (num == 0)
            {
                returnStr = returnStr + str + ExlDataMgr.GetText(9429);
            }
            if (num == 1)
            {
                returnStr = returnStr + str + ExlDataMgr.GetText(9430);
            }
            if (num == 2)
            {
                string[] strss = str.Split(new char[] { ' ' });
                int nums = 0;
                foreach (string str1 in strss)
                {
                    if (nums == 0)
                    {
                        returnStr = returnStr + str1 + ExlDataMgr.GetText(9431);
                    }
                    nums++;
                }
            }
            num++;
        }
        return returnStr;
    }

    //点击新开放在线活动
    private void ClickNewAtyOnline(GameObject obj)
    {
        // Reached through UIButtonMessage by the function name set in ExcitingActivities. The
        // reward list is moved back to its home position before rebuilding, so a list dragged on
        // an earlier view starts at its home spot.
        GBActivity_List.transform.localPosition = new Vector3(200f, -25f, 0f);
        GB_GameBulletin GBbull = obj.GetComponent<GB_GameBulletin>();
        GBbull.FaGuang.gameObject.SetActive(true);
        Activity_name.text = Game.GbNewActivity.GBDayOnLineActy.title;
        // The time line is the BeginTimes and EndTimes results joined by a dash, inside an NGUI
        // colour tag that [-] closes.
        Activity_time.text = "[00d500]" + BeginTimes(Game.GbNewActivity.GBDayOnLineActy) + "-" + EndTimes(Game.GbNewActivity.GBDayOnLineActy)+ "[-]";
        Activity_rule.text = Game.GbNewActivity.GBDayOnLineActy.content;
        Transform BulletinA = GBActivity_List.transform;
        // Old reward rows are removed before DayOnlineReward fills GBBullArray again from slot 0.
        NGUITools.RemoveChildImmediate(BulletinA);
        DayOnlineReward(Game.GbNewActivity.GBDayOnLineActy);
        // The Id comparison switches off every activity entry except those sharing the clicked
        // entry's Id of -1.
        foreach (GameObject Bullobj in Gb_Activitys)
        {
            GB_GameBulletin Bulls = Bullobj.GetComponent<GB_GameBulletin>();
            if (Bulls.Id != GBbull.Id)
            {
                Bulls.FaGuang.gameObject.SetActive(false);
            }
        }
    }
    //点击天登录活动
    private void ClickNewAtyLogin(GameObject obj)
    {
        // Same flow as ClickNewAtyOnline, using the day-login activity and DayLoginReward; this
        // entry carries Id -2.
        GBActivity_List.transform.localPosition = new Vector3(200f, -25f, 0f);
        GB_GameBulletin GBbull = obj.GetComponent<GB_GameBulletin>();
        GBbull.FaGuang.gameObject.SetActive(true);
        Activity_name.text = Game.GbNewActivity.GBDayLoginActy.title;
        Activity_time.text = "[00d500]" + BeginTimes(Game.GbNewActivity.GBDayLoginActy) + "-" + EndTimes(Game.GbNewActivity.GBDayLoginActy) + "[-]";
        Activity_rule.text = Game.GbNewActivity.GBDayLoginActy.content;
        Transform BulletinA = GBActivity_List.transform;
        NGUITools.RemoveChildImmediate(BulletinA);
        DayLoginReward(Game.GbNewActivity.GBDayLoginActy);
        foreach (GameObject Bullobj in Gb_Activitys)
        {
            GB_GameBulletin Bulls = Bullobj.GetComponent<GB_GameBulletin>();
            if (Bulls.Id != GBbull.Id)
            {
                Bulls.FaGuang.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    ///精彩活动
    /// </summary>
    private void ExcitingActivities()
    {
        // indexx stays 1 until the first live server activity has been shown, so only that one
        // fills the detail pane; gbact becomes 1 once any live activity exists and later decides
        // whether the online activity takes the pane.
        int indexx = 1;
        int gbact = 0;
        foreach (StructActivityInfo GBact in Game.GbullMgr.GBActivityListsz)
        {
            // An activity is live while its end time in milliseconds is after the server clock;
            // ended ones get no entry at all.
            long differenceTim = GBact.longEndTime - Game.GainServerTimeInMills_bw();   //服务器时间
            if (differenceTim > 0)
            {
                gbact = 1;
             GB_Activity = NGUITools.AddChild(GBActivity_xiangqing, GB_ExcitingActivitiesPrefab);
            }
            else 
            {
                continue;
            }           
            // The else branch continues, so these lines always work on the entry just created in
            // GB_Activity.
            GB_Activity.transform.localPosition = new Vector3(0f, -60 * GbActivitieNum, 0f);
            GbActivitieNum++;

            UIButtonMessage Ebt = GB_Activity.GetComponent<UIButtonMessage>();
            // This function name makes UIButtonMessage call ClickExcitingActivities on this object
            // when the entry is clicked.
            Ebt.functionName = "ClickExcitingActivities";
            Gb_Activitys.Add(GB_Activity);
            GB_GameBulletin GBact1 = GB_Activity.GetComponent<GB_GameBulletin>();
            // The server activity id becomes the entry Id, which ClickExcitingActivities uses to
            // find the activity again.
            GBact1.Id = GBact.activityId;
            GBact1.Label.text = GBact.activityName;
            if (indexx == 1)
            {
                GBact1.FaGuang.gameObject.SetActive(true);
                Activity_name.text = GBact.title;
                Activity_time.text = "[00d500]" + BeginTimes(GBact) + "-" + EndTimes(GBact)+ "[-]";
                Activity_rule.text = GBact.content;
                Transform BulletinA = GBActivity_List.transform;
                NGUITools.RemoveChildImmediate(BulletinA);
                AwardList(GBact);
                indexx++;
            }
            else 
            {
                GBact1.FaGuang.gameObject.SetActive(false);
            }
            Ebt.target = gameObject;
            UIDragObject Dragobj = GB_Activity.GetComponent<UIDragObject>();
            Dragobj.target = GBActivity_xiangqing.transform;
        }

        // indexx1 becomes -1 when the online activity exists; the day-login block and the final
        // fix-up below read it.
        int indexx1 = 0;
        if (Game.GbNewActivity.GBDayOnLineActy != null)
        {
            indexx1 = -1;
            //添加新开放在线活动
            GameObject GB_Activityy = NGUITools.AddChild(GBActivity_xiangqing, GB_ExcitingActivitiesPrefab);
            GB_Activityy.transform.localPosition = new Vector3(0f, -60 * GbActivitieNum, 0f);
            GbActivitieNum++;

            UIButtonMessage Ebt = GB_Activityy.GetComponent<UIButtonMessage>();
            Ebt.functionName = "ClickNewAtyOnline";
            Gb_Activitys.Add(GB_Activityy);
            GbNewActy = GB_Activityy.GetComponent<GB_GameBulletin>();
            // The fixed Id -1 separates this entry from server activities in the click handlers
            // and reward rows.
            GbNewActy.Id = -1;
            GbNewActy.Label.text = Game.GbNewActivity.GBDayOnLineActy.activityName;
            // The online activity takes the detail pane only when no live server activity was
            // listed.
            if (gbact == 0)
            {
                GbNewActy.FaGuang.gameObject.SetActive(true);
                Activity_name.text = Game.GbNewActivity.GBDayOnLineActy.title;
                Activity_time.text = "[00d500]" + BeginTimes(Game.GbNewActivity.GBDayOnLineActy) + "-" + EndTimes(Game.GbNewActivity.GBDayOnLineActy)+ "[-]";
                Activity_rule.text = Game.GbNewActivity.GBDayOnLineActy.content;
                Transform BulletinA = GBActivity_List.transform;
                NGUITools.RemoveChildImmediate(BulletinA);
                DayOnlineReward(Game.GbNewActivity.GBDayOnLineActy);
            }

            Ebt.target = gameObject;
            UIDragObject Dragobj = GB_Activityy.GetComponent<UIDragObject>();
            Dragobj.target = GBActivity_xiangqing.transform;
        }
        if (Game.GbNewActivity.GBDayLoginActy != null)
        {
            //添加天登录活动
            GameObject GB_Activityy1 = NGUITools.AddChild(GBActivity_xiangqing, GB_ExcitingActivitiesPrefab);
            GB_Activityy1.transform.localPosition = new Vector3(0f, -60 * GbActivitieNum, 0f);
            GbActivitieNum++;

            UIButtonMessage Ebt = GB_Activityy1.GetComponent<UIButtonMessage>();
            Ebt.functionName = "ClickNewAtyLogin";
            Gb_Activitys.Add(GB_Activityy1);
            GbNewLoginActy = GB_Activityy1.GetComponent<GB_GameBulletin>();
            // Id -2 marks the day-login activity in the click handlers and reward rows.
            GbNewLoginActy.Id = -2;
            GbNewLoginActy.Label.text = Game.GbNewActivity.GBDayLoginActy.activityName;
            // Lit unconditionally here; the final block switches it off when the online activity
            // exists.
            GbNewLoginActy.FaGuang.gameObject.SetActive(true);
            // Without an online activity, the login activity's details and rewards are shown,
            // replacing any server activity details written above.
            if (indexx1 == 0)
            {
                Activity_name.text = Game.GbNewActivity.GBDayLoginActy.title;
                Activity_time.text = "[00d500]" + BeginTimes(Game.GbNewActivity.GBDayLoginActy) + "-" + EndTimes(Game.GbNewActivity.GBDayLoginActy) + "[-]";
                Activity_rule.text = Game.GbNewActivity.GBDayLoginActy.content;
                Transform BulletinA = GBActivity_List.transform;
                NGUITools.RemoveChildImmediate(BulletinA);
                DayLoginReward(Game.GbNewActivity.GBDayLoginActy);
            }

            Ebt.target = gameObject;
            UIDragObject Dragobj = GB_Activityy1.GetComponent<UIDragObject>();
            Dragobj.target = GBActivity_xiangqing.transform;
        }
        // Final highlight pass when the online activity exists: with a live server activity both
        // new entries are switched off; otherwise the online entry stays lit and the login entry
        // is switched off. GbNewLoginActy stays null unless the login activity exists.
        if (indexx1 == -1)
        {
            if (gbact == 1)
            {
                GbNewActy.FaGuang.gameObject.SetActive(false);
                if (GbNewLoginActy != null)
                {
                    GbNewLoginActy.FaGuang.gameObject.SetActive(false);
                }
            }
            else 
            {
                GbNewActy.FaGuang.gameObject.SetActive(true);
                if (GbNewLoginActy != null)
                {
                    GbNewLoginActy.FaGuang.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Builds one row per reward of the online activity into GBBullArray from slot 0, with Id -1
    /// and the reward id as AwardId. Each row's state comes from the GBDayOnLineReward entry with
    /// the same id: 1 enables the button with label 9424, 2 disables it with label 3404, and
    /// anything else stores 0 with a disabled button. A row with no matching entry keeps the
    /// prefab's AwardType and label. Paixu then orders the rows.
    /// </summary>
    private void DayOnlineReward(StructActivityInfo Actinfo)
    {
        int arrindex = 0;
        foreach (StructActivityRewardInfo rewardAct in Actinfo.activityRewards)
        {
            GB_Award = NGUITools.AddChild(GBActivity_List, GB_ActivityAwardPrefab);
            GBBullArray[arrindex] = GB_Award;
            arrindex++; 
            UIDragObject gbact = GB_Award.GetComponent<UIDragObject>();
            gbact.target = GBActivity_List.transform;
            GB_GameBulletin gbact1 = GB_Award.GetComponent<GB_GameBulletin>();
            // Disabled up front so that only a state-1 lookup can enable it.
            gbact1.Comm_Bt.enable = false;
            gbact1.Id = -1;
            gbact1.AwardId = rewardAct.rewardId;
            gbact1.Label.text = rewardAct.desc;
            foreach (StructActivityReward info in Game.GbNewActivity.GBDayOnLineReward)
            {
                if (info.rewardId == rewardAct.rewardId)
                {
                    if (info.rewardState == 1)
                    {
                        gbact1.AwardType = 1;
                             gbact1.ImgBtnLab.text = Game.GetText(9424).ToString();  
                             gbact1.Comm_Bt.enable = true;
                    }
                    else if (info.rewardState == 2)
                    {
                        gbact1.AwardType = 2;
                             gbact1.ImgBtnLab.text = Game.GetText(3404).ToString();  
                             gbact1.Comm_Bt.enable = false;
                    }
                    else
                    {
                        gbact1.AwardType = 0;
                             gbact1.ImgBtnLab.text = Game.GetText(9424).ToString();  
                             gbact1.Comm_Bt.enable = false;
                    }

                }
            }
        }
        Paixu();
    }
    /// <summary>
    /// Builds the day-login rows the same way, but takes the state from the consecutive-login
    /// count: the reward whose id equals that count, capped at 7, is the current one. A count of 9,
    /// for example, becomes 7, so reward 7 is current; it is enabled with label 9424 when the
    /// online-login day count is 0, and otherwise disabled with 3404. Every other reward is stored
    /// as 0 with its button disabled.
    /// </summary>
    private void DayLoginReward(StructActivityInfo Actinfo)
    {
        int arrindex = 0;
        foreach (StructActivityRewardInfo rewardAct in Actinfo.activityRewards)
        {
            GB_Award = NGUITools.AddChild(GBActivity_List, GB_ActivityAwardPrefab);
            GBBullArray[arrindex] = GB_Award;
            arrindex++; 
            UIDragObject gbact = GB_Award.GetComponent<UIDragObject>();
            gbact.target = GBActivity_List.transform;
            GB_GameBulletin gbact1 = GB_Award.GetComponent<GB_GameBulletin>();
            gbact1.Comm_Bt.enable = false;
            gbact1.Id = -2;
            gbact1.AwardId = rewardAct.rewardId;
            gbact1.Label.text = rewardAct.desc;
            // The same lookup runs for every reward and gives the same result each time; break
            // stops at the first entry with id 12.
            foreach (StructCount structs in Singleton<Game>.Instance._DataCountList)
            {
                if (structs.id == 12)//连续登录
                {
                    LoginDayNum = structs.count;
                    if (structs.count > 7)
                    {
                        LoginDayNum = 7;
                    }
                    break;
                }
            }
            if (rewardAct.rewardId == LoginDayNum)
            {
                if(Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_OnlineLoginAward) == 0)
                {
                    gbact1.AwardType = 1;
                             gbact1.ImgBtnLab.text = Game.GetText(9424).ToString();  
                             gbact1.Comm_Bt.enable = true;
                }
                else 
                {
                    gbact1.AwardType = 2;
                             gbact1.ImgBtnLab.text = Game.GetText(3404).ToString();  
                             gbact1.Comm_Bt.enable = false;
                }
            }
            else 
            {
                gbact1.AwardType = 0;
                             gbact1.ImgBtnLab.text = Game.GetText(9424).ToString();  
                             gbact1.Comm_Bt.enable = false;
            }
        }
        Paixu();
    }
    /// <summary>
    /// Builds rows for a server activity, with the activity id as Id and the reward id as AwardId.
    /// State comes from the GBActAwardListsz entry whose activity id and reward id both match,
    /// mapped as in DayOnlineReward: 1 enabled, 2 disabled with 3404, else 0. SuccessAwardxz writes
    /// into the same entries, so a rebuild after a claim shows the new state.
    /// </summary>
    private void AwardList(StructActivityInfo Actinfo)
    {
        int arrindex = 0;
        foreach (StructActivityRewardInfo rewardAct in Actinfo.activityRewards)
        {
            GB_Award = NGUITools.AddChild(GBActivity_List, GB_ActivityAwardPrefab);
            GBBullArray[arrindex] = GB_Award;
            arrindex++; 
            UIDragObject gbact = GB_Award.GetComponent<UIDragObject>();
            gbact.target = GBActivity_List.transform;
            GB_GameBulletin gbact1 = GB_Award.GetComponent<GB_GameBulletin>();
            gbact1.Comm_Bt.enable = false;
            gbact1.Id = Actinfo.activityId;
            gbact1.AwardId = rewardAct.rewardId;
            gbact1.Label.text = rewardAct.desc;
            foreach (StructActivityRewards info in Game.GbullMgr.GBActAwardListsz)
            {
                if (info.activityId == Actinfo.activityId)
                {
                    foreach (StructActivityReward actinfo in info.rewards)
                    {
                        if (actinfo.rewardId == gbact1.AwardId)
                        {
                            if (actinfo.rewardState == 1)
                            {
                                gbact1.AwardType = 1;
                                     gbact1.ImgBtnLab.text = Game.GetText(9424).ToString();  
                                     gbact1.Comm_Bt.enable = true;
                            }
                            else if (actinfo.rewardState == 2)
                            {
                                gbact1.AwardType = 2;
                                     gbact1.ImgBtnLab.text = Game.GetText(3404).ToString();  
                                     gbact1.Comm_Bt.enable = false;
                            }
                            else 
                            {
                                gbact1.AwardType = 0;
                                     gbact1.ImgBtnLab.text = Game.GetText(9424).ToString();  
                                     gbact1.Comm_Bt.enable = false;
                            }
                        }
                    }
                }
            }
        }
        Paixu();
    }
    /// <summary>
    /// Lays out the rows in GBBullArray in three passes, state 1 first, then 2, then 0, each row 84
    /// units below the one before and keeping array order within a group. For slots with types 0,
    /// 1, 2, 1, slot 1 goes to y 0, slot 3 to -84, slot 2 to -168 and slot 0 to -252. Rows with any
    /// other type are not moved, and null slots are skipped.
    /// </summary>
    public void Paixu()
    {
         int i = 0;
         for (int index = 0; index < GBBullArray.Length; index++)
        {
            if (GBBullArray[index] != null)
            {
                Gb_PaiXu = GBBullArray[index].GetComponent<GB_GameBulletin>();
                if (Gb_PaiXu.AwardType == 1)
                {
                    Gb_PaiXu.transform.localPosition = new Vector3(0f, -84 * i, 0f);
                    i++;
                }
            }
        }
         for (int index = 0; index < GBBullArray.Length; index++)
        {
            if (GBBullArray[index] != null)
            {
                Gb_PaiXu = GBBullArray[index].GetComponent<GB_GameBulletin>();
                if (Gb_PaiXu.AwardType == 2)
                {
                    Gb_PaiXu.transform.localPosition = new Vector3(0f, -84 * i, 0f);
                    i++;
                }
            }
        }
         for (int index = 0; index < GBBullArray.Length; index++)
        {
            if (GBBullArray[index] != null)
            {
                Gb_PaiXu = GBBullArray[index].GetComponent<GB_GameBulletin>();
                if (Gb_PaiXu.AwardType == 0)
                {
                    Gb_PaiXu.transform.localPosition = new Vector3(0f, -84 * i, 0f);
                    i++;
                }
            }
        }
    }
    //点击精彩活动
    private void ClickExcitingActivities(GameObject obj)
    {
        // Reached through the function name set in ExcitingActivities; finds the server activity
        // by the entry's Id and rebuilds its details and reward rows. The reward list is moved to
        // its home position first and emptied before AwardList refills GBBullArray.
        GBActivity_List.transform.localPosition = new Vector3(200f, -25f, 0f);
        GB_GameBulletin GBbull = obj.GetComponent<GB_GameBulletin>();
        GBbull.FaGuang.gameObject.SetActive(true);
        foreach (StructActivityInfo GBact in Game.GbullMgr.GBActivityListsz)
        {
            if (GBact.activityId == GBbull.Id)
            {
                Activity_name.text = GBact.title;
                Activity_time.text = "[00d500]" + BeginTimes(GBact) + "-" + EndTimes(GBact)+ "[-]";
                Activity_rule.text = GBact.content;
                Transform BulletinA = GBActivity_List.transform;
                NGUITools.RemoveChildImmediate(BulletinA);
                AwardList(GBact);
            }
        }
        // Entries sharing the clicked Id keep their highlight; all others are switched off.
        foreach (GameObject Bullobj in Gb_Activitys)
        {
            GB_GameBulletin Bulls = Bullobj.GetComponent<GB_GameBulletin>();
            if (Bulls.Id != GBbull.Id)
            {
                Bulls.FaGuang.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 领取委托
    /// </summary>
    private void Click_paixu(int preaward, List<int> curaward, List<StructReward> awardtype, int arenarank)
    {
        // Handles the daily-award event: curaward holds the pending gift ids, preaward picks the
        // popup (1 to 4, or none for -1), awardtype holds the rewards to list and arenarank feeds
        // the type 2 text. The gift area is shown and the gift list rebuilt on every event, and
        // awardLidtzs keeps curaward for ActivityEffevt.
        GbGifts.SetActive(true);
        awardLidtzs = curaward;
        Gb_AgiftList = new ArrayList();
        // For a -1 event an empty list clears the detail pane and hides the claim button, while a
        // non-empty one shows it; other preaward values leave the button as it was.
        if (preaward == -1)
        {
            if (curaward.Count == 0)
            {
                Award_Tex1.text = string.Empty;
                Award_Tex2.text = string.Empty;
                Award_Tex3.text = string.Empty;
                for (int i = 0; i < 4; i++)
                {
                    Itemplu[i].gameObject.SetActive(false);
                }
                DrawgoAwardBt.SetActive(false);
            } else {
                DrawgoAwardBt.SetActive(true);
            }
        }
        int dex = 0;
        int index = 1;
        Transform gbact = GBAward_xiangqing.transform;
        // Old gift entries are removed and Gb_AgiftList was replaced above, so both start empty
        // for this rebuild.
        NGUITools.RemoveChildImmediate(gbact);
        foreach (int Gbs in curaward)
        {
            // Each id is a Meed row index; the row's Text_1 becomes the entry label after the red
            // prefix text 9428.
            ExlRow_bw Gbawards = ExlDataMgr.Meed.GetRowByIndex(Gbs);
            GameObject GB_Bulletin = NGUITools.AddChild(GBAward_xiangqing, GB_AwardPrefab);
            GB_Bulletin.transform.localPosition = new Vector3(0f, -80 * dex, 0f);
            Gb_AgiftList.Add(GB_Bulletin);
            GB_GameBulletin Gb_Awards = GB_Bulletin.GetComponent<GB_GameBulletin>();
            Gb_Awards.Label.text = "[ff0000]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9428) + "[-]" + Gbawards.GetRowField(ExlField_Meed.Text_1).ToString();
            Gb_Awards.Id = Gbs;
            // The first id becomes GiftType and fills the detail pane; gift ids 1, 2 and 3 build
            // their reward line with LoginAwardlist, PvaiAwdlist and PvpAwdlist, and id 4 clears
            // it and hides the item cells.
            if (index == 1)
            {
                GiftType = Gbs;
                Gb_Awards.FaGuang.gameObject.SetActive(true);
                Award_Tex1.text = Gbawards.GetRowField(ExlField_Meed.Text_2).ToString();
                Award_Tex2.text = Gbawards.GetRowField(ExlField_Meed.Text_3).ToString();
                if (Gbs == 1)
                {
                    Award_Tex3.text = LoginAwardlist();
                }
                if (Gbs == 2)
                {
                    Award_Tex3.text = PvaiAwdlist();
                }
                if (Gbs == 3)
                {
                    Award_Tex3.text = PvpAwdlist();
                }
                if (Gbs == 4)
                {
                    Award_Tex3.text = string.Empty;
                    for (int i = 0; i < 4; i++)
                    {
                        Itemplu[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                Gb_Awards.FaGuang.gameObject.SetActive(false);
            }
            UIButtonMessage lyz = GB_Bulletin.GetComponent<UIButtonMessage>();
            lyz.target = gameObject;
            UIDragObject dragobj = GB_Bulletin.GetComponent<UIDragObject>();
            dragobj.target = GBAward_xiangqing.transform;

            dex++;
            index++;
        }
        // A positive preaward opens a popup: 1 formats template 6008 with the capped role level, 2
        // template 6009 with arenarank, 3 template 6010 with the title name for the current honor,
        // and 4 template 9168 with an empty first argument; the reward string is always the second
        // argument. A value above 4 leaves text and header empty. DailyAward_bw is then sent with
        // 0 and then with -1.
        if (preaward > 0)
        {
             string text = string.Empty;
             string head = string.Empty;
            if (preaward == 1)
            {
                int level = Game.ClientRoleInfo.role_level;
                // The level is capped at the Login table's row count, as in LoginAwardlist; level
                // 60 with 50 rows, for example, shows 50.
                level = level > ExlDataMgr.Login.GetRowCount() ? ExlDataMgr.Login.GetRowCount() : level;
                head = ExlDataMgr.GetText(9118);
                string rewardText = ExlDataMgr.GetText(6008);
                text = string.Format(rewardText, level, BuildStrByPBAward(awardtype));
            }
            else if (preaward == 2)
            {
                string rewardText = ExlDataMgr.GetText(6009);
                head = ExlDataMgr.GetText(9119);
                text = string.Format(rewardText, arenarank, BuildStrByPBAward(awardtype));
            }
            else if (preaward == 3)
            {
                string rewardText = ExlDataMgr.GetText(6010);
                head = ExlDataMgr.GetText(9120);
                string title = ExlField_Title.GetTitle(Game.ClientRoleInfo.honor);
                text = string.Format(rewardText, title, BuildStrByPBAward(awardtype));
            }
            else if (preaward == 4)
            {
                string rewardText = ExlDataMgr.GetText(9168);
                head = ExlDataMgr.GetText(9167);
                text = string.Format(rewardText, string.Empty, BuildStrByPBAward(awardtype));
            }
            GameObject ui = _CityHall;
            AutoMessageBox messageBox = new AutoMessageBox();
            messageBox.Show(text, head, ui, ui, -500);
            GameSendMsg.DailyAward_bw(0);
            GameSendMsg.DailyAward_bw(-1);
        }
    }
 
    //点击礼品
    private void AwardGift(GameObject obj)
    {
        // Shows the clicked gift's Meed row and reward line, makes its Id the GiftType sent by
        // DrawgoBt, and switches off every other gift's highlight.
        GB_GameBulletin GBbull = obj.GetComponent<GB_GameBulletin>();
        ExlRow_bw row = ExlDataMgr.Meed.GetRowByIndex(GBbull.Id);
        GBbull.FaGuang.gameObject.SetActive(true);
        Award_Tex1.text = row.GetRowField(ExlField_Meed.Text_2).ToString();
        Award_Tex2.text = row.GetRowField(ExlField_Meed.Text_3).ToString();
        if (GBbull.Id == 1)
        {
            Award_Tex3.text = LoginAwardlist();
        }
        if (GBbull.Id == 2)
        {
            Award_Tex3.text = PvaiAwdlist();
        }
        if (GBbull.Id == 3)
        {
            Award_Tex3.text = PvpAwdlist();
        }
        if (GBbull.Id == 4)
        {
            // Gift 4 has no reward line: a single space is written and the item cells are hidden.
            Award_Tex3.text = " ";
            for (int i = 0; i < 4; i++)
            {
                Itemplu[i].gameObject.SetActive(false);
            }
        }
        GiftType = GBbull.Id;
        foreach (GameObject wardobj in Gb_AgiftList)
        {
            GB_GameBulletin wa = wardobj.GetComponent<GB_GameBulletin>();
            if (wa.Id != GBbull.Id)
            {
                wa.FaGuang.gameObject.SetActive(false);
            }
        }
    }
    private void DrawgoBt()
    {
        // Sends the selected gift id; GiftType is 1 until a gift list or a click sets it.
        GameSendMsg.DailyAward_bw(GiftType);
    }
    //礼物获得弹窗提示
    ///返回逗号拼接字符串  
    public static string BuildStrByPBAward(List<StructReward> pbawards)
    {
        // Appends each reward's text followed by a comma, then strips the last character. Two
        // rewards A and B give "A,B," and then "A,B"; an empty list returns the empty string
        // before Substring runs. A reward whose text is empty still adds a comma.
        string str = string.Empty;
        foreach (StructReward pbaw in pbawards)
        {
            str = str + BuildStrByAAward(pbaw);
            str = str + ",";
        }
        if (str.Length == 0)
        {
            return str;
        }
        return str.Substring(0, str.Length - 1);  //去掉最后一位逗号
    }
    /// 由单个奖励构造显示字符串  
    public static string BuildStrByAAward(StructReward aw)
    {
        // Types 1, 2, 4, 5, 6, 7, 8 and 9 render as a text label, '*' and arg1 inside an NGUI
        // colour tag. Type 3 looks up item arg1 and colours its name by ItemLv 3 to 7, followed by
        // '*' and arg2 with no colour. Any other type, or an item level outside 3 to 7, gives an
        // empty string.
        string str = string.Empty;
        if (aw.type == 1)
        {
            str = str + ExlDataMgr.GetText(3003) + "*[cc8c14]" + aw.arg1 + "[-]";
        }
        else if (aw.type == 2)
        {
            str = str + ExlDataMgr.GetText(3004) + "*[cc8c14]" + aw.arg1 + "[-]";
        }
        else if (aw.type == 4)
        {
            str = str + ExlDataMgr.GetText(3005) + "*[cc8c14]" + aw.arg1 + "[-]";
        }  
        else if (aw.type == 3)
        {
            // arg1 is cast to int because it indexes the Item table for this type.
            ExlRow_bw excelrow = ExlDataMgr.Item.GetRowByIndex((int)aw.arg1);  
            if ((int)excelrow.GetRowField(ExlField_Item.ItemLv) == 3)
            {
                str = str + "[00ff00]" + excelrow.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
            }
            if ((int)excelrow.GetRowField(ExlField_Item.ItemLv) == 4)
            {
                str = str + "[0070dd]" + excelrow.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
            }
            if ((int)excelrow.GetRowField(ExlField_Item.ItemLv) == 5)
            {
                str = str + "[a335ee]" + excelrow.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
            }
            if ((int)excelrow.GetRowField(ExlField_Item.ItemLv) == 6)
            {
                str = str + "[ff9b00]" + excelrow.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
            }
            if ((int)excelrow.GetRowField(ExlField_Item.ItemLv) == 7)
            {
                str = str + "[ff0000]" + excelrow.GetRowField(ExlField_Item.ItemName) + "[-]*" + aw.arg2;
            }
        }
        else if (aw.type == 5)
        {
            str = str + ExlDataMgr.GetText(4031) + "*[cc8c14]" + aw.arg1 + "[-]";
        }
        else if (aw.type == 6)
        {
            str = str + ExlDataMgr.GetText(7006) + "*[cc8c14]" + aw.arg1 + "[-]";
        }
        else if (aw.type == 7)
        {
            str = str + ExlDataMgr.GetText(6005) + "*[cc8c14]" + aw.arg1 + "[-]";
        }
        else if (aw.type == 8)
        {
            str = str + ExlDataMgr.GetText(43) + "*[cc8c14]" + aw.arg1 + "[-]";
        }
        else if (aw.type == 9)
        {
            str = str + ExlDataMgr.GetText(9169) + "*[cc8c14]" + aw.arg1 + "[-]";
        }
        return str;
    }
    //登录奖励
    public string LoginAwardlist()
    {
        // Builds the login gift line from the Login row for the role level, capped at the row
        // count. Login_1, Login_2 and Login_3 amounts above 0 each add a label, the amount and a
        // ", " separator; a positive Login_4 item id adds the item name coloured by ItemLv with
        // quantity 1 and puts that item in cell 0. All four item cells are made visible first.
        int clientlevel = Game.ClientRoleInfo.role_level;
        clientlevel = clientlevel > ExlDataMgr.Login.GetRowCount() ? ExlDataMgr.Login.GetRowCount() : clientlevel;
        ExlRow_bw row = ExlDataMgr.Login.GetRowByIndex(clientlevel);
        int gold = (int)row.GetRowField(ExlField_Login.Login_1);//登陆奖励金币
        int money = (int)row.GetRowField(ExlField_Login.Login_2);//登陆奖励钻石
        int yuanqi = (int)row.GetRowField(ExlField_Login.Login_3);
        int itemid = (int)row.GetRowField(ExlField_Login.Login_4);
        for (int i = 0; i < 4; i++)
        {
            Itemplu[i].gameObject.SetActive(true);
        } 
        string tabletext = string.Empty;
        if (gold > 0)
        {
            tabletext = tabletext + ExlDataMgr.GetText(3004) + "*[cc8c14]" + gold + "[-]";
            tabletext = tabletext + ", ";
        }
        if (money > 0)
        {
            tabletext = tabletext + ExlDataMgr.GetText(43) + "*[cc8c14]" + money + "[-]";
            tabletext = tabletext + ", ";
        }
        if (yuanqi > 0)
        {
            tabletext = tabletext + ExlDataMgr.GetText(9169) + "*[cc8c14]" + yuanqi + "[-]";
            tabletext = tabletext + ", ";
        }
        if (itemid > 0)
        {
            ExlRow_bw rows = ExlDataMgr.Item.GetRowByIndex((int)itemid);
            if ((int)rows.GetRowField(ExlField_Item.ItemLv) == 3)
            {
                tabletext = tabletext + "[00ff00]" + rows.GetRowField(ExlField_Item.ItemName) + "[-]*[cc8c14]1[-]";
            }
            if ((int)rows.GetRowField(ExlField_Item.ItemLv) == 4)
            {
                tabletext = tabletext + "[0070dd]" + rows.GetRowField(ExlField_Item.ItemName) + "[-]*[cc8c14]1[-]";
            }
            if ((int)rows.GetRowField(ExlField_Item.ItemLv) == 5)
            {
                tabletext = tabletext + "[a335ee]" + rows.GetRowField(ExlField_Item.ItemName) + "[-]*[cc8c14]1[-]";
            }
            if ((int)rows.GetRowField(ExlField_Item.ItemLv) == 6)
            {
                tabletext = tabletext + "[ff9b00]" + rows.GetRowField(ExlField_Item.ItemName) + "[-]*[cc8c14]1[-]";
            }
            if ((int)rows.GetRowField(ExlField_Item.ItemLv) == 7)
            {
                tabletext = tabletext + "[ff0000]" + rows.GetRowField(ExlField_Item.ItemName) + "[-]*[cc8c14]1[-]";
            }
            if (rows != null)
            {
                // The item cell is filled with a ClientItem built from the item id alone.
                ClientItem ClIn = new ClientItem();
                ClIn.Init(itemid, 0, 0, string.Empty, true);
                Itemplu[0].SetItem(ClIn);
            }
        }
        return tabletext;
    }
    //竞技奖励
    public string PvpAwdlist()
    {
        // Maps the role's honor to a title id; -1 returns an empty line before the item cells are
        // touched, so they keep their previous visibility.
        int ndex = ExlField_Title.GetId(Game.ClientRoleInfo.honor);  //称号
        if (ndex == -1)
        {
            return string.Empty;
        }
        string vgj = string.Empty;
        // Rows are walked by position from 0 to count-1, and each row's Id is then used to fetch
        // the row by index. Only CompetType 1 rows count; one whose LvMax equals the title id adds
        // its Reward_1_1 amount with label 3005, and several matches are joined with no separator.
        // Each type 1 row also hides the four item cells.
        for (int i = 0; i <= ExlDataMgr.CompetReward.GetRowCount() - 1; i++)
        {
            int rewid = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Id);
            ExlRow_bw row = ExlDataMgr.CompetReward.GetRowByIndex(rewid);
            if (row != null)
            {
                if ((int)row.GetRowField(ExlField_CompetReward.CompetType) == 1)
                {
                    if ((int)row.GetRowField(ExlField_CompetReward.LvMax) == ndex)
                    {
                        int pay = int.Parse(row.GetRowField(ExlField_CompetReward.Reward_1_1).ToString());
                        vgj = vgj + ExlDataMgr.GetText(3005) + "*[cc8c14]" + pay + "[-]";
                    }
                    for (int j = 0; j < 4; j++)
                    {
                        Itemplu[j].gameObject.SetActive(false);
                    }
                }
            }
        }
        return vgj;
    }
    //PVAI竞技奖励
    public string PvaiAwdlist()
    {
         // Uses the rank held by GbullMgr; CompetType 2 rows match when LvMin <= rank <= LvMax, so
         // rank 15 matches a row with LvMin 11 and LvMax 20, which then adds its Reward_1_1 amount
         // with label 4031.
         int ndex = Game.GbullMgr.PvaiRoleRank;  //排名
         string vgj = string.Empty;
        for (int i = 0; i <= ExlDataMgr.CompetReward.GetRowCount() - 1; i++)
        {
            int rewid = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Id);
            ExlRow_bw row = ExlDataMgr.CompetReward.GetRowByIndex(rewid);
            if (row != null)
            {
                if ((int)row.GetRowField(ExlField_CompetReward.CompetType) == 2)
                {
                    int maxorder = (int)row.GetRowField(ExlField_CompetReward.LvMax);
                    int minorder = (int)row.GetRowField(ExlField_CompetReward.LvMin);
                    if (minorder <= ndex && maxorder >= ndex)
                    {
                        int award6 = int.Parse(row.GetRowField(ExlField_CompetReward.Reward_1_1).ToString());
                        vgj = vgj + ExlDataMgr.GetText(4031) + "*[cc8c14]" + award6 + "[-]";
                    }
                    for (int j = 0; j < 4; j++)
                    {
                        Itemplu[j].gameObject.SetActive(false);
                    }
                }
            }
        }
        return vgj;
    }
}
