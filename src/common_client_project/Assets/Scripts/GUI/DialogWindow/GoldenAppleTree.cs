/*
 * Drives a dialog with two paid conversions and a burst effect. The first conversion spends one
 * currency for money; the second spends one for another reward. On enable it subscribes to the
 * game's money and stone alchemy events, fills in the labels and calls SetAlchemyUI. SetAlchemyUI
 * works out the cost and yield of the next request from the day's usage counters, and the batch
 * checkbox switches it between one use and up to ten. The click handlers send the request, and
 * when batch mode is on they first ask for confirmation. The server events then refresh the
 * figures, float a gain text and replay the critical-hit burst once per crit.
 */
using UnityEngine;

/// <summary>
/// Remaining-use labels, cost and yield widgets, and the critical-hit burst objects are wired in
/// the inspector; the code assumes each one is assigned.
/// </summary>
public class GoldenAppleTree : MonoBehaviour {
    
	public Gold m_DymondToMoney;
	public Gold m_Money;
    public UILabel m_D2MNum;

	public Gold m_MoneyToStone;
	public Gold m_Stone;
    public UILabel m_M2SNum;

	public UICheckbox m_CB;

	public UILabel m_Title;
	public UILabel m_WantShake;

    public GameObject m_Info;

    public UILabel m_VIPTishi;

	public GameObject m_EarnTiShi;
    public GameObject m_Baoji;

    public GameObject m_Effect;

    public UIButtonText m_GetMoney;
    public UIButtonText m_GetStone;

    public UILabel m_LeftNeed;
    public UILabel m_LeftGet;
    public UILabel m_RightNeed;
    public UILabel m_RightGet;

	/// <summary>
	/// When true, one request covers up to ten uses and needs a confirmation box; when false, each
	/// request is a single use.
	/// </summary>
	private bool m_ChangeAll = false;
    /// <summary>
    /// Use counts that the next request sends. SetAlchemyUI sets them, so they reflect the figures
    /// last shown on screen.
    /// </summary>
    private int maxD2Mnum, maxM2SNum;
    private bool m_PlayEffect = false;
    /// <summary>
    /// Seconds left before Update hides the burst object, set to 0.4 seconds per crit.
    /// </summary>
    private double m_LastTime = 0.0f;
    /// <summary>
    /// Burst cycles still to play; BaojiFinalEndHandler decrements it and restarts the burst while
    /// it stays positive.
    /// </summary>
    private int m_EffectNum = 0;
    private int D2Mcount = 0, D2Mearn = 0;
    private int M2Scount = 0, M2Searn = 0;
    /// <summary>
    /// Remembers which button opened the confirmation box, so OnMessageBoxClickOK sends the
    /// matching request.
    /// </summary>
    private bool m_D2M = true;

    private static readonly int MaxCount = 200;// 炼金只需要 200 而非 250 !!
	
