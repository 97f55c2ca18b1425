/*
 * A popup for one battle scene. Init must run after creation: it stores the scene, fills the
 * labels and picks the elite or normal layout. Elite scenes show a daily challenge counter, and
 * their auto-fight button buys extra attempts. Normal scenes offer easy, normal and difficult
 * tiers: the later IDs come from the easy ID through BattleSysMgr, and a tier unlocks only once
 * the tier before it is passed. Choosing a tier sets mSceneID, which then drives the reward icons,
 * the highlight, auto-fight and scene entry.
 */
using UnityEngine;

public class BattleMapFlagWindow : MonoBehaviour 
{
    public UILabel mBattleName;
    //UI 
    public GameObject mEasyBtn;
    public GameObject mNormalBtn;
    public GameObject mDiffcultBtn;
	/// <summary>
	/// Refilled by SetItemUI from GetComponentsInChildren and indexed in parallel with mUITextures.
	/// </summary>
	BattleItemCell[] battle_itemcell;
	public UISprite[] mUISprites;
	public UITexture[] mUITextures;
	public UILabel m_Count;

    /// <summary>
    /// The currently selected scene; it stays -1 until Init runs.
    /// </summary>
    private int mSceneID = -1;
	private string mSceneName;
	private bool mElite;
	/// <summary>
	/// Tier IDs; -1 means the lookup found no such tier.
	/// </summary>
	int mNormalSceneID = -1;
	int mDiffcultSceneID = -1;
	int mEasySceneID = -1;

	public GameObject AutoFight;
	public GameObject AutoFightBtn;
	public UILabel mAutoFight;

    void Awake()
    {
        Singleton<Game>.Instance.HeroCopyDayCountEvt += new Game.HeroCopyDayCountDelegate(TheCountOfHero);
        Singleton<Game>.Instance.CopyDailyCountzxs += new Game.S2CCopyDyCount(BuySuccess);
    }
    void OnDestroy()
    {
        Singleton<Game>.Instance.HeroCopyDayCountEvt -= new Game.HeroCopyDayCountDelegate(TheCountOfHero);
        Singleton<Game>.Instance.CopyDailyCountzxs -= new Game.S2CCopyDyCount(BuySuccess);
    }

