/*
 * Drives the daily-quest panel. Init shows one quest's target, reward, counter and buttons
 * according to its status. Two Game events update the counter and redraw the quest name after
 * give-up or refresh replies. FishDailyQuest turns a button's ClickType into a give-up, finish or
 * paid refresh request for the quest Init stored, so Init must run first. ChangeQuestName maps
 * star level 1–3 to a name color, star sprites, multiplier sprites and button states, using the
 * Login table row for the role level.
 */
using UnityEngine;

public class QuestDay_bw : MonoBehaviour {

	public GameObject _TipBox;
	public UILabel _DilyQuestLab;
	public UILabel _QuestName;
	public UILabel _QuestAward;
	public UILabel _QuestAwardlab;
	public UILabel _MuBiao1;
	public UILabel _MuBiao;
	public UILabel _QFinishBtnLab;
	public GameObject _QcrystalBtn;
	public GameObject _QFinishBtn;
	public	GameObject _QMoreLevelBtn;
	public	GameObject _QRefreshBtn;
	public GameObject _QuestUI;
	public GameObject _MessageBoxPenfer;
	public UISprite _Xing1;
	public UISprite _Xing2;
	public UISprite _Xing3;
	public UISprite _Cheng1;
	public UISprite _Cheng2;
	public Transform Quest_xiangqing;
	/// <summary>
	/// Set by Init; FishDailyQuest sends its ID.
	/// </summary>
	QuestPojo_bw quest;
	private GameObject quPrefab;
	int questLv;
	/// <summary>
	/// Written by ChangeQuestName as base money times the multiplier for the level.
	/// </summary>
	int moneyRest;
	int expRest;

	/// <summary>
	/// Removal in OnDisable works with new delegate instances because delegates compare equal by
	/// target and method.
	/// </summary>
	void OnEnable () {
		Singleton<Game>.Instance.MissionDailyFangQi+=new Game.MissionDailyGiveUpzxc(QuestDailyNum);
		Singleton<Game>.Instance.MissionDailyRefer+=new Game.MissionDailyUpzxc(QuestDailyRefer);
	}

    void OnDisable()
    {
        Singleton<Game>.Instance.MissionDailyFangQi -= new Game.MissionDailyGiveUpzxc(QuestDailyNum);
        Singleton<Game>.Instance.MissionDailyRefer -= new Game.MissionDailyUpzxc(QuestDailyRefer);
    }

