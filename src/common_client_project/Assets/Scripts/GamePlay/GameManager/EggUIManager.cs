/*
 * Runs an egg-smashing screen: a fixed array of egg buttons, a scrolling reward list, currency
 * labels and badges showing reward multipliers. Start restores eggs already smashed according to
 * EggMgr, builds the reward list and shows the next multiplier from the day counter. A reward
 * reply from the server is stored and plays an effect right away. Update then waits half a second
 * before the parameterless OnGetEncourageFromServer fills in the eggs and shows the award message.
 * Refresh events from the game reset every egg and clear the badges.
 */
using UnityEngine;
using System.Collections.Generic;

public class EggUIManager : MonoBehaviour
{
    /// <summary>
    /// Item function codes that GetAwardStr matches against an item's GetItemFunc_bw to pick a
    /// label.
    /// </summary>
    public enum EggItemType { Gold = 1502, RongYu = 512, Stone = 1508, GongXun = 1503, Tili = 509, Ticket = 1511 }

    public UILabel _allKickTxt;
    public UILabel _title;
    public UILabel _explainTitle;
    public UILabel _explainInfo;
    public UILabel _explainUITitle;
    public UILabel _explainCloseTxt;
    public UILabel _explainUIInfoTxt;

	public Gold _dymond;
	public Gold _ticket;
    public Gold _Gold;

	public EggButton[] _EggArray;
	
	/// <summary>
	/// Set to 1 by SmashAllEgg along with _durTime.
	/// </summary>
	public int _smashIndex = -1;
	private float _durTime;

    public GameObject _EncourageGrid;
	public GameObject _eggEncourageItem;
	
	public GameObject _ExplainUI;
    public GameObject _multiAwardImgUI;

    private GameObject _nextMultiPrefab;
    private List<int> _itemList = new List<int>();

    float TICK_TIME = 1f;

    public string _eggXPrefab = "PrefabN/UI/GoldEgg/eggX3Prefab";
    public string _eggNextPrefab = "PrefabN/UI/GoldEgg/eggNextEncourageNum";

	public GameObject m_Effect;
	public GameObject _animation;

    /// <summary>
    /// Badges created by ShowCurrentMulti, kept so DestroyAllMulti can remove them on reset.
    /// </summary>
    List<GameObject> _multiPrefabList = new List<GameObject>();

    /// <summary>
    /// Last server reply, kept so the delayed reveal in Update can apply it.
    /// </summary>
    List<socket_struct.StructEggItemCount> _itemCounts;
    int _nextMultiNum;
	