    /// <summary>
    /// In the elite branch the counter keys off Game.CurSceneAttrInfo.ID, which EnterScene sets,
    /// rather than sceneId.
    /// </summary>
    public void Init(int sceneId, string sceneName, bool Elite = false)
    {
        mSceneID = sceneId;
		mSceneName = sceneName;
		mElite = Elite;
		mBattleName.text = mSceneName;
		mEasySceneID = sceneId;
		// In the normal branch this runs again inside GogoBattleEasy, after the tier is selected.
		RefeshAutoFightBtn();
		if(Elite)
		{
			mEasyBtn.SetActiveRecursively(false);
			mDiffcultBtn.SetActiveRecursively(false);
			mNormalBtn.SetActiveRecursively(true);
            TheCountOfHero();
            mAutoFight.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2023);
			mNormalBtn.GetComponent<BoxCollider>().enabled = false;
			SetItemUI();
		}
		else
		{
			// The normal ID is derived from the easy ID, and the difficult ID from the normal one,
			// so a -1 from the first lookup is fed into the second.
			mNormalSceneID = Game.BattleSysMgr.FindNormalCopy_bw(mEasySceneID);
			mDiffcultSceneID = Game.BattleSysMgr.FindDiffCopy_bw(mNormalSceneID);
			
			// The normal tier stays clickable only if it exists and the easy scene has been
			// passed; the difficult tier follows the same rule against the normal scene.
			if(mNormalSceneID == -1 || !Game.BattleSysMgr.IfCopyPassed_bw(mEasySceneID))
			{
				SetBtnActive(mNormalBtn,false);
			}
			
			if(mDiffcultSceneID == -1 || !Game.BattleSysMgr.IfCopyPassed_bw(mNormalSceneID))
			{
				SetBtnActive(mDiffcultBtn,false);
			}
            m_Count.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2006);
            mAutoFight.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6100);
            // Selects the easy tier by default, which fills the rewards and highlight for
            // mEasySceneID.
            GogoBattleEasy();
		}
    }
	
	/// <summary>
	/// For elite scenes this can only disable the button, so otherwise the prefab's state stands.
	/// For normal scenes it is enabled exactly when the selected scene is passed.
	/// </summary>
	void RefeshAutoFightBtn()
	{
		if(mElite)
		{
			if(!Game.VipMgr.CanBuyScene())
			{
			    AutoFightBtn.GetComponentInChildren<UISlicedSprite>().spriteName = "huise";
			    AutoFightBtn.GetComponent<BoxCollider>().enabled = false;
			}
		}
		else
		{
			if(Game.BattleSysMgr.IfCopyPassed_bw(mSceneID))
			{
			    AutoFightBtn.GetComponentInChildren<UISlicedSprite>().spriteName = "anniua";
			    AutoFightBtn.GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
			    AutoFightBtn.GetComponentInChildren<UISlicedSprite>().spriteName = "huise";
			    AutoFightBtn.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Searches direct children only and returns the first name match. It returns null for an empty
	/// name, a null object or no match, and callers dereference the result directly, so each button
	/// needs a "Sprite" child.
	/// </summary>
	GameObject GetChildGameObject(GameObject gobj, string name)
	{
		if (!string.IsNullOrEmpty(name))
		{
			if (gobj != null)
			{
				int count = gobj.transform.GetChildCount();
				for (int i = 0; i < count; i++)
				{
					Transform child = gobj.transform.GetChild(i);
					if (child.gameObject.name == name)
					{
						return child.gameObject;
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Index 1, 2 or 3 selects easy, normal or difficult. The chosen button gets "kunnan_6" and the
	/// others their idle sprites (easy kunnan_8, normal kunnan_9, difficult kunnan_7). Buttons with
	/// disabled colliders are skipped, so locked tiers keep their locked look, and any other index
	/// changes nothing.
	/// </summary>
	void SetBtnChoose(int btnIndex)
	{
		 if(btnIndex == 1)
		{
			if(mEasyBtn.GetComponent<BoxCollider>().enabled)
			{
				this.GetChildGameObject(mEasyBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_6";
			}
			if(mNormalBtn.GetComponent<BoxCollider>().enabled)
			{
				 this.GetChildGameObject(mNormalBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_9";          
			}
			if(mDiffcultBtn.GetComponent<BoxCollider>().enabled)
			{
				 this.GetChildGameObject(mDiffcultBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_7";          
			}
		}
		else if(btnIndex == 2)
		{
			if(mEasyBtn.GetComponent<BoxCollider>().enabled)
			{
				this.GetChildGameObject(mEasyBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_8";
			}
			if(mNormalBtn.GetComponent<BoxCollider>().enabled)
			{
				 this.GetChildGameObject(mNormalBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_6";          
			}
			if(mDiffcultBtn.GetComponent<BoxCollider>().enabled)
			{
				 this.GetChildGameObject(mDiffcultBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_7";          
			}
		}
		else if(btnIndex == 3)
		{
			if(mEasyBtn.GetComponent<BoxCollider>().enabled)
			{
				this.GetChildGameObject(mEasyBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_8";
			}
			if(mNormalBtn.GetComponent<BoxCollider>().enabled)
			{
				 this.GetChildGameObject(mNormalBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_9";          
			}
			if(mDiffcultBtn.GetComponent<BoxCollider>().enabled)
			{
				 this.GetChildGameObject(mDiffcultBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_6";          
			}
		}
	}
	/// <summary>
	/// Reads the selected copy's award list up to MaxItemNum and stops at the first -1. Each item
	/// found sets texture slot i and cell i. Slots past the stop are not touched, so they keep what
	/// they showed before.
	/// </summary>
	void SetItemUI()
	{
		GameCopy_bw data = Game.BattleSysMgr.GetCopy_bw(mSceneID);
		if (data != null)
		{
			
			for (int i = 0; i < ExlField_GameCopy.MaxItemNum; i++)
			{
				
				int itemId = data.CopyAwardItemList[i];
				if (itemId == -1)
				{
					break;
				}
				
				ExlRow_bw row = ExlDataMgr.Item.GetRowByIndex(itemId);
				if (row != null)
				{
					string icon = row.GetRowField(ExlField_Item.ItemIcon).ToString();
					UITexture texture = mUITextures[i];
					texture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(icon, texture, false);
					texture.depth = 11;
					battle_itemcell = this.GetComponentsInChildren<BattleItemCell>();
					if(battle_itemcell != null)
					{                        
						battle_itemcell[i].SetItemProtoInfo_bw(itemId);
					}
				}
			}
		}
	}
	

	/// <summary>
	/// With false, it disables the collider, swaps the "Background" sprite to kunnan_10 and hides
	/// "Sprite" (Init passes only false). With true, it resets the enabled buttons to their idle
	/// sprites, then enables and highlights btn.
	/// </summary>
	void SetBtnActive(GameObject btn, bool active)
	{
		if (active)
		{
			if(mEasyBtn.GetComponent<BoxCollider>().enabled)
			{
				this.GetChildGameObject(mEasyBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_8";
			}
			if(mNormalBtn.GetComponent<BoxCollider>().enabled)
			{
				 this.GetChildGameObject(mNormalBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_9";          
			}
			if(mDiffcultBtn.GetComponent<BoxCollider>().enabled)
			{
				 this.GetChildGameObject(mDiffcultBtn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_7";          
			}
			btn.GetComponent<BoxCollider>().enabled = true;
			this.GetChildGameObject(btn, "Sprite").GetComponent<UISprite>().spriteName = "kunnan_6";
		}
		else
		{ 
			btn.GetComponent<BoxCollider>().enabled = false;
			this.GetChildGameObject(btn, "Background").GetComponent<UISprite>().spriteName = "kunnan_10";
			this.GetChildGameObject(btn, "Sprite").SetActive(false);
		}
	}

	/// <summary>
	/// Normal scenes spawn the auto-fight prefab under this window's parent, hand it the selected
	/// scene and then destroy this window, so the prefab replaces it.
	/// </summary>
	void AutoFightClick()
	{
		if(mElite)
			BuyScene();
		else
		{
			GameObject autoFight=NGUITools.AddChild(transform.parent.gameObject,AutoFight);
			Vector3 v3 = autoFight.transform.localPosition;
			v3.z += -50;
			autoFight.transform.localPosition = v3;
			AutoFightMgr_bw autoFightScript=autoFight.GetComponent<AutoFightMgr_bw>();
			autoFightScript._currentBattleId=mSceneID;
			autoFightScript.SetMonsterItemList_bw();
			Destroy(gameObject);
		}
	}

    void EnterScene()
    {
		// Entry is refused with a prompt naming the level required when the role's level is below
		// the scene's LvLock.
		int lv=(int)ExlDataMgr.GameCopy.GetField(mSceneID,ExlField_GameCopy.LvLock);
        if (Game.ClientRoleInfo.role_level < lv)
        {
            Game.MonitorPromptCenter_bw(0, string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2018), lv), 1);
        }
        else
        {
			
            Game.CurSceneAttrInfo.ID =mSceneID;
			// Strength_1 values 1 to 4 become BattleLevel; any other value leaves the previous
			// BattleLevel in place.
			int botton1 = (int)ExlDataMgr.GameCopy.GetField(Game.CurSceneAttrInfo.ID, ExlField_GameCopy.Strength_1);
			if(botton1 == 4)
			{
				Game.CurSceneAttrInfo.BattleLevel = 4;
			}
			else
				if(botton1 == 3)
			{
				Game.CurSceneAttrInfo.BattleLevel = 3;
			}
			else
				if(botton1 == 2)
			{
				Game.CurSceneAttrInfo.BattleLevel = 2;
			}
			else
				if(botton1 == 1)
			{
				Game.CurSceneAttrInfo.BattleLevel = 1;
			}
            GameSendMsg.GameCopyEnter_bw(mSceneID);
            LittleLoading.Open(10);
        }
    }

    void GogoBattleEasy()
    {
		// mSceneID must be set first because SetItemUI and RefeshAutoFightBtn read it; the other
		// two tier handlers follow the same order.
		mSceneID = mEasySceneID;
		SetItemUI();
		SetBtnChoose(1);
		RefeshAutoFightBtn();
	}
	
	void GogoBattleNormal()
	{
		mSceneID = mNormalSceneID;
		SetItemUI();
		SetBtnChoose(2);
		RefeshAutoFightBtn();
    }

	void GogoBattleDiffcult()
    {
		mSceneID = mDiffcultSceneID;
		SetItemUI();
		SetBtnChoose(3);
		RefeshAutoFightBtn();
    }   


    /// <summary>
    /// Takes the count used today for Game.CurSceneAttrInfo.ID (0 if it is not listed) and shows
    /// "count/max". The label is grey while remaining is at least max, i.e. no attempts used, and
    /// green otherwise: 0/3 gives grey and 1/3 gives green.
    /// </summary>
    void TheCountOfHero()
    {
        int count = 0;
        //目前挑战次数
        foreach (socket_struct.StructCount countInfo in Singleton<Game>.Instance._HeroCopyCountInfoList)
        {
            if (countInfo.id == Game.CurSceneAttrInfo.ID)
            {
                count = countInfo.count;
                break;
            }
        }     
        m_Count.gameObject.SetActiveRecursively(true);
        //最大挑战次数
        int wantToChallengeCountDaily = GetHeroMaxCountDaily(Game.CurSceneAttrInfo.ID);

        int remainCountDaily = wantToChallengeCountDaily - count;
        m_Count.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_2007) + "\n(" + count.ToString() + "/" + wantToChallengeCountDaily.ToString() + ")";
        if (remainCountDaily >= wantToChallengeCountDaily)
        {
            m_Count.color = Color.gray;
        }
        else
        {
            m_Count.color = Color.green;
        }
    }

    /// <summary>
    /// Returns 0 when the row or the OpenNum field is missing; int.Parse throws if the field text
    /// is not an integer.
    /// </summary>
    int GetHeroMaxCountDaily(int sceneid)
    {
        int OpenNum = 0;
        ExlRow_bw row = ExlDataMgr.GameCopy.GetRowByIndex(sceneid);
        if (row != null)
        {
            if (row.GetRowField(ExlField_GameCopy.OpenNum) != null)
            {
                OpenNum = int.Parse(row.GetRowField(ExlField_GameCopy.OpenNum).ToString());
            }
        }
        return OpenNum;
    }

    /*购买副本*/
    void BuyScene()
    {
        // On confirm, it sends the request for the selected scene, redraws the counter at once and
        // greys the button when VipMgr no longer allows buying.
        MessageBox CreateMsg = new MessageBox();
        CreateMsg.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2024), 10), gameObject,
            () =>
            {
                GameSendMsg.SendSceneAddDayCount(this.mSceneID);
                TheCountOfHero();
                if(!Game.VipMgr.CanBuyScene())
                {
                    AutoFightBtn.GetComponentInChildren<UISlicedSprite>().spriteName = "huise";
                    AutoFightBtn.GetComponent<BoxCollider>().enabled = false;
                }
            },
            null
            );
    }

    /// <summary>
    /// Runs on the copy daily-count event and records one scene purchase with VipMgr.
    /// </summary>
    void BuySuccess()
    {
        Game.VipMgr.AddBuySceneNum();
    }
}
