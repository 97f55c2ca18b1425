/*
 * Runs the beginner guide in two ways: scripted popup chains read from the InTurn table, and
 * queued hint boxes raised by game events that match rows of the Guide table. InitData_bw must run
 * first. It subscribes to the Game singleton's quest, hall, PVP, level and offline-experience
 * events, and it builds the popup and tab-button tables that ClearAll_bw later empties. Quest and
 * hall events call PopUp, which dispatches on the popup type; a handler that finds its target UI
 * clears _CurPopUpInfo and may chain to the next popup, otherwise Update retries the same id.
 * Equipment, level-up and PVAI-loss events queue GuideTriggerObject items instead, and Update
 * shows them one at a time every 30 frames, next to the offline-experience message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

/// <summary>
/// A plain class, not a MonoBehaviour, so its owner has to call Update every frame and pair
/// InitData_bw with ClearAll_bw.
/// </summary>
public class BeginnerGuideMgr
{
    /// <summary>
    /// Raised by PopUp when a chain reaches the id -1.
    /// </summary>
    public delegate void OnBeginnerGuideStepOver();
    /// <summary>
    /// Signature of ShowBeginnerGuideDialog, which OpenDialog raises for NPC-type popups.
    /// </summary>
    public delegate void OnShowBeginnerGuideDialog(GuidePopUp_bw pop);
    /// <summary>
    /// Signature of ShowBeginnerGuidePVPTex, which OpenBeginnerGuidePVPTex_bw raises once the
    /// PVPMain object exists.
    /// </summary>
    public delegate void OnShowBeginnerGuidePVPTex(GuidePopUp_bw pop);
    /// <summary>
    /// Signature of ShowBeginnerGuideTex, which ShowTex_bw raises when the target object has no
    /// CrossButtonMove_bw.
    /// </summary>
    public delegate void OnShowBeginnerGuideTex(GuidePopUp_bw pop);

    /// <summary>
    /// Id of the popup still waiting for its UI, or -1 for none. PopUp sets it, and each handler
    /// resets it to -1 once its target exists, so Update keeps retrying while it is not -1.
    /// </summary>
    public int _CurPopUpInfo = -1;
    /// <summary>
    /// Scene id set by OnEnterPVPCopy_bw and consumed by OnScenePassed; 0 means nothing is
    /// recorded.
    /// </summary>
    private int _RecordFirstCopyId;
    /// <summary>
    /// Names of main-panel buttons unlocked so far, filled by OpenButton and InitOpenedButton and
    /// queried through CheckBtnActived_bw.
    /// </summary>
    HashSet<string> _ActiveBtnList = new HashSet<string>();
    /// <summary>
    /// Maps a panel name to its tab buttons, built from UnLock rows whose procedure starts with
    /// Panel:.
    /// </summary>
    Dictionary<string, List<string>> _ActiveTabBtnList = new Dictionary<string, List<string>>();
    /// <summary>
    /// Maps a tab button name to the quest that unlocks it; InitTabBtnInPanel enables the button
    /// once that quest is accepted, finishable or finished.
    /// </summary>
    Dictionary<string, int> _ActiveTabBtnByQuest = new Dictionary<string, int>();
    /// <summary>
    /// Popup ids PopUp has dispatched, retries included; OnEnterCiy_bw uses it to skip
    /// quest-accepted popups already seen.
    /// </summary>
    List<int> _PassedPopUpInfoList = new List<int>();
    /// <summary>
    /// Popup definitions keyed by their ID, one per InTurn row, built in InitData_bw.
    /// </summary>
    private Dictionary<int, GuidePopUp_bw> _PopUpInfoList = new Dictionary<int, GuidePopUp_bw>();
    /// <summary>
    /// Pending new hero copy announcement; OnScenePassed clears it before enqueueing, so that path
    /// leaves at most one item in it.
    /// </summary>
    private Queue<GuideTriggerObject> _NewHeroCopyObj = new Queue<GuideTriggerObject>();
    /// <summary>
    /// Pending hint triggers; ShowGuideEvent_bw sorts them and shows the first one per check, and
    /// OnLeaveCity_bw discards them all.
    /// </summary>
    private List<GuideTriggerObject> _LaterDisposeObj = new List<GuideTriggerObject>();
    /// <summary>
    /// Set to true by OpenDialog when an NPC dialog popup is raised, and set to false by
    /// ShowTex_bw.
    /// </summary>
    public bool ShowGuideDialog = false;

    public event OnBeginnerGuideStepOver BeginnerGuideStepOver;

    public event OnShowBeginnerGuidePVPTex ShowBeginnerGuidePVPTex;

    public event OnShowBeginnerGuideTex ShowBeginnerGuideTex;

    public event OnShowBeginnerGuideDialog ShowBeginnerGuideDialog;



	/// <summary>
	/// Counts qualifying Update checks before the offline-experience box appears, so it shows one
	/// check later than the first time it could.
	/// </summary>
	int WaitShowCount = 0;
	/// <summary>
	/// Experience reported by GetOfflineExpEvt; a positive value makes Update show the message once
	/// and then reset this to 0.
	/// </summary>
	long OfflineExp = 0;
    /// <summary>
    /// Skip column of the Guide row that started the current chain; PopUp resets it to 0 when the
    /// chain ends.
    /// </summary>
    public int SkipPopUp = 0;
	
	/// <summary>
	/// Parses a min~max range and tests the role level inclusively: "10~20" is true for levels 10
	/// through 20 and false at 21. Empty parts are dropped, so "~20" or "10" gives one part and
	/// returns false; a bound that is not a number makes int.Parse throw.
	/// </summary>
	private bool CheckMatchRoleLevel_bw(string lvrange)
	{
		char[] separator = new char[]{'~'};
		string[] temp = lvrange.Split(separator,System.StringSplitOptions.RemoveEmptyEntries);
		if (temp.Length == 0 || temp.Length!=2)
			return false;

        int rolelv = Game.ClientRoleInfo.role_level;

        if (rolelv >= int.Parse(temp[0]) && rolelv <= int.Parse(temp[1]))
            return true;
        else
            return false;		
	}
	
	/// <summary>
	/// Reads the Order column of the GuideInto row, which callers store on each trigger as
	/// _TriggerPriority.
	/// </summary>
	private int GetGuideHintPriority_bw(int guideHintId)
	{	
		return (int)ExlDataMgr.GuideInto.GetField(guideHintId,ExlField_GuideInto.Order);
	}

    /// <summary>
    /// Decides whether a newly gained item earns an advanced-equipment hint. It must pass
    /// CheckEquipAttr_bw and must not be one of the reward-bag equipment ids. Its part type selects
    /// a slot in container 8. If that slot is empty, the item counts only when container 0 holds
    /// exactly one copy of it. If the slot is filled, the new item's usable level must be strictly
    /// higher: 30 against 20 qualifies, 20 against 20 does not.
    /// </summary>
    private bool CheckAdvanceEquip_bw(ClientItem newitem)
    {
        ClientContainerObj_bw equippart = Game.StockTake.GetPlayerBag_bw(8);

        if (EquipAttrConst_bw.CheckEquipAttr_bw(newitem.GetItemID_bw()) == false)
            return false;

        HashSet<int> filterlist = ExlField_RewardBag.GBagItemEq();

        // 装备必须不能是掉落袋中的制定装备
        foreach (int eqitemid in filterlist)
        {
            if (eqitemid == newitem.GetItemID_bw())
                return false;
        }

        // Built only to read the PartType column for this item id.
        EquipAttrConst_bw dummyequipitem = new EquipAttrConst_bw(newitem.GetItemID_bw());
        

        int parttype = (int)dummyequipitem.GetExlRowField(ExlField_GameEquip.PartType);
        ClientItem oldequip = equippart.GetItemBySlotID_bw(parttype);
        if (oldequip == null)
        {
            // 检查装备栏有没有一件原本没穿在自己身上的装备
            ClientContainerObj_bw playerbag = Game.StockTake.GetPlayerBag_bw(0);
            int num = 0;
            for (int i = 0; i < playerbag.GetCapacity_bw(); i++)
            {
                ClientItem item = playerbag.GetItemBySlotID_bw(i);
                if (item == null) continue;
                if (item.GetItemID_bw() == newitem.GetItemID_bw())
                {
                    num++;
                }                
            }

            // A count of 0, or of 2 or more, falls through to false.
            if (num == 1)
                return true;
        }
        else if (newitem.GetItemCanBeUsedLevel_bw() > oldequip.GetItemCanBeUsedLevel_bw())
            return true;
        return false;
    }

    // 如果出现多个事件却无法解决的情况，只处理优先级最高的那个（按注发设计案划是随机处理，但还是较为主观的看应该优先处理哪一个，按什么优先级处理）
    private void UniqueMaxPriorityEvent(List<GuideTriggerObject> eventlist)
    {
        // Cuts the list down to the item with the highest _TriggerPriority. The strict comparison
        // keeps the earliest of equal priorities, and a list of 0 or 1 items is left unchanged.
        if (eventlist.Count > 1)
        {
            int MaxPriority = -100;
            GuideTriggerObject et = null;
            foreach (GuideTriggerObject eventobj in eventlist)
            {
                if (eventobj._TriggerPriority > MaxPriority)
                {
                    et = eventobj;
                    MaxPriority = eventobj._TriggerPriority;
                }
            }
            eventlist.Clear();
            eventlist.Add(et);
        }
    }

    /// <summary>
    /// Splits a comma list of hint ids and returns one picked uniformly. Random.Range with int
    /// arguments excludes the upper bound, so for "12,15,18" the index is 0, 1 or 2. A single id
    /// such as "15" always returns 15.
    /// </summary>
    private int GetRandomHint_bw(string hintgroup)
    {
        char[] separator = new char[] { ',' };
        string[] temp = hintgroup.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
        int randomServiceIdx = UnityEngine.Random.Range(0, temp.Length);

        return int.Parse(temp[randomServiceIdx]);
    }

    /// <summary>
    /// Turns a GuideInto row into display strings. Icon and link-button text are read directly;
    /// title and body are text ids resolved through ExlDataMgr.GetText.
    /// </summary>
    private void ExtractGuideHintMsg_bw(int guideHintId, out string guideHintTitle, out string guideHintContent, out string guideHintTexName, out string guideHintLinkBtnStr)
    {
        guideHintTexName = (string)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.UseIcon);           
        guideHintLinkBtnStr = (string)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.Relevancy);
        int headline = (int)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.HeadLine); 
        int news = (int)ExlDataMgr.GuideInto.GetField(guideHintId, ExlField_GuideInto.News);

        guideHintTitle = ExlDataMgr.GetText(headline);
        guideHintContent = ExlDataMgr.GetText(news);
    }
	
	/// <summary>
	/// Scans every Guide row for the two item-related triggers and queues one GuideTriggerObject
	/// per matching row in _LaterDisposeObj; nothing is shown here. Each trigger stores an item id
	/// in _Attr1, the randomly picked hint id in _Attr2 and that hint's Order as its priority.
	/// </summary>
	public void OnEquipCreated_bw(ClientItem newitem)
	{
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
			int triggerType = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
			string rolelvrange = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Message);
			
            if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_GetAdvancedItem)
            {
                // Only items whose quality value is above blue are considered.
                if (newitem.GetItemQualityValue_bw() <= (int)ItemColorMgr.ColorType_bw.CT_BLUE)
                    continue;
				
				// The Message column of these rows holds the role level range checked by
				// CheckMatchRoleLevel_bw.
				string matchrolelvrange = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Message);				
				if (!CheckMatchRoleLevel_bw(matchrolelvrange))
					continue;

                if (CheckAdvanceEquip_bw(newitem) == true)
                {
				    string hintgroup = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.GuideInto);
					
					int randomhint = this.GetRandomHint_bw(hintgroup);

					GuideTriggerObject et = new GuideTriggerObject();
					et._TriggerType = ENum_Guide_Trigger.GuideTrigger_GetAdvancedItem;
					et._Attr1 = newitem.GetItemID_bw().ToString();
					et._Attr2 = randomhint.ToString();
					et._TriggerPriority = this.GetGuideHintPriority_bw(randomhint);
					_LaterDisposeObj.Add(et);
				}
            }
            else if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_GetEquipDrawing)
            {
                // The drawing trigger looks in container 8 for an item whose blueprint result is
                // the newly created item.
                ClientContainerObj_bw bag = Game.StockTake.GetPlayerBag_bw(8);

                if (bag == null || bag.GetCapacity_bw() == 0)
                    continue;

                for (int j = 0; j < bag.GetCapacity_bw(); j++)
                {
                    ClientItem item = bag.GetItemBySlotID_bw(j);

                    if (item == null)
                        continue;

                    ClientItem dummyequip = ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(item.GetItemID_bw());

                    // _Attr1 takes the bag item's id, not the new item's, because
                    // ShowTipForGetEquipDrawing_bw looks the blueprint up again from it. The break
                    // stops at the first match, so each row queues at most one trigger.
                    if (dummyequip != null && dummyequip.GetItemID_bw() == newitem.GetItemID_bw())
                    {
						string hintgroup = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.GuideInto);
						
						int randomhint = this.GetRandomHint_bw(hintgroup);
						
						GuideTriggerObject et = new GuideTriggerObject();
	                    et._TriggerType = ENum_Guide_Trigger.GuideTrigger_GetEquipDrawing;
	                    et._Attr1 = item.GetItemID_bw().ToString();
	                    et._Attr2 = randomhint.ToString();
	                    et._TriggerPriority = this.GetGuideHintPriority_bw(randomhint);
	                    _LaterDisposeObj.Add(et);
                        break;
                    }
                }
            }
        }
	}

    /// <summary>
    /// Turns the clear of a recorded copy into a new hero copy announcement. It does nothing unless
    /// OnEnterPVPCopy_bw recorded a scene. The record is cleared after any passed scene, so only
    /// the next scene result is checked.
    /// </summary>
    public void OnScenePassed(int sceneid, List<socket_struct.StructReward> awards)
	{
        if (_RecordFirstCopyId == 0)
            return;

        int herocopyindex = Game.BattleSysMgr.FindHeroCopy_bw(sceneid);
		
        // The passed scene must be both the recorded one and a hero copy; _Attr2 carries the hero
        // copy index that ShowTipForNewHeroCopy_bw parses.
        if (herocopyindex != -1 && _RecordFirstCopyId == sceneid)
        {
            _NewHeroCopyObj.Clear();
            GuideTriggerObject et = new GuideTriggerObject();
			et._TriggerType = ENum_Guide_Trigger.GuideTrigger_NewHeroCopy;
			et._Attr2 = herocopyindex.ToString();
			_NewHeroCopyObj.Enqueue(et);
        }
        _RecordFirstCopyId = 0;
    }
	
	/// <summary>
	/// Queues a level-up hint for each RoleLevelUp row whose TOP_1 equals the new role level; calls
	/// with isup false are ignored.
	/// </summary>
	private void OnUpLevel_bw(bool isup)
	{
		if (isup == false)
			return;
		
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
			int triggerType = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
			int cond1 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
			
			if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_RoleLevelUp 
				&& cond1 == Game.ClientRoleInfo.role_level)
			{				
				string hintgroup = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.GuideInto);
				
				int randomhint = this.GetRandomHint_bw(hintgroup);
				
				GuideTriggerObject et = new GuideTriggerObject();
				et._TriggerType = ENum_Guide_Trigger.GuideTrigger_RoleLevelUp;
				// _Attr1 keeps the row's Message text, which ShowTipForRoleUpLevel_bw parses for a
				// skill: or box: prefix.
				et._Attr1 = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Message);
				et._Attr2 = randomhint.ToString();
				et._TriggerPriority = this.GetGuideHintPriority_bw(randomhint);
				_LaterDisposeObj.Add(et);
			}
		}
	}

    /// <summary>
    /// Called from Update every 30 frames. It shows at most one item from each queue per call, and
    /// only after the city manager is initialised.
    /// </summary>
    private void ShowGuideEvent_bw()
    {
        GameCityMgr_bw cityMgr = GameCityMgr_bw.Instance;
        if (cityMgr == null || !cityMgr.Inited) return;
		
        if (_NewHeroCopyObj.Count > 0)
        {
            GuideTriggerObject et = _NewHeroCopyObj.Dequeue();
			
	        ShowTipForNewHeroCopy_bw(et);
        }
		
		if (_LaterDisposeObj.Count > 0)
		{			
			// While a hint box is still on screen the queued hints wait, so they appear one after
			// another instead of stacking.
			GameObject descbox = GameObject.Find("BeginnerGuideHintBox_bw(Clone)");
			if (descbox != null)
				return;
			
            // List.Sort uses GuideTriggerObject's own comparison, so that type decides which
            // trigger comes first; the first element is shown and then removed.
            _LaterDisposeObj.Sort();

            GuideTriggerObject et = _LaterDisposeObj[0];
			
			this.GuideHint(et);

            _LaterDisposeObj.RemoveAt(0);
		}
	}

    /// <summary>
    /// Queues a hint for each PVAILose row whose Message range contains the role level.
    /// </summary>
    public void OnPVAILose_bw()
    {        
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int triggerType = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int cond1 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
			
            if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_PVAILose)
            {
				string matchrolelvrange = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Message);
				
				if (!CheckMatchRoleLevel_bw(matchrolelvrange))
					continue;
				
				string hintgroup = (string)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.GuideInto);
				
				int randomhint = this.GetRandomHint_bw(hintgroup);				
				
				GuideTriggerObject et = new GuideTriggerObject();
	            et._TriggerType = ENum_Guide_Trigger.GuideTrigger_PVAILose;
	            et._Attr2 = randomhint.ToString();
	            et._TriggerPriority = this.GetGuideHintPriority_bw(randomhint);
				_LaterDisposeObj.Add(et);
            }
        }
    }

    /// <summary>
    /// For each EnterPVP row whose TOP_2 quest is -1 or currently finishable, starts a popup chain
    /// at the row's InTurn id. The loop does not stop at a match, so several rows can each call
    /// PopUp in table order.
    /// </summary>
    private void OnEnterPVP_bw()
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int triggerType = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int cond2 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_2);
            if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_EnterPVP)
            {
                if (cond2 == -1 || Game.QuestMgr.CanFinishQuestList.Contains(cond2))
                {
                    int popUpId = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                    this.PopUp(popUpId);
                }
            }
        }
    }

    /// <summary>
    /// Records the current scene when GetFirstOpenedCopy_bw returns anything other than -1, so
    /// OnScenePassed can announce a hero copy once that scene is passed.
    /// </summary>
    public void OnEnterPVPCopy_bw()
    {
        if (Game.BattleSysMgr.GetFirstOpenedCopy_bw(Game.CurSceneAttrInfo.ID) != -1)
            _RecordFirstCopyId = Game.CurSceneAttrInfo.ID;
    }

    /// <summary>
    /// Pending hints are dropped when the hall is left; the hero copy queue is kept.
    /// </summary>
    private void OnLeaveCity_bw()
    {
        _LaterDisposeObj.Clear();
    }

    /// <summary>
    /// Starts at most one popup chain on hall entry. First choice is the earliest EnterCity row
    /// whose TOP_2 quest is -1 or finishable. Next is the earliest QuestAccepted row whose quest is
    /// accepted and whose popup was never dispatched. Starting a chain closes open panels through
    /// the main panel and returns at once. Only when no chain starts does it restore unlocked
    /// buttons, then show the billboard, else the promotion list, else the version check, and then
    /// call PetBtnOnclick.
    /// </summary>
    private void OnEnterCiy_bw()
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int triggerType = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int cond2 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_2);
            int cond1 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_EnterCity)
            {
                if (cond2 == -1 || Game.QuestMgr.CanFinishQuestList.Contains(cond2))
                {
                    int popUpId = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                    // SkipPopUp comes from the same row, so it matches the chain being started.
                    SkipPopUp = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Skip);
                    GameObject MainUIPanel = GameObject.Find("MainUIPanel");
                    MainUIPanel.GetComponent<UICommonCtrl>().RemoveOpenedPanel_bw(null);
					
                    Game.MonitorShowChatSimpleUI_bw();
                    this.PopUp(popUpId);
                    return;
                }
            }            
        }

        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int triggerType = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int cond1 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);           
            if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_QuestAccepted && Game.QuestMgr.HasAcceptQuestList.Contains(cond1))
            {
                int popUpId = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                SkipPopUp = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Skip);				
                // A quest-accepted chain already dispatched is not replayed on later hall entries.
                if (_PassedPopUpInfoList.Contains(popUpId))
                    continue;
                GameObject MainUIPanel = GameObject.Find("MainUIPanel");
                MainUIPanel.GetComponent<UICommonCtrl>().RemoveOpenedPanel_bw(null);
				
                Game.MonitorShowChatSimpleUI_bw();
                this.PopUp(popUpId);
                return;
            }
        }
		
        // Reached only when no guide chain started above.
        Game.GuideMgr.InitOpenedButton();

        GameObject go = GameObject.Find("UI Root (2D)");
        UIMainMgr_bw main = go.GetComponentInChildren<UIMainMgr_bw>();

        List<socket_struct.StructMallActivityItem> items = Game.MallActivityMgr.GetPromotionItemList();

        // Only one of billboard, promotion list or version check is shown, preferred in that
        // order.
        if(Singleton<Game>.Instance.BillboardMgr.ShowNewBillBoard)
        {
            main.OnShowBillBoardUI();
        } 
        else if(Game.MallActivityMgr.hasPromotionActivity)
        {
            main.OnShowPromotionItemList();
        }
        else
        {
            main.OnCheckVersion_bw();
        }
        main.PetBtnOnclick();
    }

    /// <summary>
    /// Starts the chain of each QuestFinished row whose TOP_1 is the finished quest and whose TOP_2
    /// quest is -1 or finishable. Every matching row calls PopUp, so each later call overwrites the
    /// _CurPopUpInfo set by an earlier one.
    /// </summary>
    private void OnFinishQuest_bw(int questId)
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int triggerType = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int cond1 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            int cond2 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_2);
            if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_QuestFinished)
            {                
                if (cond1 == questId)
                {
                    if (cond2 == -1 || Game.QuestMgr.CanFinishQuestList.Contains(cond2))
                    {
                        int popUpId = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                        SkipPopUp = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Skip);
                        GameObject MainUIPanel = GameObject.Find("MainUIPanel");
                        MainUIPanel.GetComponent<UICommonCtrl>().RemoveOpenedPanel_bw(null);
                        Game.MonitorShowChatSimpleUI_bw();
                        this.PopUp(popUpId);
                    }
                }               
            }
        }
    }

    /// <summary>
    /// Same as OnFinishQuest_bw, but for QuestAccepted rows that match the accepted quest.
    /// </summary>
    private void OnAcceptQuest_bw(int questId)
    {
        for (int i = 0; i < ExlDataMgr.Guide.GetRowCount(); i++)
        {
            int triggerType = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TouchOff);
            int cond1 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_1);
            int cond2 = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.TOP_2);
            if (triggerType == (int)ENum_Guide_Trigger.GuideTrigger_QuestAccepted && cond1 == questId)
            {
                if ((cond2 == -1 || Game.QuestMgr.CanFinishQuestList.Contains(cond2)))
                {
                    int popUpId = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.InTurn);
                    SkipPopUp = (int)ExlDataMgr.Guide.GetFieldByRowAndNum(i, ExlField_Guide.Skip);
                    GameObject MainUIPanel = GameObject.Find("MainUIPanel");
                    MainUIPanel.GetComponent<UICommonCtrl>().RemoveOpenedPanel_bw(null);
                    Game.MonitorShowChatSimpleUI_bw();
                    this.PopUp(popUpId);
                }
            }
        }
    }

    /// <summary>
    /// Opens the EquipCraft panel on the blueprint for the given item id; does nothing when the id
    /// has no blueprint.
    /// </summary>
    public void OpenEquipDrawing_bw(int equitemid)
    {
        ClientItem dummyequip = ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(equitemid);

        if (dummyequip == null)
            return;

        Game.MonitorOpenUIPanel_bw(new OpenEquipCraftData((int)EnumEquipCraftOpen.EquipGet, dummyequip), "EquipCraft");
    }

    /// <summary>
    /// Shows the drawing hint box. _Attr2 already holds a single hint id, so GetRandomHint_bw
    /// returns it unchanged. The hint body is a format string whose {0} receives the blueprint
    /// item's name.
    /// </summary>
    private void ShowTipForGetEquipDrawing_bw(GuideTriggerObject et)
    {
        int equitemid = int.Parse(et._Attr1);
        ClientItem dummyequip = ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(equitemid);

        if (dummyequip == null)
            return;
        
        string headline = string.Empty;        
        string hintcontent = string.Empty;
        string texname = string.Empty;
        string linkbtnstring = string.Empty;
		
		int guideHintId = this.GetRandomHint_bw(et._Attr2);
		
        this.ExtractGuideHintMsg_bw(guideHintId,out headline,out hintcontent,out texname,out linkbtnstring);

        string realhintcontent = string.Format(hintcontent, dummyequip.GetItemName_bw());
		
		GameObject gamehallpanel = GameObject.Find("GameHallUI(Clone)");
		
        BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();

        hintbox.Show(realhintcontent, headline, texname, linkbtnstring, equitemid, gamehallpanel, gamehallpanel);
    }
	
    /// <summary>
    /// Instantiates the OpenSpecialCopy prefab under the game hall UI and fades it in with the
    /// copy's boss picture and name. Its clone, OpenSpecialCopy(Clone), is one of the windows
    /// Update checks for before showing the offline-experience box.
    /// </summary>
    private void ShowTipForNewHeroCopy_bw(GuideTriggerObject et)
    {
        int herocopyindex = int.Parse(et._Attr2);
		
        GameCopy_bw herocopy = Game.BattleSysMgr.GetCopy_bw(herocopyindex);
		
		GameObject gamehallpanel = GameObject.Find("GameHallUI(Clone)");
		
        GameObject obj = (GameObject)Resources.Load("PrefabN/UI/OpenSpecialCopy", typeof(GameObject));
        GameObject uiobj = NGUITools.AddChild(gamehallpanel, obj);
        Vector3 dstpos = uiobj.transform.localPosition;
        // z is pushed to -10 and y is centred, while the prefab's x is kept.
        dstpos.z = -10;
        dstpos.y = 0;
        uiobj.transform.localPosition = dstpos;
        OpenSpecialCopyUI ctrl = uiobj.GetComponent<OpenSpecialCopyUI>();
        ctrl.InitData(herocopy.BossPic, herocopy.Name);
        UIFade fade = uiobj.GetComponent<UIFade>();
        fade.ShowUI();
    }
	
    /// <summary>
    /// The coloured item name is appended to the hint body rather than formatted into it; if the
    /// item seed cannot be built from _Attr1, nothing is shown.
    /// </summary>
    private void ShowTipForGetAdvancedItem_bw(GuideTriggerObject et)
    {
        string headline = string.Empty;        
        string hintcontent = string.Empty;
        string texname = string.Empty;
        string linkbtnstring = string.Empty;
		
		int guideHintId = int.Parse(et._Attr2);
		
        this.ExtractGuideHintMsg_bw(guideHintId,out headline,out hintcontent,out texname,out linkbtnstring);
       
        ClientItemSeed itemdummy = new ClientItemSeed();
        if (!itemdummy.InitData_bw(int.Parse(et._Attr1)))
            return;

        string realhintcontent = string.Format("{0}{1}",hintcontent, itemdummy.GetItemNameDoColored_bw());

		GameObject gamehallpanel = GameObject.Find("GameHallUI(Clone)");
		
        BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();

        hintbox.Show(realhintcontent, headline, texname, linkbtnstring, int.Parse(et._Attr1), gamehallpanel, gamehallpanel);
    }

    private void ShowTipForRoleUpLevel_bw(GuideTriggerObject et)
    {
        string headline = string.Empty;        
        string hintcontent = string.Empty;
        string texname = string.Empty;
        string linkbtnstring = string.Empty;
		
		int guideHintId = int.Parse(et._Attr2);
		
        this.ExtractGuideHintMsg_bw(guideHintId,out headline,out hintcontent,out texname,out linkbtnstring);

        string getitemname = et._Attr1;

        // An _Attr1 such as "skill:12,13" lists skill ids after the six-character prefix. A skill
        // counts when its UseProfession is -1 or equals the bit 1 << profession, e.g. 4 for
        // profession 2. Once a name fills {0} the text has no placeholder left, so later matching
        // skills leave it unchanged.
        if (getitemname.Contains("skill:"))
        {
            // 开启技能事件
            string skillIdsString = getitemname.Substring(6);
            string[] idStrArraySeperated = skillIdsString.Split(new char[] { ',' });

            foreach (string idStrOfSkill in idStrArraySeperated)
            {
                int skillId = 0;
                if (int.TryParse(idStrOfSkill, out skillId))
                {
                    int hisProfession = (int)ExlDataMgr.Skills.GetField(skillId, ExlField_Skill.UseProfession);
                    if (hisProfession == -1 || hisProfession == (1 << Game.ClientRoleInfo.profession))
                    {
                        string skillname = (string)ExlDataMgr.Skills.GetField(skillId, ExlField_Skill.Name);
                        hintcontent = string.Format(hintcontent, skillname);
                    }
                }
            }
        }
        else if (getitemname.Contains("box:"))
        {
            // "box:" is four characters, and the rest is one item id whose name fills {0}. With
            // neither prefix the body is shown unformatted.
            string idStr = getitemname.Substring(4);
            int itemid = -1;
            if (int.TryParse(idStr, out itemid))
            {
                string itemname = (string)ExlDataMgr.Item.GetField(itemid, ExlField_Item.ItemName);
                hintcontent = string.Format(hintcontent, itemname);
            }
        }

        GameObject gamehallpanel = GameObject.Find("GameHallUI(Clone)");

        BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();

        hintbox.Show(hintcontent, headline, texname, linkbtnstring, gamehallpanel, gamehallpanel);
    }

    /// <summary>
    /// Tip for the PVAILose trigger; unlike the other tip methods, it shows nothing when the game
    /// hall UI is absent.
    /// </summary>
    private void ShowTipForStronger_bw(GuideTriggerObject et)
    {
        string headline = string.Empty;        
        string hintcontent = string.Empty;
        string texname = string.Empty;
        string linkbtnstring = string.Empty;
		
		int guideHintId = int.Parse(et._Attr2);
		
        this.ExtractGuideHintMsg_bw(guideHintId,out headline,out hintcontent,out texname,out linkbtnstring);

        GameObject gamehallpanel = GameObject.Find("GameHallUI(Clone)");

        if (gamehallpanel == null)
            return;

        BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();

        hintbox.Show(hintcontent, headline, texname, linkbtnstring, gamehallpanel, gamehallpanel);
    }
    
    /// <summary>
    /// Handles HintBox popups, where Param is a GuideInto id. If the main panel is not found,
    /// _CurPopUpInfo stays set and Update retries. Otherwise the box is shown and the chain moves
    /// straight to NextPopUp.
    /// </summary>
    private void OpenBeginnerGuideHint_bw(GuidePopUp_bw pop)
    {
        GameObject MainUIPanel = GameObject.Find("MainUIPanel");

        if (MainUIPanel != null)
        {
            _CurPopUpInfo = -1;
            int guideHintId = pop.Param;
            string headline = string.Empty;
            string hintcontent = string.Empty;
            string texname = string.Empty;
            string linkbtnstring = string.Empty;

            this.ExtractGuideHintMsg_bw(guideHintId, out headline, out hintcontent, out texname, out linkbtnstring);
            
			GameObject gamehallpanel = GameObject.Find("GameHallUI(Clone)");
			
            BeginnerGuideHintBox_bw hintbox = new BeginnerGuideHintBox_bw();

            hintbox.Show(hintcontent, headline, texname, linkbtnstring, gamehallpanel, gamehallpanel);

            this.PopUp(pop.NextPopUp);
        }
    }

    /// <summary>
    /// PVP popups wait for the PVPMain object. Once it exists, the popup is handed to
    /// ShowBeginnerGuidePVPTex subscribers, and no next popup is started here.
    /// </summary>
    private void OpenBeginnerGuidePVPTex_bw(GuidePopUp_bw pop)
    {
        GameObject PVPPanel = GameObject.Find("PVPMain");
        if (PVPPanel != null)
        {
            _CurPopUpInfo = -1;
            if (ShowBeginnerGuidePVPTex != null)
                ShowBeginnerGuidePVPTex(pop);
        }
    }

    private void ShowTex_bw(GuidePopUp_bw pop)
    {
		// A name of the form Item:id,id is rewritten to the bag cell of the first listed item that
		// the role's profession may use and that is held. If _MaxPageNum were 20, slot 45 would
		// give page 2, index 5 and ItemCell305, and TurnPage2 would be clicked to show that page.
		// WindowName is changed on the stored popup, so a later retry searches for the cell name
		// directly.
		if (pop.WindowName.Contains("Item:"))
		{
			string itemIdsString = pop.WindowName.Substring(5);
			string[] idStrArraySeperated = itemIdsString.Split(new char[]{','});
			
			foreach (string idStrOfItem in idStrArraySeperated)
			{
				int itemId = 0;
				if (int.TryParse(idStrOfItem,out itemId))
				{
					int hisProfession = (int)ExlDataMgr.Item.GetField(itemId, ExlField_Item.UseRole_1);
					if (hisProfession == -1 || hisProfession == (1 << Game.ClientRoleInfo.profession))
					{
						ArrayList itemList = Game.StockTake.LocateItemData_bw(itemId);
						
			            if (itemList.Count > 0)
			            {
			                ClientItem item = (ClientItem)itemList[0];
			                int slot = StockTakeRule_bw.GetSlotInContainer_bw(item._SlotID);
			                int page = slot / PackagePageMgr_bw._MaxPageNum;
			                int num = slot % PackagePageMgr_bw._MaxPageNum;
			
			                pop.WindowName = string.Format("ItemCell{0:D2}", num + (page + 1) * 100);
							string toPage = (string.Format("TurnPage{0}", page));
							
							GameObject turnPage = GameObject.Find(toPage);
							if (turnPage != null)
								turnPage.SendMessage("OnClick");
							break;
						}
					}
				}
			}
		}		
		
        // If the named object is not found yet, _CurPopUpInfo stays set and Update tries again
        // next frame.
        GameObject go = GameObject.Find(pop.WindowName);
        ShowGuideDialog = false;
        if (go != null)
        {
            _CurPopUpInfo = -1;

            // Objects with CrossButtonMove_bw are clicked directly when Inside is true, and the
            // chain continues. Any other target is handed to ShowBeginnerGuideTex subscribers
            // without advancing the chain.
            CrossButtonMove_bw cross = go.GetComponent<CrossButtonMove_bw>();
            if (cross != null)
            {
                if (cross.Inside == true)
                    go.SendMessage("OnClick");
                this.PopUp(pop.NextPopUp);
            }
            else
            {
                if (ShowBeginnerGuideTex != null)
                    ShowBeginnerGuideTex(pop);
            }
        }
    }

    /// <summary>
    /// Handles OpenBtn popups, where Param is an UnLock row id. The button is recorded as active
    /// and the row's Procedure is sent as a message name to the main panel with the button name,
    /// then the chain continues. Without the main panel the popup stays pending.
    /// </summary>
    private void OpenButton(GuidePopUp_bw pop)
    {
        GameObject MainUIPanel = GameObject.Find("MainUIPanel");

        if (MainUIPanel != null)
        {
            _CurPopUpInfo = -1;
            int unlockId = pop.Param;
            string unlockBtnName = (string)ExlDataMgr.UnLock.GetField(unlockId, ExlField_UnLock.UnLockName);

            _ActiveBtnList.Add(unlockBtnName);
            string openProcedure = (string)ExlDataMgr.UnLock.GetField(unlockId, ExlField_UnLock.Procedure);
            MainUIPanel.SendMessage(openProcedure, unlockBtnName, SendMessageOptions.DontRequireReceiver);
            this.PopUp(pop.NextPopUp);
        }
    }

    /// <summary>
    /// NPC popups need a ShowBeginnerGuideDialog subscriber; without one the popup stays pending
    /// and Update retries it. The chain is not advanced here.
    /// </summary>
    private void OpenDialog(GuidePopUp_bw pop)
    {
        if (ShowBeginnerGuideDialog != null)
        {
            _CurPopUpInfo = -1;
            ShowGuideDialog = true;
            ShowBeginnerGuideDialog(pop);
        }
    }

    /// <summary>
    /// Routes a queued trigger to its tip method; trigger types with no case here, new hero copy
    /// among them, do nothing.
    /// </summary>
    private void GuideHint(GuideTriggerObject et)
    {
        switch (et._TriggerType)
        {
            case ENum_Guide_Trigger.GuideTrigger_PVAILose:
                this.ShowTipForStronger_bw(et);
                break;
            
			case ENum_Guide_Trigger.GuideTrigger_RoleLevelUp:
                this.ShowTipForRoleUpLevel_bw(et);
                break;
            
			case ENum_Guide_Trigger.GuideTrigger_GetAdvancedItem:
                this.ShowTipForGetAdvancedItem_bw(et);
                break;

            case ENum_Guide_Trigger.GuideTrigger_GetEquipDrawing:
                this.ShowTipForGetEquipDrawing_bw(et);
                break;
        }
    }
    
    /// <summary>
    /// Starts or continues a popup chain. Id -1 ends it: SkipPopUp is reset and
    /// BeginnerGuideStepOver is raised. Otherwise the popup's Type selects a handler. A handler
    /// sets _CurPopUpInfo back to -1 only when its target UI is ready, and may call PopUp again
    /// with NextPopUp, so a run of ready popups finishes within one call.
    /// </summary>
    public void PopUp(int id)
    {        
        _CurPopUpInfo = id;
        if (_CurPopUpInfo == -1)
        {
			SkipPopUp = 0;
            if (BeginnerGuideStepOver != null)
            {
                BeginnerGuideStepOver();
            }
            return;
        }

        // An id missing from _PopUpInfoList returns before it is recorded.
        if (!_PopUpInfoList.ContainsKey(id))
            return;
        GuidePopUp_bw pop = _PopUpInfoList[id];
        switch (pop.Type)
        {
            case Enum_GuidePopUp_Type.PopUp_Type_NPC:
                this.OpenDialog(pop);
                break;
            case Enum_GuidePopUp_Type.PopUp_Type_OpenBtn:
                this.OpenButton(pop);
                break;
            case Enum_GuidePopUp_Type.PopUp_Type_Texture:
                this.ShowTex_bw(pop);
                break;
            case Enum_GuidePopUp_Type.PopUp_Type_PVP:
                this.OpenBeginnerGuidePVPTex_bw(pop);
                break;
            case Enum_GuidePopUp_Type.PopUp_Type_HintBox:
                this.OpenBeginnerGuideHint_bw(pop);
                break;
        }

        // Recorded on every dispatch, Update retries included, so the same id can appear more than
        // once.
        _PassedPopUpInfoList.Add(id);
    }
    
    /// <summary>
    /// Every 30th frame it either shows the offline-experience box or processes the hint queues,
    /// never both. On every frame a pending popup is then retried. The offline-experience branch
    /// returns early, so that frame skips the popup retry.
    /// </summary>
    public void Update()
    {
        if (Time.frameCount % 30 == 0)
        {
            GameObject box = GameObject.Find("AutoMessageBox(Clone)");
            GameObject bulletin = GameObject.Find("GameBulletin(Clone)");
            GameObject specialcopy = GameObject.Find("OpenSpecialCopy(Clone)");
            GameObject promotion = GameObject.Find("Promotion(Clone)");
            GameObject billboard = GameObject.Find("Billboard(Clone)");
            // The box waits until none of these windows are open and experience is pending. The
            // first qualifying check only bumps WaitShowCount, so the box appears at least 30
            // frames later.
            if (box == null && bulletin == null && specialcopy == null && promotion == null && billboard == null && this.OfflineExp > 0)
            {
				if (this.WaitShowCount < 1)
				{
					this.WaitShowCount++;
					return;
				}
              // The text is a format string that takes the role level as {0} and the offline
              // experience as {1}.
              ExlRow_bw exlrow = ExlDataMgr.Text.GetRowByIndex(6007);
              if (exlrow != null)
              {      
                  string cont = (string)exlrow.GetRowField(ExlField_Text.m_nText);
                  if (cont != null)
                  {
                      int lv = Game.ClientRoleInfo.role_level;
                      string realcont = string.Format(cont, lv, this.OfflineExp);
                      string title = ExlDataMgr.GetText(6012);
				      GameObject gamehallpanel = GameObject.Find("GameHallUI(Clone)");
                      AutoMessageBox autoBox = new AutoMessageBox();
                      autoBox.Show(realcont, title, gamehallpanel, gamehallpanel); 
                  }
              }
				// Reset even when the text row is missing, so each GetOfflineExpEvt leads to at
				// most one box.
				this.WaitShowCount = 0;
				this.OfflineExp = 0;
				return;
            }
            else
            {
                this.ShowGuideEvent_bw();
            }
        }
        
        if (_CurPopUpInfo == -1)
            return;

        PopUp(_CurPopUpInfo);
    }
    
    /// <summary>
    /// Enables or greys out one panel's registered tab buttons, depending on whether each button's
    /// unlocking quest is accepted, finishable or finished. Buttons not found in the scene are
    /// skipped, so this has effect only once the panel's buttons exist.
    /// </summary>
    public void InitTabBtnInPanel(string panelName)
    {
        if (!_ActiveTabBtnList.ContainsKey(panelName))
            return;

        List<string> tabBtnList = _ActiveTabBtnList[panelName];

        foreach (string tabBtnName in tabBtnList)
        {
            if(!_ActiveTabBtnByQuest.ContainsKey(tabBtnName))
                continue;
            GameObject tabBtn = GameObject.Find(tabBtnName);
            if (tabBtn == null)
                continue;
            int questId = _ActiveTabBtnByQuest[tabBtnName];
            if (Game.QuestMgr.HasAcceptQuestList.Contains(questId) ||
                Game.QuestMgr.CanFinishQuestList.Contains(questId) ||
                Game.QuestMgr.HasFinishedQuestList.Contains(questId))
            {
                // An unlocked tab gets a working collider and the biaoqian sprite; without a
                // UIRadioButton, its UIImageButton is enabled instead.
                tabBtn.GetComponent<Collider>().enabled = true;
                UIRadioButton tabBtnSprite = tabBtn.GetComponent<UIRadioButton>();
                if (tabBtnSprite != null)
                {
                    tabBtnSprite.UnactiveSprite = "biaoqian";
                }
                else
                {
                    UIImageButton tabBtnImageBtn = tabBtn.GetComponent<UIImageButton>();
                    if (tabBtnImageBtn != null)
                        tabBtnImageBtn.enable = true;
                }

                // In SkillUp3(Clone), the SkillPageZd button takes the same state as each tab
                // processed, so the last tab decides it.
                if (panelName == "SkillUp3(Clone)")
                {
                    GameObject skillPageZdBtn = GameObject.Find("SkillPageZd");
                    if (skillPageZdBtn != null)
                        skillPageZdBtn.GetComponent<Collider>().enabled = true;
                }
            }
            else
            {
                // A locked tab loses its collider and shows the huise sprite, or its UIImageButton
                // is disabled.
                tabBtn.GetComponent<Collider>().enabled = false;
                UIRadioButton tabBtnSprite = tabBtn.GetComponent<UIRadioButton>();
                if (tabBtnSprite != null)
                {
                    tabBtnSprite.UnactiveSprite = "huise";
                }
                else
                {
                    UIImageButton tabBtnImageBtn = tabBtn.GetComponent<UIImageButton>();
                    if (tabBtnImageBtn != null)
                        tabBtnImageBtn.enable = false;
                }

                if (panelName == "SkillUp3(Clone)")
                {
                    GameObject skillPageZdBtn = GameObject.Find("SkillPageZd");
                    if (skillPageZdBtn != null)
                        skillPageZdBtn.GetComponent<Collider>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Re-applies every unlock whose quest is accepted, finishable or finished by sending the row's
    /// Procedure to the main panel. Does nothing while the player has
    /// GamePlayerConfig_bw.RoleDefQuest, or when the main panel is absent.
    /// </summary>
    public void InitOpenedButton()
    {
        if (Game.QuestMgr.HaveQuest_bw(GamePlayerConfig_bw.RoleDefQuest))
            return;

        GameObject MainUIPanel = GameObject.Find("MainUIPanel");
        if(MainUIPanel != null)
        {
            for (int i = 0; i < ExlDataMgr.UnLock.GetRowCount(); i++)
            {
                int questId = (int)ExlDataMgr.UnLock.GetFieldByRowAndNum(i,ExlField_UnLock.TaskID);
                string unlockBtnName = (string)ExlDataMgr.UnLock.GetFieldByRowAndNum(i,ExlField_UnLock.UnLockName);
                string openProcedure = (string)ExlDataMgr.UnLock.GetFieldByRowAndNum(i,ExlField_UnLock.Procedure);
                if (Game.QuestMgr.HasAcceptQuestList.Contains(questId) ||
                    Game.QuestMgr.CanFinishQuestList.Contains(questId) ||
                    Game.QuestMgr.HasFinishedQuestList.Contains(questId))
                {
                    _ActiveBtnList.Add(unlockBtnName);
                    MainUIPanel.SendMessage(openProcedure, unlockBtnName, SendMessageOptions.DontRequireReceiver);
                }               
            }
        }
    }
	
	/// <summary>
	/// Stores the amount for Update; a later event that arrives before the box is shown replaces
	/// it.
	/// </summary>
	private void OnGetOfflineExp_bw(long exp)
	{
		this.OfflineExp = exp;
	}

    /// <summary>
    /// Undoes InitData_bw: unsubscribes every Game event it added and empties the button and popup
    /// tables. The hint queues, _CurPopUpInfo and SkipPopUp are left as they are.
    /// </summary>
    public void ClearAll_bw()
    {
        Singleton<Game>.Instance.AcceptQuestEvt -= this.OnAcceptQuest_bw;
        Singleton<Game>.Instance.FinishQuestEvt -= this.OnFinishQuest_bw;
        Singleton<Game>.Instance.EnterHallEvt -= this.OnEnterCiy_bw;
        Singleton<Game>.Instance.EnterBattleVSPlayerSceneEvt -= this.OnEnterPVP_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= this.OnUpLevel_bw;
        Singleton<Game>.Instance.LeaveHallEvt -= this.OnLeaveCity_bw;
		Singleton<Game>.Instance.GetOfflineExpEvt -= this.OnGetOfflineExp_bw;
		
        _ActiveBtnList.Clear();
        _PopUpInfoList.Clear();
        _ActiveTabBtnList.Clear();
        _ActiveTabBtnByQuest.Clear();
        _PassedPopUpInfoList.Clear();
    }

    /// <summary>
    /// Must run before any guide event arrives. Calling it again without ClearAll_bw attaches the
    /// handlers twice. The tables are filled with Dictionary.Add, so a repeated popup ID or tab
    /// button name throws.
    /// </summary>
    public void InitData_bw()
    {
        Singleton<Game>.Instance.AcceptQuestEvt += this.OnAcceptQuest_bw;
        Singleton<Game>.Instance.FinishQuestEvt += this.OnFinishQuest_bw;
        Singleton<Game>.Instance.EnterHallEvt += this.OnEnterCiy_bw;
        Singleton<Game>.Instance.EnterBattleVSPlayerSceneEvt += this.OnEnterPVP_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt += this.OnUpLevel_bw;
        Singleton<Game>.Instance.LeaveHallEvt += this.OnLeaveCity_bw;
		Singleton<Game>.Instance.GetOfflineExpEvt += this.OnGetOfflineExp_bw;

        // One GuidePopUp_bw per InTurn row, keyed by the ID it reads from that row.
        for (int i = 0; i < ExlDataMgr.InTurn.GetRowCount(); i++)
        {
            GuidePopUp_bw pop = new GuidePopUp_bw(i);
            _PopUpInfoList.Add(pop.ID, pop);
        }

        for (int i = 0; i < ExlDataMgr.UnLock.GetRowCount(); i++)
        {
            int questId = (int)ExlDataMgr.UnLock.GetFieldByRowAndNum(i,ExlField_UnLock.TaskID);
            string unlockBtnName = (string)ExlDataMgr.UnLock.GetFieldByRowAndNum(i,ExlField_UnLock.UnLockName);
            string openProcedure = (string)ExlDataMgr.UnLock.GetFieldByRowAndNum(i,ExlField_UnLock.Procedure);
            // Only procedures of the form Panel:name describe tab buttons. The six-character
            // prefix is cut off to get the panel name, so "Panel:SkillUp3(Clone)" gives
            // SkillUp3(Clone).
            if(openProcedure.Contains("Panel:"))
            {
                string panelName = openProcedure.Substring(6);
                if (_ActiveTabBtnList.ContainsKey(panelName))
                {
                    List<string> tempBtnList = _ActiveTabBtnList[panelName];
                    tempBtnList.Add(unlockBtnName);
                }
                else
                {
                    List<string> tempBtnList = new List<string>();
                    tempBtnList.Add(unlockBtnName);
                    _ActiveTabBtnList.Add(panelName,tempBtnList);
                }
                _ActiveTabBtnByQuest.Add(unlockBtnName, questId);
            }          
        }
    }
    
    /// <summary>
    /// True once OpenButton or InitOpenedButton has unlocked the button since the last ClearAll_bw.
    /// </summary>
    public bool CheckBtnActived_bw(string btnName)
    {
        return _ActiveBtnList.Contains(btnName);
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public GuidePopUp_bw GetPopUpInfo_bw(int Id)
    {
        if (_PopUpInfoList.ContainsKey(Id))
            return _PopUpInfoList[Id];
        else
            return null;
    }
}