	// Use this for initialization
	void Start () {
		if(_multiAwardImgUI != null){
			_multiAwardImgUI.transform.localScale = Vector3.zero;
			_multiAwardImgUI.SetActive(false);
		}
        _ExplainUI.SetActive(false);

        _title.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9514);
        _explainTitle.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9512);
        _explainInfo.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9513);
        _allKickTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9511);
        _explainCloseTxt.text = ExlDataMgr.GetText(9379);

		RefreshDymondAndTicket();
		InitEggButton();
        SetEncourageItemList();
        // Restored eggs may already all be smashed, so the button text is switched to match.
        if (hasSmashAllEgg()) _allKickTxt.text = ExlDataMgr.GetText(9108);
       
        int multiNum = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_EggRefreshCount);
        ShowNextMulti(multiNum);
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.GetEggRewardEvt += OnGetEncourageFromServer;
        Singleton<Game>.Instance.RefreshEggTimesEvt += RefreshNextMulti;
        Singleton<Game>.Instance.RefreshEggListEvt += ResetEggButton;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.GetEggRewardEvt -= OnGetEncourageFromServer;
        Singleton<Game>.Instance.RefreshEggTimesEvt -= RefreshNextMulti;
        Singleton<Game>.Instance.RefreshEggListEvt -= ResetEggButton;
    }

    /// <summary>
    /// Removes the pending next-multiplier badge before resetting the eggs.
    /// </summary>
    void RefreshNextMulti()
    {
        // Destroy current multi
        if (_nextMultiPrefab != null)
        {
            GameObject.Destroy(_nextMultiPrefab);
        }
        ResetEggButton();
    }

    /// <summary>
    /// A negative value means no reveal is pending. Zero or more is the time elapsed since the
    /// server reply.
    /// </summary>
    public float _startShowItemTime = -1f;

    void Update()
    {
        if (_startShowItemTime >= 0f)
        {
            _startShowItemTime += Time.deltaTime;
            // Once more than 0.5 s have passed, the stored reply is applied and the timer goes
            // back to idle.
            if (_startShowItemTime > 0.5)
            {
                OnGetEncourageFromServer();
                _startShowItemTime = -1f;
            }
        }
    }

    void TweenMoveEnd()
    {
        TweenColor.Begin(_multiAwardImgUI, 2.0f, new Color(1.0f, 1.0f, 1.0f, 0.0f));
    }

    /// <summary>
    /// Creates a multiplier badge under this object; its sprite name is "cheng" plus the
    /// multiplier, e.g. 3 gives "cheng3".
    /// </summary>
    private GameObject GetMultiObj(int num)
    {
        GameObject obj = (GameObject)Resources.Load(_eggXPrefab, typeof(GameObject));
        GameObject ins = NGUITools.AddChild(this.gameObject, obj);

        string name = "cheng" + num;
        ins.GetComponentInChildren<UISprite>().spriteName = name;
        Vector3 pos = ins.transform.localPosition;
        pos.z = -30f;
        ins.transform.localPosition = pos;
        return ins;
    }

    /// <summary>
    /// Only the child sprite named "item2" gets the multiplier sprite; other sprites in the prefab
    /// keep their own.
    /// </summary>
    private GameObject GetNextMultiObj(int num)
    {
        GameObject obj = (GameObject)Resources.Load(_eggNextPrefab, typeof(GameObject));
        GameObject ins = NGUITools.AddChild(this.gameObject, obj);
        Vector3 pos = ins.transform.localPosition;
        pos.z = -30f;
        ins.transform.localPosition = pos;
        UISprite[] sprs = ins.GetComponentsInChildren<UISprite>();
        foreach (UISprite spr in sprs)
        {
            if (spr.gameObject.name == "item2")
            {
                spr.spriteName = "cheng" + num;
            }
        }

        return ins;
    }

    /// <summary>
    /// A multiplier of 1 or less shows no badge. The field is overwritten without destroying the
    /// old badge, so callers destroy the previous one first.
    /// </summary>
    public void ShowNextMulti(int num)
    {
        if (num > 1)
        {
            _nextMultiPrefab = GetNextMultiObj(num);
            _nextMultiPrefab.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
            TweenScale tweenScale = TweenScale.Begin(_nextMultiPrefab, 0.15f, new Vector3(1f, 1f, 1f));
            tweenScale.method = UITweener.Method.Linear;
        }
    }

    /// <summary>
    /// Badge shrinks to half size while moving to 50 units above the given egg over 0.15 s. It is
    /// tracked so a reset removes it.
    /// </summary>
    public void ShowCurrentMulti(int num, int index)
    {
        GameObject obj = GetMultiObj(num);
        if (obj != null)
        {
            TweenScale tweenScale = TweenScale.Begin(obj, 0.15f, new Vector3(0.5f, 0.5f, 1f));
            tweenScale.method = UITweener.Method.Linear;
            Vector3 pos = _EggArray[index].transform.localPosition;
            pos.y += 50;
            pos.z = -30f;
            TweenPosition tp = TweenPosition.Begin(obj, 0.15f, pos);
            tp.method = UITweener.Method.EaseIn;

            _multiPrefabList.Add(obj);
        }
    }

    /// <summary>
    /// A null reply only clears the waiting flag. Otherwise the reply is stored and the delayed
    /// reveal is armed. Several items play the large central effect; a single item plays its own
    /// egg's effect. Server indexes are 1-based.
    /// </summary>
    private void OnGetEncourageFromServer(List<socket_struct.StructEggItemCount> itemCounts, int nextMultiNum)
    {
        if (itemCounts == null)
        {
            _bInWaitDataFromServer = false;
            return;
        }
        _itemCounts = itemCounts;
        _nextMultiNum = nextMultiNum;

        Debug.Log("---------next num= " + nextMultiNum);

    _startShowItemTime = 0.0f;
    if (_itemCounts.Count > 1)
    {
        ShowEffect(new Vector3(2f, 2f, 1f), new Vector3(0f, 50.0f, -30.0f));
    }
    else
    {
        int idx = _itemCounts[0].index - 1;
        if (idx >= 0)
            _EggArray[idx].showEffect();
    }
    }

    /// <summary>
    /// Builds one labelled line with the amount in NGUI colour markup. Codes not in EggItemType
    /// return an empty string and add nothing to the message.
    /// </summary>
    private string GetAwardStr(int awardTypeId, int parma1, int parma2)
    {
        string awardStr = string.Empty;
        switch (awardTypeId)
        {
            case (int)EggItemType.Gold:
                awardStr = string.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004), parma1);
                break;
            case (int)EggItemType.RongYu:
                awardStr = string.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_6005), parma1);
                break;
            case (int)EggItemType.Stone:
                awardStr = string.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006), parma1);
                break;
            case (int)EggItemType.GongXun:
                awardStr = string.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005), parma1);
                break;
            case (int)EggItemType.Tili:
                awardStr = string.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_43), parma1);
                break;
            case (int)EggItemType.Ticket:
                awardStr = string.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_9169), parma1);
                break;
        }

        return awardStr;
    }

    public bool _bInWaitDataFromServer;

    /// <summary>
    /// Applies the stored reply. Each item with a nonzero index sets its egg's content and marks it
    /// smashed, and a multiplier badge appears when times exceeds 1. The award lines are combined
    /// into one auto-closing box. Then the next-multiplier badge is replaced, the all-smashed label
    /// is updated and the currencies are refreshed.
    /// </summary>
    private void OnGetEncourageFromServer()
    {
        _bInWaitDataFromServer = false;
        string awardStr = string.Empty;
        foreach (socket_struct.StructEggItemCount itemCount in _itemCounts)
        {
            int idx = itemCount.index - 1;
            if (idx != -1)
            {
                Debug.Log("get egg item id= " + itemCount.item_id);
                ClientItemInfo item = _EggArray[idx].SetItem(itemCount.item_id, itemCount.count);
                _EggArray[idx].SetSmashed(true, true);
                if (itemCount.times > 1)
                {
                    ShowCurrentMulti(itemCount.times, idx);
                }

                // Amount shown in the message comes from the item table's P_1 field, not from the
                // count in the reply.
                int parma1 = (int)item.GetExlRowField(ExlField_Item.P_1);
                awardStr += GetAwardStr(item.GetItemFunc_bw(), parma1, 0);
            }
        }
        if (awardStr != string.Empty)
        {
            awardStr = string.Format(ExlDataMgr.GetText(9549), awardStr);
            AutoMessageBox abox = new AutoMessageBox();
            abox.Show(awardStr, string.Empty, this.gameObject, this.gameObject, -200);
        }
        // Destroy current multi
        if (_nextMultiPrefab != null)
        {
            GameObject.Destroy(_nextMultiPrefab);
        }
        if (_nextMultiNum > 1)
        {
            ShowNextMulti(_nextMultiNum);
        }
        if (hasSmashAllEgg()) _allKickTxt.text = ExlDataMgr.GetText(9108);

        RefreshDymondAndTicket();
    }

	
	/// <summary>
	/// Indexes from EggMgr._eggSmashedList are used directly as array positions, unlike server
	/// replies, where one is subtracted.
	/// </summary>
	private void InitEggButton()
	{
        foreach (int idx in Singleton<Game>.Instance.EggMgr._eggSmashedList)
        {
            _EggArray[idx].Init();
            _EggArray[idx].SetSmashed(true, false, true);
        }
        DestroyAllMulti();
    }

    /// <summary>
    /// Reinitialises EggMgr, restores the button text, makes every egg whole again and removes all
    /// multiplier badges.
    /// </summary>
    public void ResetEggButton()
    {
        Singleton<Game>.Instance.EggMgr.Init();
        _allKickTxt.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9511);
        foreach (EggButton eggBtn in _EggArray)
		{
            eggBtn.Init();
            eggBtn.SetSmashed(false);
		}
        DestroyAllMulti();
	}
	
	public void RefreshDymondAndTicket()
	{
		_dymond.Money = Game.ClientRoleInfo.crystal;
		_ticket.Money = Game.ClientRoleInfo.ticket;
        _Gold.Money = Game.ClientRoleInfo.gold;
	}


    #region for net message

    public void SmashAllEgg()
    {
        if (_EggArray.Length > 0)
        {
            _EggArray[0].OnClick();
            _smashIndex = 1;
            _durTime = 0f;
        }
    }

    /// <summary>
    /// Sends every unsmashed egg's _index in one request. When none are left, it requests a reset
    /// instead.
    /// </summary>
    public void SmashAllEggImi()
    {
        List<long> eggIndexList = new List<long>();
        foreach (EggButton eggBtn in _EggArray)
        {
            if (eggBtn._bSmashed == false)
            {
                eggIndexList.Add((long)eggBtn._index);
            }
        }
        if (eggIndexList.Count > 0)
        {
            GameSendMsg.SendSmashEgg(eggIndexList);
        }
        else {
            GameSendMsg.SendResetEgg();
        }
    }

    /// <summary>
    /// Returns true for an empty egg array as well.
    /// </summary>
    private bool hasSmashAllEgg()
    {
        foreach (EggButton eggBtn in _EggArray)
        {
            if (eggBtn._bSmashed == false)
            {
                return false;
            }
        }
        return true;
    }

    #endregion

    public void ShowExplainUI()
    {
        _ExplainUI.SetActive(true);
    }
    public void CloseExplainUI()
    {
        _ExplainUI.SetActive(false);
    }
	
	/// <summary>
	/// Adds one draggable entry per reward id to the grid without clearing earlier entries, so it
	/// is meant to run once.
	/// </summary>
	public void SetEncourageItemList()
	{
        _itemList = Singleton<Game>.Instance.EggMgr.GetItemIdList();
        int i = 0;
        foreach (int itemId in _itemList)
		{
			ClientItem item = new ClientItem();
			item.InitData_bw(itemId);
            GameObject obj = NGUITools.AddChild(_EncourageGrid, _eggEncourageItem);
            obj.GetComponent<UIDragObject>().target = _EncourageGrid.transform;
			ItemInfoEx_bw itemEx = obj.GetComponent<ItemInfoEx_bw>();
            itemEx.SetItemInfo_bw(item);
            // Zero-padded names such as item002 and item010 compare in list order, so name-based
            // ordering keeps the list sequence.
            obj.name = "item" + FormatNumberString(i, 3);
            i++;
		}
		_EncourageGrid.GetComponent<UIGrid>().Reposition();
	}

    /// <summary>
    /// Left-pads with zeros to count digits, e.g. (7, 3) gives "007". Longer numbers come back
    /// unchanged because the loop runs zero times.
    /// </summary>
    private string FormatNumberString(int num, int count)
    {
        string numStr = num.ToString();
        int zeroCount = count - numStr.Length;
        string zeroStr = string.Empty;
        for (int i = 0; i < zeroCount; i++)
        {
            zeroStr += "0";
        }
        return zeroStr + numStr;
    }

    /// <summary>
    /// Destroys every tracked badge and starts a fresh list.
    /// </summary>
    public void DestroyAllMulti()
    {
        foreach (GameObject multi in _multiPrefabList)
        {
            GameObject.Destroy(multi);
        }
        _multiPrefabList = new List<GameObject>();
    }

   /// <summary>
   /// Positions and scales the shared effect, then activates its animation, which is set not to
   /// destroy itself at the end.
   /// </summary>
   public void ShowEffect(Vector3 Scale, Vector3 Pos)
   {
        m_Effect.transform.localPosition = Pos;
        m_Effect.transform.localScale = Scale;
        _animation.SetActive(true);
        _animation.GetComponent<UISpriteAnimation>().m_IsPlayEndDestory = false;
   }
}