	/// <summary>
	/// Subscribes before computing the figures so results arriving while the window is shown
	/// refresh it. Everything starts hidden, and the batch checkbox and its label are shown only
	/// when VipMgr.CanBuyTen allows.
	/// </summary>
	void OnEnable()
	{
        Singleton<Game>.Instance.AlchemyMoneyEvt += AlchemyMoneyDelegate;
        Singleton<Game>.Instance.AlchemyStoneEvt += AlchemyStoneDelegate;

        if(m_Baoji != null)
            m_Baoji.gameObject.SetActiveRecursively(false);

        m_VIPTishi.gameObject.SetActiveRecursively(false);

        UISpriteAnimation efect = m_Effect.GetComponentInChildren<UISpriteAnimation>();
        efect.m_IsPlayEndDestory = false;
        m_Effect.SetActiveRecursively(false);

        m_CB.gameObject.SetActiveRecursively(Game.VipMgr.CanBuyTen());
        // Check sprite is synced by hand from m_ChangeAll, which keeps its value across disable
        // and enable.
        m_CB.gameObject.GetComponent<UICheckbox>().checkSprite.gameObject.SetActiveRecursively(m_ChangeAll);
        m_WantShake.gameObject.SetActiveRecursively(Game.VipMgr.CanBuyTen());

        m_Title.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3100);
        m_WantShake.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3101);

        m_GetMoney.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3102));
        m_GetStone.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3103));

        string text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3104);
        m_RightNeed.text = m_LeftNeed.text = text;
        text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3105);
        m_RightGet.text = m_LeftGet.text = text;

        SetAlchemyUI();
	}
	/// <summary>
	/// OnDisable and OnDestroy both unsubscribe; removing a handler that is not attached is a no-op
	/// for C# events, so running both is harmless.
	/// </summary>
	void OnDisable()
	{
        Singleton<Game>.Instance.AlchemyMoneyEvt -= AlchemyMoneyDelegate;
        Singleton<Game>.Instance.AlchemyStoneEvt -= AlchemyStoneDelegate;
	}
	void OnDestroy()
	{
        Singleton<Game>.Instance.AlchemyMoneyEvt -= AlchemyMoneyDelegate;
        Singleton<Game>.Instance.AlchemyStoneEvt -= AlchemyStoneDelegate;
	}

    /// <summary>
    /// Counts down the burst lifetime only while a burst is running, then hides the burst object.
    /// </summary>
    void Update()
    {
        if (m_PlayEffect)
        {
            m_LastTime -= Time.deltaTime;
            if (m_LastTime <= 0)
            {
                m_Baoji.gameObject.SetActiveRecursively(false);
                m_PlayEffect = false;
            }
        }
    }

	/// <summary>
	/// Recomputes the remaining uses, the cost and the yield for both conversions from the day
	/// counters. It does nothing while the object is inactive.
	/// </summary>
	void SetAlchemyUI()
	{
        if (this.gameObject == null || this.gameObject.active == false) return;
		int currentUseAppleNum = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_LianJin);
        int maxAppleNum = Singleton<Game>.Instance.MaxAppleTreeDayCount; //炼金衍生出来的术
        // Negative remainders are shown as 0.
        m_D2MNum.text = (maxAppleNum - currentUseAppleNum) > 0 ? (maxAppleNum - currentUseAppleNum).ToString() : "0";

		int currentExploitNum = Singleton<Game>.Instance.CurAppleTreeExploitDayCount; //功勋术
        int maxExploitNum = Singleton<Game>.Instance.MaxAppleTreeDayCount; //功勋术
        m_M2SNum.text = (maxExploitNum - currentExploitNum) > 0 ? (maxExploitNum - currentExploitNum).ToString() : "0";

        // When both conversions are used up, the info panel is swapped for a notice and the costs
        // are left unchanged.
        if ((maxExploitNum - currentExploitNum) <= 0 && (maxAppleNum - currentUseAppleNum) <= 0)
		{
            m_VIPTishi.gameObject.SetActiveRecursively(true);
            m_VIPTishi.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3106);
            m_Info.gameObject.SetActiveRecursively(false);
			return;
		}
        else
        {
            m_VIPTishi.gameObject.SetActiveRecursively(false);
            m_Info.gameObject.SetActiveRecursively(true);

            // calculate the alchemy to demond count/earn
            D2Mcount = 0; D2Mearn = 0;

            // Cost per use depends on how many uses came before it, n. For n < 4 it is (n+1)*2 (2,
            // 4, 6, 8). Otherwise it is 10 up to 49, 20 up to 99, 40 up to 149, 100 up to 199 and
            // 200 from then on. Example: with 2 used and 15 left, batch mode sums n=2..11 as
            // 6+8+8×10 = 94.
            if (m_ChangeAll)
            {
                // Batch size is the remaining count capped at 10. If nothing is left it is zero or
                // negative, so the loop adds no cost.
                maxD2Mnum = (maxAppleNum - currentUseAppleNum) > 10 ? 10 : (maxAppleNum - currentUseAppleNum);
                for (int i = 0; i < maxD2Mnum; ++i)
                {
                    if (currentUseAppleNum < 4)
                    {
                        D2Mcount += ((currentUseAppleNum + 1) * 2 > MaxCount ? MaxCount : (currentUseAppleNum + 1) * 2);
                    }
                    else if (currentUseAppleNum >= 4 && currentUseAppleNum < 50)
                    {
                        D2Mcount += 10;
                    }
                    else if (currentUseAppleNum >= 50 && currentUseAppleNum < 100)
                    {
                        D2Mcount += 20;
                    }
                    else if (currentUseAppleNum >= 100 && currentUseAppleNum < 150)
                    {
                        D2Mcount += 40;
                    }
                    else if (currentUseAppleNum >= 150 && currentUseAppleNum < 200)
                    {
                        D2Mcount += 100;
                    }
                    else if (currentUseAppleNum >= 200)
                    {
                        D2Mcount += 200;
                    }
                    else
                    {
                        D2Mcount = D2Mcount;
                    }
                    //产出
                    ExlRow_bw apple = ExlDataMgr.Apple.GetRowByIndex(Game.ClientRoleInfo.role_level);
                    // Yield comes from the Apple table row for the player's level, so a batch of k
                    // uses yields k times that row's money field.
                    D2Mearn += (int)apple.GetRowField(ExlField_Apple.GetMoney);
                    // Advances the local copy only, so each loop pass is priced as the next use.
                    currentUseAppleNum++;
                }
            }
            else
            {
                // Single mode always sends one use, even when the remaining count is zero.
                maxD2Mnum = 1;
                if (currentUseAppleNum < 4)
                {
                    D2Mcount = ((currentUseAppleNum + 1) * 2 > MaxCount ? MaxCount : (currentUseAppleNum + 1) * 2);
                }
                else if (currentUseAppleNum >= 4 && currentUseAppleNum < 50)
                {
                    D2Mcount += 10;
                }
                else if (currentUseAppleNum >= 50 && currentUseAppleNum < 100)
                {
                    D2Mcount += 20;
                }
                else if (currentUseAppleNum >= 100 && currentUseAppleNum < 150)
                {
                    D2Mcount += 40;
                }
                else if (currentUseAppleNum >= 150 && currentUseAppleNum < 200)
                {
                    D2Mcount += 100;
                }
                else if (currentUseAppleNum >= 200)
                {
                    D2Mcount += 200;
                }
                else
                {
                    D2Mcount = D2Mcount;
                }

                //产出
                ExlRow_bw apple = ExlDataMgr.Apple.GetRowByIndex(Game.ClientRoleInfo.role_level);
                D2Mearn = (int)apple.GetRowField(ExlField_Apple.GetMoney);
            }

            m_DymondToMoney.Money = D2Mcount;
            m_Money.Money = D2Mearn;

            M2Scount = 0; M2Searn = 0;
            if (m_ChangeAll)
            {
                // Same tiering and batch cap as the money conversion, driven by the exploit
                // counter. The yield is the Apple row's feats field.
                maxM2SNum = (maxExploitNum - currentExploitNum) > 10 ? 10 : (maxExploitNum - currentExploitNum);
                for (int i = 0; i < maxM2SNum; ++i)
                {
                    if (currentExploitNum < 4)
                    {
                        M2Scount += ((currentExploitNum + 1) * 2 > MaxCount ? MaxCount : (currentExploitNum + 1) * 2);
                    }
                    else if (currentExploitNum >= 4 && currentExploitNum < 50)
                    {
                        M2Scount += 10;
                    }
                    else if (currentExploitNum >= 50 && currentExploitNum < 100)
                    {
                        M2Scount += 20;
                    }
                    else if (currentExploitNum >= 100 && currentExploitNum < 150)
                    {
                        M2Scount += 40;
                    }
                    else if (currentExploitNum >= 150 && currentExploitNum < 200)
                    {
                        M2Scount += 100;
                    }
                    else if (currentExploitNum >= 200)
                    {
                        M2Scount += 200;
                    }
                    else
                    {
                        M2Scount = M2Scount;
                    }
                    //产出
                    ExlRow_bw apple = ExlDataMgr.Apple.GetRowByIndex(Game.ClientRoleInfo.role_level);
                    M2Searn += (int)apple.GetRowField(ExlField_Apple.GetFeats);
                    currentExploitNum++;
                }
            }
            else
            {
                maxM2SNum = 1;
                if (currentExploitNum < 4)
                {
                    M2Scount = ((currentExploitNum + 1) * 2 > MaxCount ? MaxCount : (currentExploitNum + 1) * 2);
                }
                else if (currentExploitNum >= 4 && currentExploitNum < 50)
                {
                    M2Scount += 10;
                }
                else if (currentExploitNum >= 50 && currentExploitNum < 100)
                {
                    M2Scount += 20;
                }
                else if (currentExploitNum >= 100 && currentExploitNum < 150)
                {
                    M2Scount += 40;
                }
                else if (currentExploitNum >= 150 && currentExploitNum < 200)
                {
                    M2Scount += 100;
                }
                else if (currentExploitNum >= 200)
                {
                    M2Scount += 200;
                }
                else
                {
                    M2Scount = 0;
                }
                //产出
                ExlRow_bw apple = ExlDataMgr.Apple.GetRowByIndex(Game.ClientRoleInfo.role_level);
                M2Searn = (int)apple.GetRowField(ExlField_Apple.GetFeats);
            }

            m_MoneyToStone.Money = M2Scount;
            m_Stone.Money = M2Searn;
        }
	}
	
	/// <summary>
	/// In batch mode the totals computed by SetAlchemyUI are shown for confirmation first. In
	/// single mode the request goes out at once, and the use count is passed to VipMgr as well.
	/// </summary>
	private void OnClickD2M()
	{
        m_D2M = true;
		if(m_ChangeAll)
		{
			MessageBox pbox = new MessageBox();
			string text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3107), D2Mcount, D2Mearn);
			pbox.Show(text, this.gameObject, this.gameObject);
        }
        else
        {
            GameSendMsg.AppleTreeAlchemyMoney_bw(maxD2Mnum);
            Game.VipMgr.AddBuyAlchemyNum(maxD2Mnum);
		}
	}
	
	private void OnClickM2S()
	{
        m_D2M = false;
        if (m_ChangeAll)
		{
			MessageBox pbox = new MessageBox();
			string text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3108), M2Scount, M2Searn);
			pbox.Show(text, this.gameObject, this.gameObject);
        }
        else
        {
            GameSendMsg.AppleTreeAlchemyStone_bw(maxM2SNum);
            Game.VipMgr.AddBuyAlchemyNum(maxM2SNum);
		}
	}
	/// <summary>
	/// Sends whichever conversion m_D2M recorded, using the batch size from the last SetAlchemyUI
	/// run.
	/// </summary>
	private void OnMessageBoxClickOK()
	{
        if (m_D2M)
        {
            GameSendMsg.AppleTreeAlchemyMoney_bw(maxD2Mnum);
            Game.VipMgr.AddBuyAlchemyNum(maxD2Mnum);
        }
        else
        {
            GameSendMsg.AppleTreeAlchemyStone_bw(maxM2SNum);
            Game.VipMgr.AddBuyAlchemyNum(maxM2SNum);
        }
	}
	/// <summary>
	/// Repeated values are ignored. A real change updates the check sprite and recomputes costs, so
	/// the confirmation totals match the mode.
	/// </summary>
	private void OnActivate(bool changeAll)
	{
		if(m_ChangeAll == changeAll) return;
        m_ChangeAll = changeAll;
        m_CB.gameObject.GetComponent<UICheckbox>().checkSprite.gameObject.SetActiveRecursively(m_ChangeAll);
        SetAlchemyUI();
    }

	/// <summary>
	/// Refreshes the figures for the new counters, then floats the gained amount above m_EarnTiShi.
	/// The lifetime is set to 0.4 seconds per crit, matching one 0.25 s plus 0.15 s tween cycle in
	/// DisplayBaoji.
	/// </summary>
	private void AlchemyMoneyDelegate(int money,int crit_count)
	{
        SetAlchemyUI();
		TextTip.Add("PrefabN/UI/TextTip", this.m_EarnTiShi.gameObject, string.Format("[ffff00]{0:s}[-]  [00ff00]+{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_2004), money),
	                           Color.white, new Vector3(0, 40, 0));

        m_EffectNum = crit_count;
        m_LastTime = 0.4 * crit_count;

        if (crit_count > 0)
        {
            DisplayBaoji();
        }
	}

    /// <summary>
    /// Same handling as AlchemyMoneyDelegate, with the label text for the stone conversion.
    /// </summary>
    private void AlchemyStoneDelegate(int money, int crit_count)
    {
        SetAlchemyUI();
        TextTip.Add("PrefabN/UI/TextTip", this.m_EarnTiShi.gameObject, string.Format("[ffff00]{0:s}[-]  [00ff00]+{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_2005), money),
                           Color.white, new Vector3(0, 40, 0));
        
         m_EffectNum = crit_count;
         m_LastTime = 0.4 * crit_count;

         if (crit_count > 0)
         {
             DisplayBaoji();
         }
    }

    /// <summary>
    /// First half of one burst cycle: it shows the effect and shrinks m_Baoji from 3x to 0.5x over
    /// 0.25 s. BaojiEndHandler is then called by name through the tween's eventReceiver.
    /// </summary>
    private void DisplayBaoji()
    {
        m_Effect.SetActiveRecursively(true);
        m_Baoji.gameObject.SetActiveRecursively(true);
        m_PlayEffect = true;
        TweenScale tweenScale = TweenScale.Begin(m_Baoji, 0.25f, Vector3.one);
        tweenScale.method = UITweener.Method.EaseIn;
        tweenScale.eventReceiver = this.gameObject;
        tweenScale.callWhenFinished = "BaojiEndHandler";
        tweenScale.from = new Vector3(3.0f, 3.0f, 1.0f);
        tweenScale.to = new Vector3(0.5f, 0.5f, 0.5f);
    }

    /// <summary>
    /// Second half of the cycle: it eases the scale to 0.75 over 0.15 s, then calls
    /// BaojiFinalEndHandler.
    /// </summary>
    private void BaojiEndHandler()
    {
        TweenScale tweenScale = TweenScale.Begin(m_Baoji, 0.15f, Vector3.one);
        tweenScale.method = UITweener.Method.EaseOut;
        tweenScale.eventReceiver = this.gameObject;
        tweenScale.callWhenFinished = "BaojiFinalEndHandler";
        tweenScale.to = new Vector3(0.75f, 0.75f, 1.0f);
    }

    /// <summary>
    /// Plays another cycle while crits remain. With crit_count 3, three cycles run over about 1.2
    /// s, which is when Update hides the object.
    /// </summary>
    private void BaojiFinalEndHandler()
    {
        m_EffectNum--;
        if (m_EffectNum > 0)
        {
            DisplayBaoji();
        }
    }
}
