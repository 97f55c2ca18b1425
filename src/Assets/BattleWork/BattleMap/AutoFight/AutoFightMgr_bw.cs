/*
 * Runs the auto-fight ("hang") panel for one battle copy. The player picks a fight-count option
 * and an auto-sell toggle, and the enter handler sends a start request. Game-singleton events,
 * subscribed from Awake to OnDestroy, report begin, cancel and each round. While hanging, Update
 * counts down the displayed remaining time once per second and polls the server every checkTime
 * seconds. Each reward the server returns becomes a row stacked down the result panel. The monster
 * list is rebuilt from the copy's data each time the panel is enabled.
 */
using System;
using System.Collections.Generic;
using socket_struct;
using UnityEngine;
public class AutoFightMgr_bw : MonoBehaviour
{
	public UILabel _leftTime;
	public UILabel _beginLab;
	public GameObject[] _fightCountList;
	public GameObject _fightResultPanel;
	public GameObject _monsterListPanel;
	/// <summary>
	/// Stays -1 until HangOfflineActionHandler_bw or an outside setter supplies a battle id.
	/// </summary>
	public int _currentBattleId = -1;
	public int _monsterItemCount;
	public float _resultItemSpace = 50f;
	public float _resultItemHeight = 120f;
	public float _monsterItemSpace = 10f;
	public float _monsterItemHeight = 20f;
	public Vector3 _resultItemInitPosition;
	public Vector3 _monsterItemInitPosition;
	/// <summary>
	/// Seconds left until the next poll; it counts down every frame in Update.
	/// </summary>
	private float _currentHangReqestCheckTime;
	/// <summary>
	/// The poll interval in whole seconds, as received from the server.
	/// </summary>
	private int _totalHangRequestCheckTime;
	private bool _ifStart;
	private int _fightCount;
	private int _sellGoodsAuto;
	/// <summary>
	/// Holds the selected radio index 0–3 delivered by OnChoosedButton. It stays -1 until a radio
	/// reports a choice.
	/// </summary>
	private int _fightCountIndex = -1;
	private float _totalHangTime;
	/// <summary>
	/// Accumulates frame time so that _totalHangTime drops by exactly one second per elapsed
	/// second.
	/// </summary>
	private float _currentHangTime;
	private int _hangTotalCount;
	private bool _hangBegin;
	public UIInput _AutoFightInputCount;
	/// <summary>
	/// Zeroes the row count and the auto-sell flag and resets both labels. Rows already added are
	/// not removed here.
	/// </summary>
	private void Reset()
	{
		this._fightCount = 0;
		this._sellGoodsAuto = 0;
		this._leftTime.text = "00:00:00";
		this._beginLab.text = ExlDataMgr.GetText(6014);
	}
	/// <summary>
	/// For n rows, y = (n-1)·height + (n-1)·space − space/2. With 3 rows and the defaults 120 and
	/// 50, that is 240 + 100 − 25 = 315. With a single row, the panel is left in place.
	/// </summary>
	private void SlideFightListToLastCell_bw()
	{
		if (this._fightCount == 1)
		{
			return;
		}
		Vector3 localPosition = this._fightResultPanel.transform.localPosition;
		localPosition.x = 0f;
		localPosition.y = (float)(this._fightCount - 1) * this._resultItemHeight + (float)(this._fightCount - 1) * this._resultItemSpace - this._resultItemSpace * 0.5f;
		localPosition.z = 0f;
		this._fightResultPanel.transform.localPosition = localPosition;
	}
	/// <summary>
	/// Removes every row, and disables the SpringPosition so it cannot keep pulling the panel. The
	/// panel then returns to its starting position.
	/// </summary>
	private void EmpthMonsterCells_bw()
	{
		if (this._monsterListPanel == null)
		{
			return;
		}
		NGUITools.RemoveChild(this._monsterListPanel.transform);
		this._monsterItemCount = 0;
		SpringPosition component = this._monsterListPanel.GetComponent<SpringPosition>();
		if (component != null)
		{
			component.enabled = false;
		}
		this._monsterListPanel.transform.localPosition = this._monsterItemInitPosition;
	}
	private void EmpthFightCells_bw()
	{
		if (this._fightResultPanel == null)
		{
			return;
		}
		NGUITools.RemoveChild(this._fightResultPanel.transform);
		this._fightCount = 0;
		SpringPosition component = this._fightResultPanel.GetComponent<SpringPosition>();
		if (component != null)
		{
			component.enabled = false;
		}
		this._fightResultPanel.transform.localPosition = this._resultItemInitPosition;
	}
	private void AddMonsterItem_bw(string s)
	{
		GameObject original = (GameObject)Resources.Load("PrefabN/UI/BattleMap/MonsterItem_bw", typeof(GameObject));
		GameObject gameObject = NGUITools.AddChild(this._monsterListPanel, original);
		Vector3 localPosition = gameObject.transform.localPosition;
		UILabel componentInChildren = gameObject.GetComponentInChildren<UILabel>();
		componentInChildren.text = s;
		this._monsterItemCount++;
		localPosition.x = 0f;
		// The count is raised first, so the first row has count 1. With the defaults 20 and 10, y
		// = −10 − 30·1 = −40.
		localPosition.y = -this._monsterItemHeight / 2f - (this._monsterItemHeight + this._monsterItemSpace) * (float)this._monsterItemCount;
		localPosition.z = 0f;
		Vector3 localScale = gameObject.transform.localScale;
		localScale.Set(1f, 1f, 1f);
		gameObject.transform.localScale = localScale;
		gameObject.transform.localPosition = localPosition;
		// Every row drags the whole list panel, so dragging any row scrolls the list.
		gameObject.GetComponent<UIDragObject>().target = this._monsterListPanel.transform;
	}
	public void SetMonsterItemList_bw()
	{
		this.EmpthMonsterCells_bw();
		List<MonsterData_bw> list;
		List<MonsterData_bw> list2;
		List<int> list3 = new List<int>();
		// The current battle id is passed as both ids. Only the first output list is shown, with
		// one "name * num" row per monster. If the lookup fails, the list stays empty.
		if (!Game.GainMonsterListByCopyID_bw(this._currentBattleId, this._currentBattleId, out list, out list2, list3))
		{
			return;
		}
		string text = string.Empty;
		foreach (MonsterData_bw current in list)
		{
			text = text + current.name + " * " + current.num;
			this.AddMonsterItem_bw(text);
			text = string.Empty;
		}
	}
	private void AddFighItem_bw(StructAfkReward data)
	{
		GameObject gameObject = Global.Instance.BundleManagerN.LoadBundleResource("PrefabN/UI/BattleMap/FightItem_bw", string.Empty, true, typeof(UnityEngine.Object), true) as GameObject;
		GameObject gameObject2 = NGUITools.AddChild(this._fightResultPanel, gameObject);
		Vector3 localPosition = gameObject2.transform.localPosition;
		// The count is raised after placement, so the first row sits at −60 and the second at −230
		// with the defaults 120 and 50.
		localPosition.y = -this._resultItemHeight / 2f - (this._resultItemHeight + this._resultItemSpace) * (float)this._fightCount;
		gameObject2.transform.localPosition = localPosition;
		gameObject2.GetComponent<UIDragObject>().target = this._fightResultPanel.transform;
		AutoFightItem_bw component = gameObject2.GetComponent<AutoFightItem_bw>();
		component._orderLab.text = string.Format(ExlDataMgr.GetText(6013), data.afk_call_index);
		component._nameLab.text = Game.ClientRoleInfo.role_name;
		this.SetBattleAwards_bw(component, data.rewards);
		this._fightCount++;
	}
	/// <summary>
	/// Splits the rewards by type. Type 1 sets the experience label, and the last such reward wins.
	/// Types 2, 4 and 5 are joined with commas into _strLab, each under its own text. Type 3 items
	/// are looked up by arg1 and joined with spaces as "[colour]name*count". Other types are
	/// ignored. If no item text results, fallback text 6309 is shown.
	/// </summary>
	private void SetBattleAwards_bw(AutoFightItem_bw fight, List<StructReward> datas)
	{
		string text = string.Empty;
		string text2 = string.Empty;
		foreach (StructReward current in datas)
		{
			if (current.type == 1)
			{
				fight._expLab.text = ExlDataMgr.GetText(3003) + "+" + string.Format("{0:d}", current.arg1);
			}
			else if (current.type == 2)
			{
				if (text2 != string.Empty)
				{
					text2 += ",";
				}
				text2 = text2 + ExlDataMgr.GetText(3004) + "+" + string.Format("{0:d}", current.arg1);
			}
			else if (current.type == 3)
			{
				ExlRow_bw rowByIndex = ExlDataMgr.Item.GetRowByIndex((int)current.arg1);
				if (rowByIndex != null)
				{
					if (text != string.Empty)
					{
						text += " ";
					}
					int num2 = int.Parse(rowByIndex.GetRowField(ExlField_Item.ItemLv).ToString());
					string itemColorName = string.Empty;
					// A negative ItemLv leaves the colour empty, producing an empty "[]" tag
					// before the name.
					if (num2 >= 0)
					{
						itemColorName = this.GetItemColorName(num2);
					}
					string str = text;
					text = str + "[" + itemColorName + "]" + rowByIndex.GetRowField(ExlField_Item.ItemName) + "*" + current.arg2;
				}
			}
			else if (current.type == 4)
			{
				if (text2 != string.Empty)
				{
					text2 += ",";
				}
				text2 = text2 + ExlDataMgr.GetText(3005) + "+" + string.Format("{0:d}", current.arg1);
			}
			else if (current.type == 5)
			{
				if (text2 != string.Empty)
				{
					text2 += ",";
				}
				text2 = text2 + ExlDataMgr.GetText(4031) + "+" + string.Format("{0:d}", current.arg1);
			}
		}
		fight._strLab.text = text2;
		if (text == string.Empty)
		{
			fight._awardLab.text = ExlDataMgr.GetText(6309);
		}
		else
		{
			fight._awardLab.text = text;
		}
	}
	/// <summary>
	/// Subscribing in Awake rather than OnEnable means hang events still update this panel while it
	/// is disabled.
	/// </summary>
	private void Awake()
	{
		Singleton<Game>.Instance.HangBeginEvt += new Game.HangBeginDelegate(this.HangBeginHandler_bw);
		Singleton<Game>.Instance.HangCancelEvt += new Game.HangCancelDelegate(this.HangCancelHandler_bw);
		Singleton<Game>.Instance.HangActionEvt += new Game.HangActionDelegate(this.HangRountHandler_bw);
		Singleton<Game>.Instance.HangAccelerateEvt += new Game.HangAccelerateDelegate(this.HangAccelerateHandler_bw);
	}
	private void OnDestroy()
	{
		Singleton<Game>.Instance.HangBeginEvt -= new Game.HangBeginDelegate(this.HangBeginHandler_bw);
		Singleton<Game>.Instance.HangCancelEvt -= new Game.HangCancelDelegate(this.HangCancelHandler_bw);
		Singleton<Game>.Instance.HangActionEvt -= new Game.HangActionDelegate(this.HangRountHandler_bw);
		Singleton<Game>.Instance.HangAccelerateEvt -= new Game.HangAccelerateDelegate(this.HangAccelerateHandler_bw);
	}
	/// <summary>
	/// Requires four entries in _fightCountList. On every enable after the first, the first radio
	/// and the monster list are set once before Reset. Then user_data 0–3 is assigned, the first
	/// radio is selected, and the monster list is rebuilt.
	/// </summary>
	private void OnEnable()
	{
		this.EmpthFightCells_bw();
		this.EmpthMonsterCells_bw();
		if (this._ifStart)
		{
			this.SetFightCountChecked(0);
			this.SetMonsterItemList_bw();
		}
		this.Reset();
		UIRadioButton component = this._fightCountList[0].GetComponent<UIRadioButton>();
		component.user_data = 0;
		component.SendMessage("Set", true, SendMessageOptions.DontRequireReceiver);
		component = this._fightCountList[1].GetComponent<UIRadioButton>();
		component.user_data = 1;
		component = this._fightCountList[2].GetComponent<UIRadioButton>();
		component.user_data = 2;
		component = this._fightCountList[3].GetComponent<UIRadioButton>();
		component.user_data = 3;
		this.SetMonsterItemList_bw();
		this._ifStart = true;
	}
	private void SetTime_bw()
	{
		// For example, 3725 s gives 1 hour, (3725 − 3600) / 60 = 2 minutes, and 125 − 120 = 5
		// seconds, shown as "01:02:05".
		int num = (int)(this._totalHangTime / 3600f);
		int num2 = (int)((this._totalHangTime - (float)(num * 60 * 60)) / 60f);
		int num3 = (int)(this._totalHangTime - (float)(num * 60 * 60) - (float)(num2 * 60));
		string text = string.Format("{0:d2}:{1:d2}:{2:d2}", num, num2, num3);
		this._leftTime.text = text;
	}
	private string GetItemColorName(int Quanlity)
	{
		// Indexed by item quality, each entry is a six-digit hex colour code inserted into a
		// bracketed colour tag.
		string[] array = new string[]
		{
			"000000",
			"a9a9a9",
			"ffffff",
			"00ff00",
			"0070dd",
			"a335ee",
			"ff9b00",
			"ff0000"
		};
		return array[Quanlity];
	}
	private void Update()
	{
		if (!this._hangBegin)
		{
			return;
		}
		this._currentHangTime += Time.deltaTime;
		if (this._currentHangTime >= 1f)
		{
			this._totalHangTime -= 1f;
			this._currentHangTime = 0f;
			if (this._totalHangTime <= 0f)
			{
				// When time runs out, the poll timer is zeroed so a poll is sent in this same
				// frame. Polling continues while _hangBegin stays true.
				this._totalHangTime = 0f;
				this._currentHangReqestCheckTime = 0f;
			}
			this.SetTime_bw();
		}
		// The poll countdown runs every frame, independently of the one-second display tick.
		this._currentHangReqestCheckTime -= Time.deltaTime;
		if (this._currentHangReqestCheckTime <= 0f)
		{
			this._currentHangReqestCheckTime = (float)this._totalHangRequestCheckTime;
			GameSendMsg.CopyHangAction_bw(this._currentBattleId);
		}
	}
	private void SetFightCountChecked(int index)
	{
		this._fightCountList[index].GetComponent<UIRadioButton>().SendMessage("Set", true, SendMessageOptions.DontRequireReceiver);
	}
	private void AutoFightCloseHandle_bw()
	{
		// The server is told to cancel only when a hang is running. The labels reset either way.
		if (this._hangBegin)
		{
			GameSendMsg.CopyHangCancel_bw(this._currentBattleId);
		}
		this.Reset();
	}
	private void AutoFightEnterHandle_bw()
	{
		if (this._hangBegin)
		{
			MessageBox messageBox = new MessageBox();
			// Minutes are rounded up by adding one to the truncated value. For example, 90 s gives
			// 1 + 1 = 2. Confirming sends the speed-up request.
			int num = (int)(this._totalHangTime / 60f);
			num++;
			messageBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), num), base.gameObject, delegate
			{
				GameSendMsg.CopyHangSpeed_bw(this._currentBattleId);
			}, null);
		}
		else
		{
			List<MonsterData_bw> list;
			List<MonsterData_bw> list3;
			List<int> list2 = new List<int>();
			if (!Game.GainMonsterListByCopyID_bw(this._currentBattleId, this._currentBattleId, out list, out list3, list2))
			{
				return;
			}
			List<StructCount> numberList;
			Game.PBCountMonsterInfo_bw(list, out numberList);
			int num2 = -1;
			// Index 0 sends -1, index 1 sends 2, index 2 sends 4, and index 3 uses the typed
			// count. Input that does not parse, or is not positive, aborts without any message. An
			// unset index (-1) also sends -1.
			switch (this._fightCountIndex)
			{
			case 0:
				num2 = -1;
				break;
			case 1:
				num2 = 2;
				break;
			case 2:
				num2 = 4;
				break;
			case 3:
				if (!int.TryParse(this._AutoFightInputCount.text, out num2))
				{
					return;
				}
				if (num2 <= 0)
				{
					return;
				}
				break;
			}
			GameSendMsg.CopyHangStart_bw(this._currentBattleId, num2, this._sellGoodsAuto, numberList);
		}
	}
	public void OnChoosedButton(object data)
	{
		// The data is the boxed int user_data that OnEnable assigned to each radio button.
		this._fightCountIndex = (int)data;
	}
	private void OnActivate(bool ischecked)
	{
		this._sellGoodsAuto = (ischecked ? 1 : 0);
	}
	/// <summary>
	/// The poll interval and remaining time come from the server, and old rows are cleared. The
	/// award and monster lists in this event are not used.
	/// </summary>
	private void HangBeginHandler_bw(int sceneId, int tCount, int aCount, int checkTime, int leftTime, List<StructAfkReward> awardList, List<StructMonsterCount> monsterList)
	{
		this._currentHangReqestCheckTime = (float)checkTime;
		this._totalHangRequestCheckTime = checkTime;
		this._totalHangTime = (float)leftTime;
		this._hangTotalCount = tCount;
		this.EmpthFightCells_bw();
		this._beginLab.text = ExlDataMgr.GetText(6016);
		this._hangBegin = true;
	}
	private void HangCancelHandler_bw(int sceneId, int tcount, int aCount, int checkTime, int leftTime, List<StructAfkReward> awardList, List<StructMonsterCount> monsterList)
	{
		this._hangBegin = false;
		this.Reset();
	}
	private void HangRountHandler_bw(int sceneid, int tcount, int acount, int checkTime, int leftTime, List<StructAfkReward> awardList, List<StructMonsterCount> monsterList)
	{
		// Each round restarts the poll countdown at the server's interval and appends one row per
		// reward.
		this._currentHangReqestCheckTime = (float)checkTime;
		foreach (StructAfkReward current in awardList)
		{
			this.AddFighItem_bw(current);
		}
	}
	private void HangAccelerateHandler_bw(int sceneid, int tcount, int acount, int checkTime, int leftTime, List<StructAfkReward> awardList, List<StructMonsterCount> monsterList)
	{
	}
	/// <summary>
	/// Restores a hang from the server's state, including the battle id, and rebuilds the rows. The
	/// hang resumes only if time is left.
	/// </summary>
	public void HangOfflineActionHandler_bw(int sceneid, int tcount, int acount, int checkTime, int lefttime, List<StructAfkReward> awardList, List<StructMonsterCount> monsterList)
	{
		this._currentBattleId = sceneid;
		this._totalHangRequestCheckTime = checkTime;
		this._currentHangReqestCheckTime = (float)checkTime;
		this._totalHangTime = (float)lefttime;
		this._hangTotalCount = tcount;
		this.EmpthFightCells_bw();
		foreach (StructAfkReward current in awardList)
		{
			this.AddFighItem_bw(current);
		}
		this._beginLab.text = ExlDataMgr.GetText(6016);
		this._hangBegin = ((lefttime != 0) ? true : false);
	}
}