	void QuestDailyNum()
	{
		int num = Game.QuestMgr.QuestDayilyNum;
		// The daily limit shown is the literal 10, not a value read from data.
		_DilyQuestLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9538),num.ToString(),"10");
	}
	void SetTextTip(){
		TextTip.Add ("PrefabN/UI/TextTip", _TipBox, ExlDataMgr.GetText( GCGameText_bw.GC_Text_9542), Color.green, new Vector3 (0, 20, 0));
	}
	/// <summary>
	/// result 0 only shows a tip. result 1 re-reads the quest and redraws its name for the given
	/// level when it is Accepted or Finishable. Other results or statuses change nothing, and the
	/// looked-up quest is not stored in the field.
	/// </summary>
	void QuestDailyRefer(int questid, int level, int result)
	{
		if(result == 0)
		{
			SetTextTip();
		}
		else if(result == 1)
		{
			QuestPojo_bw quest = Game.QuestMgr.GetQuest(questid);
			switch (quest.Status)
			{
				case QuestStatus_bw.Accepted:
					ChangeQuestName(quest.Name, true, level,0);
				break;
				case QuestStatus_bw.Finishable:
					ChangeQuestName(quest.Name, true, level,1);
				break;
			}

		}

	}


	/// <summary>
	/// Only true hides the name and reward labels; false, as Init passes, leaves them unchanged.
	/// </summary>
	public void Questshow(bool bol){
		if (bol) {
			_QuestName.gameObject.active = false;
			_QuestAward.gameObject.active = false;
			_QuestAwardlab.gameObject.active = false;
		}
	}

	/// <summary>
	/// The plain reward text set first stays only for Finished and Acceptable; Accepted and
	/// Finishable overwrite it with the double reward.
	/// </summary>
	public void Init(int qid)
	{
		Questshow (false);
		QuestPojo_bw quest = Game.QuestMgr.GetQuest(qid);
		quest.RefreshDailyQuestTarget_bw();
		_MuBiao1.text = quest.Target;
		_QuestAward.text = quest.GetAwardDailyStr_bw();
		int num = Game.QuestMgr.QuestDayilyNum;
		_DilyQuestLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9538),num.ToString(),"10");
		this.quest = quest;
		switch(quest.Status){
		case QuestStatus_bw.Accepted:
			Quest_Daylie_Click Daybtn=_QFinishBtnLab.transform.parent.gameObject.GetComponent<Quest_Daylie_Click>();
			// -1 makes the finish button give the quest up; Finishable sets 0 for finishing.
			Daybtn.ClickType=-1;
			_QFinishBtnLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9533);
			_QuestName.gameObject.SetActiveRecursively(true);
			_QuestAward.gameObject.SetActiveRecursively(true);
			_QuestAwardlab.gameObject.SetActiveRecursively(true);
			_MuBiao1.gameObject.SetActiveRecursively(true);
			_MuBiao.gameObject.SetActiveRecursively(true);
			UIImageButton bbtn=_QcrystalBtn.GetComponent<UIImageButton>();	
			bbtn.enable=true;
			UIImageButton abtn=_QFinishBtn.GetComponent<UIImageButton>();	
			abtn.enable=true;	
			UIImageButton lbtn=_QMoreLevelBtn.GetComponent<UIImageButton>();	
			lbtn.enable=true;
			UIImageButton rbtn=_QRefreshBtn.GetComponent<UIImageButton>();	
			rbtn.enable=true;
			_QuestAward.text = quest.GetDoubleAwardDailyStr_bw();
			// Runs after the buttons are enabled, so at level 3 it disables the more-level and
			// refresh buttons again.
			ChangeQuestName(quest.Name, true, quest.Level,0);
		break;
		case QuestStatus_bw.Finishable:
			Quest_Daylie_Click Daybtn1=_QFinishBtnLab.transform.parent.gameObject.GetComponent<Quest_Daylie_Click>();
			Daybtn1.ClickType=0;
			_QFinishBtnLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9534);
			_QuestName.gameObject.SetActiveRecursively(true);
			_QuestAward.gameObject.SetActiveRecursively(true);
			_QuestAwardlab.gameObject.SetActiveRecursively(true);
			_MuBiao1.gameObject.SetActiveRecursively(true);
			_MuBiao.gameObject.SetActiveRecursively(true);
			UIImageButton cbtn=_QcrystalBtn.GetComponent<UIImageButton>();	
			cbtn.enable=true;
			UIImageButton dbtn=_QFinishBtn.GetComponent<UIImageButton>();	
			dbtn.enable=true;	
			UIImageButton gbtn=_QMoreLevelBtn.GetComponent<UIImageButton>();	
			gbtn.enable=true;
			UIImageButton hbtn=_QRefreshBtn.GetComponent<UIImageButton>();	
			hbtn.enable=true;
			_QuestAward.text = quest.GetDoubleAwardDailyStr_bw();
			ChangeQuestName(quest.Name, true, quest.Level,1);
			break;
		// Hides the labels but leaves the buttons as they were.
		case QuestStatus_bw.Finished:
			_QuestName.gameObject.SetActiveRecursively(false);
			_QuestAward.gameObject.SetActiveRecursively(false);
			_QuestAwardlab.gameObject.SetActiveRecursively(false);
			_MuBiao1.gameObject.SetActiveRecursively(false);
			_MuBiao.gameObject.SetActiveRecursively(false);
			break;
		case QuestStatus_bw.Acceptable:
			// Runs before the four buttons are disabled, so that disabling overrides the enables
			// ChangeQuestName makes at levels 1 and 2.
			ChangeQuestName(quest.Name, true, quest.Level,2);
			UIImageButton ebtn=_QcrystalBtn.GetComponent<UIImageButton>();	
			ebtn.enable=false;
			UIImageButton fbtn=_QFinishBtn.GetComponent<UIImageButton>();	
			fbtn.enable=false;	
			UIImageButton ibtn=_QMoreLevelBtn.GetComponent<UIImageButton>();	
			ibtn.enable=false;
			UIImageButton jbtn=_QRefreshBtn.GetComponent<UIImageButton>();	
			jbtn.enable=false;
			break;
		}
	}


	/// <summary>
	/// ClickType -1 gives up and 0 finishes at once. 1 finishes, 2 refreshes and 3 refreshes all,
	/// each only after a confirm dialog showing its cost. Init sets only -1 and 0.
	/// </summary>
	void FishDailyQuest(GameObject obj)
	{

		// DailyCost rows 1, 2 and 3 supply the prices shown for ClickType 2, 3 and 1 respectively.
		ExlRow_bw evenqdaynew=ExlDataMgr.DailyCost.GetRowByIndex(1);
		int cost1=(int)evenqdaynew.GetRowField(ExlField_DailyCost.Cost);
		ExlRow_bw tenqdaynew=ExlDataMgr.DailyCost.GetRowByIndex(2);
		int cost2=(int)tenqdaynew.GetRowField(ExlField_DailyCost.Cost);
		ExlRow_bw refqdaynew=ExlDataMgr.DailyCost.GetRowByIndex(3);
		int cost3=(int)refqdaynew.GetRowField(ExlField_DailyCost.Cost);
		Quest_Daylie_Click Day_Click = obj.GetComponent<Quest_Daylie_Click>();
		
		if (Day_Click.ClickType == -1) {
			
			Game.QuestMgr.FangQiDailyQuest(quest.ID, Day_Click.ClickType);
		}
		
		if (Day_Click.ClickType == 0) {	

			Game.QuestMgr.FinishedDailyQuest(quest.ID, Day_Click.ClickType);
		}
		
		if (Day_Click.ClickType == 1) {

			MessageBox msg = new MessageBox();
			msg.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9539),cost3),_MessageBoxPenfer,delegate() {
				Game.QuestMgr.FinishedDailyQuest(quest.ID, Day_Click.ClickType);
				},null);
		}
		if (Day_Click.ClickType == 2) {
			MessageBox msg = new MessageBox();
			msg.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9540),cost1),_MessageBoxPenfer,delegate(){
				Game.QuestMgr.RefreshDailyQuest(quest.ID, Day_Click.ClickType);
				},null);
		}

		if (Day_Click.ClickType == 3) {
			MessageBox msg = new MessageBox();
			msg.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9541),cost2),_MessageBoxPenfer,delegate(){
				Game.QuestMgr.RefreshAllDailyQuest(quest.ID, Day_Click.ClickType);
				},null);
		}
	}
	/// <summary>
	/// Every call shown passes accepting as true. level picks the multiplier column, the name color
	/// and how many stars are gold (one, two or three); any other level changes nothing. questStart
	/// 0, 1 or 2 appends the suffix used for Accepted, Finishable or Acceptable.
	/// </summary>
	void ChangeQuestName(string name, bool accepting, int level,int questStart)
	{
		
		// The row index is the role level capped at the row count: level 120 with 100 rows reads
		// row 100.
		ExlRow_bw moneyandexp=ExlDataMgr.Login.GetRowByIndex(Mathf.Min(Game.ClientRoleInfo.role_level, ExlDataMgr.Login.GetRowCount()));	
		int moneyxiao=(int)moneyandexp.GetRowField(ExlField_Login.BasisMoney);
		int moneyxiaoa=(int)moneyandexp.GetRowField(ExlField_Login.BasisMoney_1);
		int moneyxia=(int)moneyandexp.GetRowField(ExlField_Login.BasisMoney_2);
		int moneyxi=(int)moneyandexp.GetRowField(ExlField_Login.BasisMoney_3);
		int expxiaoa=(int)moneyandexp.GetRowField(ExlField_Login.BasisExp_1);
		int expxia=(int)moneyandexp.GetRowField(ExlField_Login.BasisExp_2);
		int expxi=(int)moneyandexp.GetRowField(ExlField_Login.BasisExp_3);
		
		if(level == 1)
		{
			moneyRest=moneyxiao*moneyxiaoa;
			_QuestName.text ="[00ff00]" + name + "[-]";
			// Sprite names come from the multiplier value; for example, a money multiplier of 2
			// gives cheng2.
			_Cheng2.spriteName="cheng"+moneyxiaoa;
			_Cheng1.spriteName="cheng"+expxiaoa;
			_Xing1.spriteName="jinse";
			_Xing2.spriteName="yinxing";
			_Xing3.spriteName="yinxing";
			UIImageButton hbtn=_QMoreLevelBtn.GetComponent<UIImageButton>();	
			hbtn.enable=true;
			UIImageButton bbtn=_QRefreshBtn.GetComponent<UIImageButton>();	
			bbtn.enable=true;
			if (accepting){
				if(questStart==0)
				_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_3019);
				else if(questStart==1)
					_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_3012);
				else if(questStart==2)
					_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_9545);
			}
		}
		if(level == 2)
		{
			moneyRest=moneyxiao*moneyxia;
			_QuestName.text ="[a335ee]" + name + "[-]";
			_Cheng2.spriteName="cheng"+moneyxia;
			_Cheng1.spriteName="cheng"+expxia;
			_Xing1.spriteName="jinse";
			_Xing2.spriteName="jinse";
			_Xing3.spriteName="yinxing";
			UIImageButton lbtn=_QMoreLevelBtn.GetComponent<UIImageButton>();	
			lbtn.enable=true;
			UIImageButton cbtn=_QRefreshBtn.GetComponent<UIImageButton>();	
			cbtn.enable=true;
			if (accepting)
			{
				if(questStart==0)
					_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_3019);
				else if(questStart==1)
					_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_3012);
				else if(questStart==2)
					_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_9545);
			}
		}
		if(level == 3)
		{
			moneyRest=moneyxiao*moneyxi;
			_QuestName.text ="[ff9b00]" + name + "[-]";
			_Cheng2.spriteName="cheng"+moneyxi;
			_Cheng1.spriteName="cheng"+expxi;
			_Xing1.spriteName="jinse";
			_Xing2.spriteName="jinse";
			_Xing3.spriteName="jinse";
			// At the top level the more-level and refresh buttons are disabled.
			UIImageButton abtn=_QMoreLevelBtn.GetComponent<UIImageButton>();	
			abtn.enable=false;	
			UIImageButton dbtn=_QRefreshBtn.GetComponent<UIImageButton>();	
			dbtn.enable=false;
			if (accepting){
				if(questStart==0)
					_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_3019);
				else if(questStart==1)
					_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_3012);
				else if(questStart==2)
					_QuestName.text += ExlDataMgr.GetText( GCGameText_bw.GC_Text_9545);
			}
		}
	}
}
