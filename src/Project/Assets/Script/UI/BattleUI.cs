/*
 * Builds a chapter's map screen. On enable it picks the normal or elite layout from
 * BattleUIMain_bw.NormalBattle, clears the grid, applies the chapter's map texture and asks the
 * battle system for passed and open copy ids. Each id that passes the filters becomes a flag
 * prefab placed into row containers under mUIGrid. mFlagItems holds those rows in creation order,
 * and index numbers the flags within one load. The normal path also counts three-star results in
 * totleStar, which the star label and the box click both read. While enabled, the component also
 * shows each chapter award result in a message box.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BattleUI : MonoBehaviour {
	private Dictionary<int, ExlRow_bw> mBattleScenes = new Dictionary<int, ExlRow_bw>();
	/// <summary>
	/// Rows are keyed 0, 1, 2… in creation order, so key Count-1 is the newest row; AddFlagNew
	/// relies on that to fill the last row before starting another.
	/// </summary>
	private Dictionary<int, BattleMapItemCtrl> mFlagItems = new Dictionary<int, BattleMapItemCtrl>();
	public UITexture m_BattleMap;
	/// <summary>
	/// Chapter id used for every table and battle-system lookup; LoadMap returns early on 0, and
	/// the elite loaders return early on anything not positive.
	/// </summary>
	public int mBattleID;
	public UILabel mStars;
	/// <summary>
	/// Count of three-star results gathered by CreateFlagItem; it is reset only in LoadMap, and
	/// OnClickBox passes it to the reward box lookup.
	/// </summary>
	private int totleStar;
	public UISprite mStarSprite;
	private BattleCrossUI_bw _battleCrossUI;
	public GameObject m_boxEffect;
	public UIImageButton m_btnBox;
	public BattleCrossUI_bw TreasureUI{
		get{return _battleCrossUI;}
		set{_battleCrossUI = value;}
	}
	void Awake(){

	}
	// Use this for initialization
	void Start () {
	}

	void OnEnable()
	{
		// Paired with the removal in OnDisable; each enable adds the handler once, so an
		// unbalanced pair would run GetCopyAwardDelegate more than once per event.
		Singleton<Game>.Instance.GetCopyAwardEvt += GetCopyAwardDelegate;
		if (BattleUIMain_bw.NormalBattle)
		{
			LoadMap();
		}
		else
		{
			LoadEliteMap();
		}
	}
	void OnDisable()
	{
		Singleton<Game>.Instance.GetCopyAwardEvt -= GetCopyAwardDelegate;
	}

	private void ShowBattleStars(int all, int now)
	{
		// Shown as now/all, e.g. 7 of 30 gives "7/30".
		mStars.text = now + "/" + all;
	}
	/// <summary>
	/// True only when the award list holds a value of at least 1 for mBattleID; a missing key
	/// counts as false, e.g. 2 shows the box effect and 0 hides it.
	/// </summary>
	private bool BeEffectShow()
	{
		if(Game.BattleSysMgr.BattleCopyAwardList.ContainsKey(mBattleID))
		{
			return Game.BattleSysMgr.BattleCopyAwardList[mBattleID] >= 1 ? true : false;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Linear search over every row and every flag in it for a flag that already has sceneId; id 0
	/// returns null at once, so it never counts as a match.
	/// </summary>
	private SceneFlag IsContainsFlag(int sceneId)
	{
		if (sceneId == 0) return null;
		foreach (KeyValuePair<int, BattleMapItemCtrl> bmf in mFlagItems)
		{
			BattleMapItemCtrl ctrl = bmf.Value;
			foreach (KeyValuePair<int, SceneFlag> kvSceneFlag in ctrl.mSceneFlags)
			{
				SceneFlag flag = kvSceneFlag.Value;
				if (flag.mSceneID == sceneId)
				{
					return flag;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Only clears the grid and swaps in the chapter texture; it adds no flags and leaves the
	/// label, box and star widgets as they are.
	/// </summary>
	public void LoadEmptyEliteMap()
	{
		if (mBattleID <= 0) return;
		ClearFlags();
		// The texture name comes from the chapter table; an empty name keeps the material the
		// texture already had.
		string mapTex = ExlDataMgr.Chapters.GetField(mBattleID, ExlField_Chapters.MapTex).ToString();
		if (!string.IsNullOrEmpty(mapTex))
			m_BattleMap.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(mapTex, m_BattleMap, true);
	}

	/// <summary>
	/// Elite layout: hides the star label, box effect, box button and star icon, then adds flags
	/// from three lists in order: passed copies sorted ascending, then open copies, then the
	/// show-hero list. AddFlagNew drops ids already shown, so a copy keeps the slot of its first
	/// appearance.
	/// </summary>
	public void LoadEliteMap()
	{
		if (mBattleID <= 0) return;
		ClearFlags();
		string mapTex = ExlDataMgr.Chapters.GetField(mBattleID, ExlField_Chapters.MapTex).ToString();
		if (!string.IsNullOrEmpty(mapTex))
			m_BattleMap.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(mapTex, m_BattleMap, true);
		mStars.gameObject.SetActiveRecursively(false);
		m_boxEffect.SetActiveRecursively(false);
		m_btnBox.gameObject.SetActiveRecursively(false);
		mStarSprite.gameObject.SetActiveRecursively(false);
		List<int> passcopy = Game.BattleSysMgr.GetBattlePassCopyList_bw(mBattleID);
		// CreateEliteFlagItem bumps index before AddFlagNew's duplicate check, so a repeated id
		// still uses up a number.
		index = 0;
		if(passcopy != null && passcopy.Count > 0)
		{
			// Sorted ascending so passed flags appear in copy id order.
			passcopy.Sort();
		   foreach(int syscene in passcopy)
		   {
				CreateEliteFlagItem(syscene);
		   }
		}

		List<int> copylist = Game.BattleSysMgr.GetBattleOpenCopyList_bw(mBattleID);
		if(copylist != null)
		{
			foreach(int syscene in copylist)
			{
				CreateEliteFlagItem(syscene);
			}
		}

		List<int> showherolist = Game.BattleSysMgr.GetBattleShowHeroCopyList();
		if(showherolist != null)
		{
			foreach(int syscene in showherolist)
			{
				CreateEliteFlagItem(syscene);
			}
		}

	}
	
	/// <summary>
	/// Ids of 1000 or less are skipped. An elite copy gets a flag only when its ConnCopy is passed
	/// in all battles; slot 0 of stars carries the copy's own star count, which SceneFlag shows
	/// through ShowEliteStars.
	/// </summary>
	private void CreateEliteFlagItem(int sceneId)
	{
		if (sceneId <= 1000) return;
		GameCopy_bw scene = Game.BattleSysMgr.GetCopy_bw(sceneId);
		int connCopy = scene.ConnCopy;
		if (Game.BattleSysMgr.IfCopyPassedInAllBattle_bw(connCopy))
		{
			// Only the battle system's guide copy carries its guide type; every other flag gets
			// None.
			CopyGuideType guideType = (sceneId == Game.BattleSysMgr.GuideCopy) ? Game.BattleSysMgr.GuideType : CopyGuideType.None;
			SceneFlag.SceneFlagType sceneFlagType = SceneFlag.SceneFlagType.Elite;
			int[] stars = { scene.CopyStar, 0, 0 };
			index++;
			AddFlagNew(sceneId, scene, index, sceneFlagType, guideType, 0, stars);
		}
	}
	private int index;
	/// <summary>
	/// Normal-layout flag builder. It keeps only Easy copies with ConnCopy -1 and ids above 1000.
	/// It then checks the copy from FindNormalCopy_bw and the one FindDiffCopy_bw returns for it to
	/// see how far the player got. stars holds the three tiers' counts in slots 0, 1 and 2, and
	/// passSceneType (1, 2 or 3) tells SceneFlag how many slots to draw.
	/// </summary>
	private void CreateFlagItem(int sceneId)
	{
		if (sceneId <= 1000) return;
		// The pass list is fetched again on each call, once per flag built.
		List<int> passcopylist = Game.BattleSysMgr.GetBattlePassCopyList_bw(mBattleID);
		GameCopy_bw scene = Game.BattleSysMgr.GetCopy_bw(sceneId);
		if (scene == null) return;
		if (scene.ConnCopy != -1) return;
		if (scene.Difficulty != GameCopy_bw.CopyDifficulty.Easy) return;
		int[] stars = { scene.CopyStar, 0, 0 };
		// Each tier with exactly 3 stars adds one to totleStar; e.g. tier stars 3, 2, 3 add 2 in
		// all.
		if (scene.CopyStar==3)
		{
			totleStar++;
		}
		int normalScene = Game.BattleSysMgr.FindNormalCopy_bw(sceneId);
		int hardScene = Game.BattleSysMgr.FindDiffCopy_bw(normalScene);
		int passSceneType = -1;
		GameCopy_bw passScene = null;
		// A passed hard copy reads both the hard and the normal stars and gives type 3, without
		// checking the normal copy is in the pass list; otherwise a passed normal copy gives 2,
		// and anything else gives 1 with only slot 0 filled. -1 means no copy was found.
		if (hardScene != -1 && passcopylist != null && passcopylist.Contains(hardScene))
		{
			passScene = Game.BattleSysMgr.GetCopy_bw(hardScene);
			stars[2] = passScene.CopyStar;
			if (passScene.CopyStar == 3)
			{
				totleStar++;
			}
			passScene = Game.BattleSysMgr.GetCopy_bw(normalScene);
			stars[1] = passScene.CopyStar;

			if (passScene.CopyStar == 3)
			{
				totleStar++;
			}
			passSceneType = 3;
		
	    }
		else if (normalScene != -1 && passcopylist != null && passcopylist.Contains(normalScene))
		{
			passScene = Game.BattleSysMgr.GetCopy_bw(normalScene);
			stars[1] = passScene.CopyStar;
			if (passScene.CopyStar == 3)
			{
				totleStar++;
			}
			passSceneType = 2;
		}
		else
		{
			passSceneType = 1;
		}
		
		CopyGuideType guideType = (sceneId == Game.BattleSysMgr.GuideCopy) ? Game.BattleSysMgr.GuideType : CopyGuideType.None;
		SceneFlag.SceneFlagType sceneFlagType;
		// A BossPic other than "-1" makes a Boss flag, which SceneFlag draws with that texture
		// instead of digits.
		if (scene.BossPic != "-1")
		{
			sceneFlagType = SceneFlag.SceneFlagType.Boss;
		}
		else
		{
			sceneFlagType = SceneFlag.SceneFlagType.Normal;
		}
		index++;
		AddFlagNew(sceneId, scene, index, sceneFlagType, guideType, passSceneType, stars);
	}
	
	/// <summary>
	/// Normal layout: resets index and totleStar and builds flags for passed copies in ascending id
	/// order. It then shows the star tally and adds the first opened copy for each accepted or
	/// finishable quest that targets this chapter. The grid is repositioned last so the new rows
	/// are laid out.
	/// </summary>
	public void LoadMap()
	{
		if (mBattleID == 0) return;
		ClearFlags();
		string mapTex = ExlDataMgr.Chapters.GetField(mBattleID, ExlField_Chapters.MapTex).ToString();
		if (!string.IsNullOrEmpty(mapTex))
			m_BattleMap.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(mapTex, m_BattleMap, true);
		List<int> passcopylist = Game.BattleSysMgr.GetBattlePassCopyList_bw(mBattleID);
		m_boxEffect.SetActiveRecursively(BeEffectShow());
		index = 0;
		totleStar = 0;
		if (passcopylist != null)
		{
			passcopylist.Sort();
			foreach (int pass in passcopylist)
			{
				CreateFlagItem(pass);
			}
		}
		
		// The label is set before the quest flags are added, so any three-star results those flags
		// add to totleStar are not shown until the next load.
		ShowBattleStars(ExlField_Chapters.GetGoldStar(mBattleID), totleStar);
		
		List<int> copylist = Game.BattleSysMgr.GetBattleOpenCopyList_bw(mBattleID);
		// The open copy list only gates the quest loops; its entries are not used here.
		if (copylist != null)
		{
			foreach (int questid in Game.QuestMgr.HasAcceptQuestList)
			{
				QuestPojo_bw quest = Game.QuestMgr.GetQuest(questid);
				// A quest counts when Direct is a copy id above 1000 and that copy's TownsType
				// column equals mBattleID; e.g. Direct 1203 in this chapter adds the first opened
				// copy found from 1203.
				if (quest.Direct > 1000 && mBattleID == (int)ExlDataMgr.GameCopy.GetField(quest.Direct, ExlField_GameCopy.TownsType))
				{
					int firstOpenedCopy = Game.BattleSysMgr.GetFirstOpenedCopy_bw(quest.Direct);
					CreateFlagItem(firstOpenedCopy);
				}
			}
			foreach (int questid in Game.QuestMgr.CanFinishQuestList)
			{
				QuestPojo_bw quest = Game.QuestMgr.GetQuest(questid);
				if (quest.Direct > 1000 && mBattleID == (int)ExlDataMgr.GameCopy.GetField(quest.Direct, ExlField_GameCopy.TownsType))
				{
					int firstOpenedCopy = Game.BattleSysMgr.GetFirstOpenedCopy_bw(quest.Direct);
					CreateFlagItem(firstOpenedCopy);
				}
			}
		}
		// mUIGrid must carry a UIGrid component; Reposition lays out the rows added above.
		mUIGrid.GetComponent<UIGrid>().Reposition();
	}
	
	
	private void AddBattleMapItem(int index)
	{
		GameObject winprefab = Instantiate(Resources.Load("PrefabN/UI/BattleMap/BattleMapItemCopy")) as GameObject;
		winprefab.name = "BattleMapItem" + index;
		winprefab.transform.parent = mUIGrid.transform;
		winprefab.transform.localScale = new Vector3(1, 1, 1);
		winprefab.transform.localPosition = new Vector3(0, 0, -1);
		
		BattleMapItemCtrl battlemap1 = winprefab.GetComponent<BattleMapItemCtrl>();
		UIDragObject dragObj = battlemap1.GetComponent<UIDragObject>();
		dragObj.target = mUIGrid.transform;
		battlemap1.mUIGrid = mUIGrid;
	}
	
	/// <summary>
	/// Children are removed immediately rather than at frame end, so the later Reposition sees only
	/// rows built after the clear; the dictionary is emptied to match.
	/// </summary>
	private void ClearFlags()
	{
		NGUITools.RemoveChildImmediate(mUIGrid.transform);
		mFlagItems.Clear();
	}
	
	public GameObject mUIGrid;
	private float panelTop = 142f;
	/// <summary>
	/// X of a row's first flag; each later flag steps 197 right, e.g. the third sits at -295.5 + 2
	/// × 197 = 98.5.
	/// </summary>
	private float panelLeft = -295.5f;
	const int mGridHeight = 160;
	
	/// <summary>
	/// Places one flag, returning without change if sceneId is already shown. It fills the last
	/// row, adding a row prefab when there is none or the last row reports Full. The BattleCopy
	/// prefab goes under that row, is registered in its mSceneFlags and is placed by its order in
	/// the row. A null scene yields a flag with id 0, no name and zero stars.
	/// </summary>
	private void AddFlagNew(int sceneId, GameCopy_bw scene, int sceneFlagIndex,
	                        SceneFlag.SceneFlagType sceneFlagType, CopyGuideType guideType, int passSceneType, int[] stars)
	{
		SceneFlag flag = IsContainsFlag(sceneId);
		if (flag != null)
		{
			return;
		}
		float x = 0;
		float y = 0;
		BattleMapItemCtrl battlemap = null;
		if (mFlagItems.Count == 0)
		{
			GameObject winprefab = Resources.Load("PrefabN/UI/BattleMap/BattleMapItem") as GameObject;
			GameObject item = NGUITools.AddChild(mUIGrid, winprefab);
			item.name = "BattleMapItem" + mFlagItems.Count;
			battlemap = item.GetComponent<BattleMapItemCtrl>();
			mFlagItems.Add(mFlagItems.Count, battlemap);
		}
		else
		{
			battlemap = mFlagItems[mFlagItems.Count - 1];
		}
		
		// Full is decided by BattleMapItemCtrl; a row created just above is checked as well.
		if (battlemap.Full)
		{
			GameObject winprefab = Resources.Load("PrefabN/UI/BattleMap/BattleMapItem") as GameObject;
			GameObject item = NGUITools.AddChild(mUIGrid, winprefab);
			item.name = "BattleMapItem" + mFlagItems.Count;
			battlemap = item.GetComponent<BattleMapItemCtrl>();
			mFlagItems.Add(mFlagItems.Count, battlemap);
		}
		// Reassigned on each add so that dragging a newly made row moves the whole grid.
		UIDragObject dragObj = battlemap.GetComponent<UIDragObject>();
		dragObj.target = mUIGrid.transform;
		battlemap.mUIGrid = mUIGrid;
		GameObject sceneFlagUIPrefab_ = Resources.Load("PrefabN/UI/BattleMap/BattleCopy") as GameObject;
		GameObject sceneFlagUI = NGUITools.AddChild(battlemap.gameObject, sceneFlagUIPrefab_);
		sceneFlagUI.name = "BattleCopy" + sceneId;
		SceneFlag sceneFlag = sceneFlagUI.GetComponent<SceneFlag>();
		// SceneFlag opens its window under this object on click.
		sceneFlag.mBattleUIObject = this.gameObject;
		battlemap.mSceneFlags.Add(battlemap.mSceneFlags.Count, sceneFlag);
		if (battlemap.mSceneFlags.Count <= 1)
		{
			x = panelLeft;
		}
		else
		{
			x = panelLeft + (battlemap.mSceneFlags.Count - 1) * 197;
		}
		sceneFlagUI.transform.localPosition = new Vector3(x, y, 0);
		if (scene != null)
		{
			sceneFlag.InitSceneFlagData(sceneFlagType, sceneId, scene.Name, passSceneType, scene.BossPic, stars, guideType, sceneFlagIndex);
		}
		else
		{
			sceneFlag.InitSceneFlagData(sceneFlagType, 0, string.Empty, passSceneType, string.Empty, new int[]{0, 0, 0}, guideType, sceneFlagIndex);
		}
	}
	
	/// <summary>
	/// While the box effect shows, a click asks the server for the chapter award. Otherwise a
	/// message box shows the number GetNextAwardNum returns for totleStar, or a separate text when
	/// it returns -1.
	/// </summary>
	public void OnClickBox()
	{
		if (m_boxEffect.active)
		{
			GameSendMsg.SendGetBattleAward(mBattleID);
		}
		else
		{
			
			int uiState = ExlField_RewardBox.GetNextAwardNum(mBattleID, totleStar);
			string title = ExlDataMgr.GetText(9121);
			string disp = string.Format(ExlDataMgr.GetText(9124), uiState);
			if (uiState == -1)
			{
				disp = ExlDataMgr.GetText(9123);
			}
			// The message box is hosted on the grid's parent, so mUIGrid needs a parent.
			GameObject messageBoxHostObj_ = mUIGrid.transform.parent.gameObject;
			AutoMessageBox autoMessageBox_ = new AutoMessageBox();
			autoMessageBox_.Show(disp, title, messageBoxHostObj_, messageBoxHostObj_);
		}
	}

	/// <summary>
	/// Refreshes the box effect from the updated award list, then lists each chapter reward on its
	/// own line after a header text.
	/// </summary>
	public void GetCopyAwardDelegate(List<socket_struct.StructChapterReward> battleAward)
	{
		m_boxEffect.SetActiveRecursively(BeEffectShow());
		string disp = ExlDataMgr.GetText(9122) + " ";
		string title = ExlDataMgr.GetText(9121);
		foreach (var aw in battleAward)
		{
			disp = disp + BuildStrByPBAward(aw.rewards) + "\n";
		}
		
		GameObject messageBoxHostObj_ = mUIGrid.transform.parent.gameObject;
		AutoMessageBox autoMessageBox_ = new AutoMessageBox();
		autoMessageBox_.Show(disp, title, messageBoxHostObj_, messageBoxHostObj_);
	}

	/// <summary>
	/// Each reward text is followed by a comma and the final comma is cut, so an empty list gives
	/// "" and two rewards give "A,B".
	/// </summary>
	public static string BuildStrByPBAward(List<socket_struct.StructReward> pbawards)
	{
		string awardstr = string.Empty;
		foreach(var aw in pbawards)
		{
			awardstr += BuildStrByAAward(aw);
			awardstr += ",";
		}
		if (awardstr.Length == 0)
			return awardstr;
		return awardstr.Substring(0, awardstr.Length - 1);
	}
	/// <summary>
	/// Formats one reward by type inside NGUI color tags. Type 3 uses the colored item name looked
	/// up from arg1, with arg2 as the count. Each other listed type pairs a text label with arg1 as
	/// the count. Any unlisted type gives "", which BuildStrByPBAward still follows with a comma.
	/// </summary>
	public static string BuildStrByAAward(socket_struct.StructReward aw)
	{
		string awardstr = string.Empty;
		if (aw.type == 1)
		{
			awardstr = awardstr + "[aaaa00]" + ExlDataMgr.GetText(3003) + "[-]" + string.Format("x{0:d}", aw.arg1);
		}
		else if (aw.type == 2)
		{
			awardstr = awardstr + "[aaaa00]" + ExlDataMgr.GetText(3004) + "[-]" + string.Format("x{0:d}", aw.arg1);
		}
		else if (aw.type == 4)
		{
			awardstr = awardstr + "[aaaa00]" + ExlDataMgr.GetText(3005) + "[-]" + string.Format("x{0:d}", aw.arg1);
		}
		else if (aw.type == 3)
		{
			ClientItem item = new ClientItem();
			item.InitData_bw((int)aw.arg1);
			awardstr = awardstr + item.GetItemNameDoColored_bw() + "x" + aw.arg2.ToString();
		}
		else if (aw.type == 5)
		{
			awardstr = awardstr + "[aaaa00]" + ExlDataMgr.GetText(4031) + "[-]" + string.Format("x{0:d}", aw.arg1);
		}
		else if (aw.type == 6)
		{
			awardstr = awardstr + "[aaaa00]" + ExlDataMgr.GetText(7006) + "[-]" + string.Format("x{0:d}", aw.arg1);
		}
		else if (aw.type == 7)
		{
			awardstr = awardstr + "[aaaa00]" + ExlDataMgr.GetText(6005) + "[-]" + string.Format("x{0:d}", aw.arg1);
		}
		else if (aw.type == 8)
		{
			awardstr = awardstr + "[aaaa00]" + ExlDataMgr.GetText(43) + "[-]" + string.Format("x{0:d}", aw.arg1);
		}
		return awardstr;
	}
}
