/*
 * Shows the player's stamina on the battle selection screen and keeps it current through the
 * game's stamina event, which is subscribed in Awake and removed in OnDestroy. It also switches
 * between normal and elite battles through the static flag on BattleUIMain_bw and runs a
 * buy-stamina button. The button is live only while the VIP allowance exceeds today's purchase
 * count. Buying asks for confirmation with a tiered diamond price, sends the purchase request,
 * then rechecks the button.
 */
using UnityEngine;

public class BattleCrossUI_bw : MonoBehaviour {
	public UILabel mBattleName;
	public UILabel mTili;
	public BattleUIMain_bw _battleUIMain;
	public UILabel EliteLab;
	public GameObject BuyTiliBtn;
	void Awake()
	{
		// A new delegate wrapping the same instance method compares equal, so the matching -= in
		// OnDestroy removes this subscription.
		Singleton<Game>.Instance.UpdateStaminaEvt += new Game.UpdateStaminaDelegate(TiliUpdateHandler_bw);
	}
	
	void OnDestroy()
	{
		Singleton<Game>.Instance.UpdateStaminaEvt -= new Game.UpdateStaminaDelegate(TiliUpdateHandler_bw);
	}
	void Start () {
        mTili.text = string.Format(CityRoleInfo_bw.STAMINA_FOTMAT, Game.ClientRoleInfo.energy);
        EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6075);
        CheckBuyTiliBtn();       
	}

    // Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Today's purchase count is the first day-count entry of type 4, or 0 if there is none. For
    /// example, Sinew 3 and count 2 leaves the button enabled with "anniua", while count 3 disables
    /// its collider and greys it with "huise".
    /// </summary>
    void CheckBuyTiliBtn()
    {
        if (BuyTiliBtn != null)
        {
            int CountOfBuyTili = 0;
            foreach (socket_struct.StructDayCount CountInfo in Singleton<Game>.Instance._DayCountInfoList)
            {
                if (CountInfo.type == 4)
                {
                    CountOfBuyTili = CountInfo.count;
                    break;
                }           

            }
            if (Game.VipMgr.Vip.Sinew > CountOfBuyTili)
            {
                BuyTiliBtn.GetComponent<BoxCollider>().enabled = true;
                BuyTiliBtn.GetComponentInChildren<UISprite>().spriteName = "anniua";
            }
            else
            {
                BuyTiliBtn.GetComponent<BoxCollider>().enabled = false;
                BuyTiliBtn.GetComponentInChildren<UISprite>().spriteName = "huise";
            }
        }
    }

    void NormalAndEliteChange()
    {
        // NormalBattle is static, so the chosen mode survives this object and is read by
        // BattleUIMain_bw when it rebuilds.
        BattleUIMain_bw.NormalBattle = !BattleUIMain_bw.NormalBattle;
        if(BattleUIMain_bw.NormalBattle)
        {
            EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6075);
        }
        else
        {
            EliteLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_6090);
        }
        if(_battleUIMain != null)
        {
            _battleUIMain.CreateBattleUI(BattleUIMain_bw.NormalBattle, false);
        }
    }

    /// <summary>
    /// The stamina value passed by the event is ignored; the label is re-read from
    /// ClientRoleInfo.energy.
    /// </summary>
    void TiliUpdateHandler_bw(long st)
    {
        SetTili_bw();
    }
    void SetTili_bw()
    {
        if (Game.ClientRoleInfo != null)
        {
            mTili.text = string.Format(CityRoleInfo_bw.STAMINA_FOTMAT, Game.ClientRoleInfo.energy);
        }
    }
    void BuyTiliHandler_bw()
    {
        MessageBox CreateMsg = new MessageBox();
        // At or above the maximum, only a notice is shown and no purchase is offered.
        if (Game.ClientRoleInfo.energy >= GamePlayerConfig_bw.RoleMaxStrength)
        {
            CreateMsg.ShowSingleBtn(ExlDataMgr.GetText(-25202), this.gameObject);
        }
        else
        {
            if (Game.VipMgr.CanBuySinew())
            {
                // The price is computed when the box opens; only the confirm callback sends the
                // purchase and refreshes the button.
                CreateMsg.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_313), GetDiamondCost_bw().ToString()), this.gameObject,
                () =>
                {
                    GameSendMsg.StaminaBuy_bw();
                    CheckBuyTiliBtn();
                },
                null
                );
            }
            else
            {
                //VIP level is not enough
                CreateMsg.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_49), this.gameObject);
                CheckBuyTiliBtn();
            }
        }
    }

    /// <summary>
    /// The price depends on the number of the next purchase, which is today's type 4 count plus
    /// one: purchases 1–5 cost 20, 6–20 cost 40, 21–45 cost 80, and any after that cost 200. For
    /// example, count 5 gives purchase 6, which costs 40. The 0 fallback is reached only if the
    /// count is negative.
    /// </summary>
    int GetDiamondCost_bw()
    {
        int Cost = 0;
        int CountOfBuyTili = 0;
        foreach (socket_struct.StructDayCount CountInfo in Singleton<Game>.Instance._DayCountInfoList)
        {
            if (CountInfo.type == 4)
            {
                CountOfBuyTili = CountInfo.count;
                break;
            }

        }
        CountOfBuyTili += 1;
        if(CountOfBuyTili > 0 && CountOfBuyTili <= 5)
        {
            return 20;
        }
        else if (CountOfBuyTili > 5 && CountOfBuyTili <= 20)
        {
            return 40;
        }      
        else if (CountOfBuyTili > 20 && CountOfBuyTili <= 45)
        {
            return 80;
        }       
        else if (CountOfBuyTili > 45 && CountOfBuyTili <= 80)
        {
            return 200;
        }           
        else if (CountOfBuyTili > 80)
        {
            return 200;
        }          
        return  Cost;
    }
}
