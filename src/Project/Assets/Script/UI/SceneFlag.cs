/*
 * Draws one copy flag on the chapter map and opens that copy's window on click. BattleUI's
 * AddFlagNew creates it and calls InitSceneFlagData. That call stores the id and name, sets up the
 * guide marker and picks frame, digit, texture and star sprites by flag type. OnClick later passes
 * the stored mSceneID and mSceneName on to the window and to Game.CurSceneAttrInfo.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SceneFlag : MonoBehaviour {
		public UISprite mWaikuangSprite;
		public UISprite mYuanqiuSprite;
		public UISprite mChibangSprite;
		public UISprite[] mNumSprites;
		public GameObject[] m_Stars;
		public UITexture mBossTx;
		public UILabel mSceneNameLabel;
	
		public enum SceneFlagType {
			Closed = 0, //		未开启
			Opened = 1, //		已开启
			Normal = 2, //		普通关
			Boss = 3, //		Boss关
			Elite = 4, //精英战副本
		}
		public GameObject mBattleUIObject;
	
		private SceneFlagType mSceneFlagType;
	
		/// <summary>
		/// Sprite names indexed by a decimal digit 0–9; SetOpenSceneSprites looks up one entry per
		/// digit of the flag index.
		/// </summary>
		private List<string> mNumList;
		/// <summary>
		/// Runs at construction, so the digit table exists before InitSceneFlagData uses it.
		/// </summary>
		public SceneFlag()
		{
			mNumList = new List<string>();
			mNumList.Add("ling");
			mNumList.Add("yi");
			mNumList.Add("er");
			mNumList.Add("san");
			mNumList.Add("si");
			mNumList.Add("wu");
			mNumList.Add("liu");
			mNumList.Add("qi");
			mNumList.Add("ba");
			mNumList.Add("jiu");
	
			mSceneID = -1; 
		}


	public GameObject mGuideSprite;
	public UICurrentCopyMove mCurrentCopy;

	/// <summary>
	/// Draws the flag index as one or two digit sprites. A digit 1 gets the narrower 17-wide scale
	/// instead of 29, and a lone digit 1 is shifted 5 left. Beyond two digits, only the first two
	/// are shown. mYuanqiuSprite then takes one name for indices that wrap into 1–4 or 9–12 and
	/// another for 5–8.
	/// </summary>
	private void SetOpenSceneSprites(int index)
	{
		string strIndex = index + "";
		char[] chars = strIndex.ToCharArray();
		if (chars.Length >= 2)
		{
			mNumSprites[0].gameObject.active = true;
			mNumSprites[1].gameObject.active = true;
			int ci = int.Parse(chars[0].ToString());
			int si = int.Parse(chars[1].ToString());
			mNumSprites[0].spriteName = mNumList[ci];
			mNumSprites[1].spriteName = mNumList[si];
			mNumSprites[0].transform.localPosition = new Vector3(-15f, 0f, 0f);
			mNumSprites[1].transform.localPosition = new Vector3(10f, 0f, 0f);
			if (ci == 1)
			{
				mNumSprites[0].transform.localScale = new Vector3(17f, 42f, 1f);
			}
			else
			{
				mNumSprites[0].transform.localScale = new Vector3(29f, 42f, 1f);
			}
			if (si == 1)
			{
				mNumSprites[1].transform.localScale = new Vector3(17f, 42f, 1f);
			}
			else
			{
				mNumSprites[1].transform.localScale = new Vector3(29f, 42f, 1f);
			}

		}
		else
		{
			mNumSprites[0].gameObject.active = true;
			mNumSprites[1].gameObject.active = false;
			int ci = int.Parse(chars[0].ToString());
			mNumSprites[0].spriteName = mNumList[ci];
			if (ci == 1)
			{
				mNumSprites[0].transform.localScale = new Vector3(17f, 42f, 1f);
				mNumSprites[0].transform.localPosition = new Vector3(-5f, 0f, 0f);
			}
			else
			{
				mNumSprites[0].transform.localScale = new Vector3(29f, 42f, 1f);
				mNumSprites[0].transform.localPosition = new Vector3(0f, 0f, 0f);
			}
		}

		// Subtracts 12 until the index is 12 or less, e.g. 30 → 18 → 6, which falls in 5–8.
		while (true)
		{
			if(index > 12)
				index -= 12;
			else
				break;
		}

		if (index <= 4 || index >= 9)
		{
			mYuanqiuSprite.spriteName = "quanaa";
		}
		else
		{
			mYuanqiuSprite.spriteName = "quana";
		}
	}

	/// <summary>
	/// Turns on the first passStar star objects with one sprite; values outside 1–3 show none,
	/// because InitSceneFlagData has already hidden every star.
	/// </summary>
	private void ShowEliteStars(int passStar)
	{
		if (passStar == 1)
		{
			m_Stars[0].active = true;
			m_Stars[0].GetComponent<UISprite>().spriteName = "xingxing";
		}
		else if (passStar == 2)
		{
			m_Stars[0].active = true;
			m_Stars[0].GetComponent<UISprite>().spriteName = "xingxing";
			m_Stars[1].active = true;
			m_Stars[1].GetComponent<UISprite>().spriteName = "xingxing";
		}
		else if (passStar == 3)
		{
			m_Stars[0].active = true;
			m_Stars[0].GetComponent<UISprite>().spriteName = "xingxing";
			m_Stars[1].active = true;
			m_Stars[1].GetComponent<UISprite>().spriteName = "xingxing";
			m_Stars[2].active = true;
			m_Stars[2].GetComponent<UISprite>().spriteName = "xingxing";
		}
		else
		{

		}
	}

	/// <summary>
	/// Walks slots passSceneType-1 down to 0, so type 2 draws slots 0 and 1; a value of 1, 2 or 3
	/// picks that slot's sprite, and 0 leaves it hidden.
	/// </summary>
	private void ShowStars(int passSceneType, int[] star)
	{
			for (int i = passSceneType - 1; i >= 0; i--)
			{
				int temp = star[i];
				if (temp == 1)
				{
					m_Stars[i].active = true;
					m_Stars[i].GetComponent<UISprite>().spriteName = "tongsexing";
				}
				else if (temp == 2)
				{
					m_Stars[i].active = true;
					m_Stars[i].GetComponent<UISprite>().spriteName = "xingxing2";
					m_Stars[i].GetComponent<UISprite>().color = new Color(25, 255, 255, 1);
				}
				else if (temp == 3)
				{
					m_Stars[i].active = true;
					m_Stars[i].GetComponent<UISprite>().spriteName = "xingxing";
				}
			}
	}


	/// <summary>
	/// Type 1 hides the wing, while types 2 and 3 each set their own frame and wing sprites, and 3
	/// also rescales the wing. Any other value, such as the 0 from the Elite path, hides the wing
	/// and forces the frame active. For bosses the wing is hidden afterwards whatever the type.
	/// </summary>
	private void ShowPassSceneType(int passScenetype, bool isBossScene = false)
	{
		if (passScenetype == 1)
		{
			mChibangSprite.gameObject.active = false;
			mWaikuangSprite.spriteName = "jinsekuang";
		}
		else if (passScenetype == 2)
		{
			mChibangSprite.spriteName = "chibang";
			mWaikuangSprite.spriteName = "erjikuang";
		}
		else if (passScenetype == 3)
		{
			mChibangSprite.spriteName = "chibangjin";
			mChibangSprite.transform.localScale = new Vector3(126f, 68f, 1f);
			mWaikuangSprite.spriteName = "sanjikuang";
		}
		else
		{
			mChibangSprite.gameObject.active = false;
			mWaikuangSprite.gameObject.SetActiveRecursively(true);
			mWaikuangSprite.spriteName = "sanjikuang";
		}
		if (isBossScene)
		{ 
			mChibangSprite.gameObject.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// Every star is hidden first, so each branch only turns on what it uses. Closed disables
	/// mButton's BoxCollider. Boss and Elite hide the digits and mYuanqiuSprite and load the
	/// texture named by bossTx. Opened and Normal draw sceneFlagIndex as digits.
	/// </summary>
	public void InitSceneFlagData(SceneFlagType sceneFlagType, int sceneId, string sceneName, int passSceneType, string bossTx, int[] stars, 
	                              CopyGuideType guideType, int sceneFlagIndex)
	{
		mSceneID = sceneId;
		mSceneName = sceneName;
		mSceneNameLabel.text = sceneName;
		mSceneFlagType = sceneFlagType;
		// ShowGuide compares against mSceneID, so it has to follow the assignment above.
		ShowGuide(sceneFlagIndex);
		foreach(GameObject starobj in m_Stars)
		{
			starobj.active = false;
		}
		if (sceneFlagType == SceneFlagType.Closed)
		{
			foreach (UISprite sprite in mNumSprites)
			{
				sprite.gameObject.active = false;
			}
			mChibangSprite.gameObject.active = false;
			mBossTx.gameObject.active = false;
			mWaikuangSprite.spriteName = "jinsekuang";
			mYuanqiuSprite.spriteName = "suo";
			mYuanqiuSprite.transform.localScale = new Vector3(54f, 71f, 1f);
			mButton.GetComponent<BoxCollider>().enabled = false;
		}
		else if (sceneFlagType == SceneFlagType.Boss)
		{
			foreach (UISprite bosssprite in mNumSprites)
			{
				bosssprite.gameObject.active = false;
			}
			mYuanqiuSprite.gameObject.active = false;
			mBossTx.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(bossTx, mBossTx, true);
			mBossTx.depth = 2;
			ShowPassSceneType(passSceneType, true);
			ShowStars(passSceneType, stars);
		}
		else if (sceneFlagType == SceneFlagType.Opened)
		{
			mChibangSprite.gameObject.active = false;
			mBossTx.gameObject.active = false;
			mWaikuangSprite.spriteName = "jinsekuang";
			SetOpenSceneSprites(sceneFlagIndex);
		}
		else if (sceneFlagType == SceneFlagType.Normal)
		{
			mBossTx.gameObject.active = false;
			ShowPassSceneType(passSceneType);
			SetOpenSceneSprites(sceneFlagIndex);
			ShowStars(passSceneType, stars);
		}
		else if (sceneFlagType == SceneFlagType.Elite)
		{
			foreach (UISprite bosssprite in mNumSprites)
			{
				bosssprite.gameObject.active = false;
			}
			mYuanqiuSprite.gameObject.active = false;
			mBossTx.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(bossTx, mBossTx, true);
			mBossTx.depth = 2;
			ShowPassSceneType(0);
			ShowEliteStars(stars[0]);
		}
	}
	
	
	/// <summary>
	/// The guide copy's flag shows its marker and moves the grid through mCurrentCopy.Init; each
	/// other flag destroys its marker object.
	/// </summary>
	private void ShowGuide(int index)
	{
		if (Game.BattleSysMgr.GuideCopy == mSceneID)
		{
			mGuideSprite.SetActiveRecursively(true); 
			mCurrentCopy.Init(index);
		}
		else
		{
			if(mGuideSprite !=null)
				Destroy(mGuideSprite);
		}
	}

	/// <summary>
	/// Copies in the show-hero list only show a system text. With no empty pack slot a text is
	/// shown, but the window still opens. It opens under mBattleUIObject, records the scene id in
	/// Game.CurSceneAttrInfo, uses elite mode for Elite flags and has its z lowered by 60.
	/// </summary>
	void OnClick()
	{
		List<int> showHeroCopys = Game.BattleSysMgr.GetBattleShowHeroCopyList();
		if(showHeroCopys != null && showHeroCopys.Contains(mSceneID))
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_2106);
			return;
		}
		ClientContainerObj_bw containerObj_ = Game.StockTake.GetPlayerBag_bw(ClientBagIndex_bw.PackBag);
		if (containerObj_.GetEmptySlotNum_bw() == 0)
		{
			Game.ShowSystemText(GCGameText_bw.GC_Text_2104);
		}
		GameObject prefab = Global.Instance.BundleManagerN.LoadBundleResource("PrefabN/UI/BattleMap/BattleMapWindow", string.Empty, true, typeof(UnityEngine.Object), true) as GameObject;
		GameObject winprefab = NGUITools.AddChild(mBattleUIObject, prefab);
		BattleMapFlagWindow WarningWin = winprefab.GetComponent<BattleMapFlagWindow>();
		Game.CurSceneAttrInfo.ID = mSceneID;
		if (mSceneFlagType == SceneFlagType.Elite)
			WarningWin.Init(mSceneID, mSceneName, true);
		else
			WarningWin.Init(mSceneID, mSceneName);

		Vector3 sp = winprefab.transform.localPosition;
		sp.z += -60f;
		winprefab.transform.localPosition = sp;
	}
	
	/// <summary>
	/// -1 until InitSceneFlagData sets it; BattleUI's duplicate check matches on this value.
	/// </summary>
	public int mSceneID;
	public string mSceneName;
		private GameObject m_SceneUI;
	
		public GameObject mButton;
	
		void OnDestroy()
		{
			
		}
	
	
		/// <summary>
		/// Update is called once per frame.
		/// </summary>
		void Update()
		{
			
		}
}
