/*
 * Builds and maintains the mall screen from Singleton<Game>.Instance.Malllist. Each entry becomes
 * a commodity prefab under the parent for its mall_type (1 hot, 2 fashion, 3 gem, 4 equip).
 * Creation runs in two passes per type. TongYong creates each cell and places it in a two-column
 * grid. Then mallflag/FlagTY fills in the icon, name, price and ids of the same slots. Purchase
 * results arrive through BuyGoodsEvt: a sold-out entry is removed and the whole screen rebuilt,
 * otherwise only the currency labels and a tip update. Update replays a queued tab click one frame
 * later.
 */
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

public class MallUI : MonoBehaviour
{
    public GameObject Commodity_fashion;
    public GameObject Commodity_gem;
    public GameObject Commodity_hot;
    public GameObject Commodity_equip;
    public GameObject CommodityPrefab;
    public Transform CommodityParent_hot;
    public Transform CommodityParent_gem;
    public Transform CommodityParent_fashion;
    public Transform CommodityParent_equip;
    public GameObject vip;
	/// <summary>
	/// Currency labels written by Personvip.
	/// </summary>
	public UILabel coin;
	public UILabel DaijinQuan;
	public UILabel money;

	public GameObject commendy_list;
	GameObject obj;
	BattleItemCell[] mall_itemcell;
	/// <summary>
	/// One slot per mall list entry, filled hot first, then fashion, gem and equip; Mall_switching
	/// walks it assuming that order.
	/// </summary>
	public MallTex[] malltexshuzu;
	MallTex malltex;
	public GameObject center_right;
	public GameObject TimeLimtMall;

	int mall_id;
	int mall_count;
	GameObject textTip;
	/// <summary>
	/// Next slot index for TongYong (CreatId) and FlagTY (FlagId). They stay equal because each
	/// Creat* method and its mallflag call walk the same list with the same type filter.
	/// </summary>
	int CreatId = 0;
	int FlagId = 0;

	StructMall DeleMallId;
	
	/// <summary>
	/// When true, the time-limited panel is shown and the shichuan marker on class 22 items is
	/// hidden.
	/// </summary>
	bool hasPromotionActivity = false;
	void Start()
	{
        // Paired with the unsubscribe in OnDestroy so a destroyed screen no longer receives
        // purchase results.
        Singleton<Game>.Instance.BuyGoodsEvt += OnBuyGoodsaa;

		List<StructMallActivityItem> MallActivityItemList = Game.MallActivityMgr.GetPromotionItemList();

        hasPromotionActivity = Game.MallActivityMgr.hasPromotionActy;
        // Panels are swapped by moving the hidden one to x = 1000 instead of deactivating it.
        if (hasPromotionActivity)
        {
            center_right.transform.localPosition = new Vector3(1000f, 0, 0);
            TimeLimtMall.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            TimeLimtMall.transform.localPosition = new Vector3(1000f, 0, 0);
            center_right.transform.localPosition = new Vector3(0, 0, 0);
        }
			
		
		MallInit();
        // Queued after MallInit so that, when Update clicks the tab next frame, the slots already
        // exist.
        m_tabBtnName = Game.MallActivityMgr.clickMallBtn.ToString();
    }
	void OnDestroy()
	{
        Singleton<Game>.Instance.BuyGoodsEvt -= OnBuyGoodsaa;
	}
	
	void MallInit()
	{
		// The fashion, gem and equip groups are active while cells are created and hidden again
		// afterwards; the hot group is left as it was.
		Commodity_fashion.SetActiveRecursively(true);
		Commodity_gem.SetActiveRecursively(true);
		Commodity_equip.SetActiveRecursively(true);
		
		// Reallocated on every build, so slots from a previous build are dropped.
		malltexshuzu = new MallTex[Singleton<Game>.Instance.Malllist.Count];
		CreatId = 0 ;
		FlagId = 0 ;
		Personvip ();
		CreatMall();
			
		Commodity_fashion.SetActiveRecursively(false);
		Commodity_gem.SetActiveRecursively(false);
		Commodity_equip.SetActiveRecursively(false);
	}

    string m_tabBtnName = string.Empty;
    void Update()
    {
        // Sends OnClick to the named tab button once, then clears the name.
        if (m_tabBtnName != null && m_tabBtnName != string.Empty)
        {
            GameObject obj = GameObject.Find(m_tabBtnName);
            if (obj != null)
            {
                obj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            m_tabBtnName = string.Empty;
            // Also clears the manager's value, so a later Start does not replay the same tab.
            Game.MallActivityMgr.clickMallBtn = string.Empty;
        }
    }
    /// <summary>
    /// Selects the tab button in mall. 选中商城界面里的某个按钮
    /// </summary>
    /// <param name="tabBtnName">Tab button name.</param>
    public void SelectTabBtnInMall(string tabBtnName)
    {
        m_tabBtnName = tabBtnName;
    }

    void commod(GameObject BtnGouMai)
    {
        // Stores the Tip object of the cell that owns the pressed buy button; SetTextTip shows its
        // text there.
        MallTex BtnGouMai1 = BtnGouMai.transform.parent.GetComponent<MallTex>();

        textTip = BtnGouMai1.Tip;
    }
	 /// <summary>
	 /// MallResout carries the mall id first and the remaining count second; further elements are
	 /// ignored.
	 /// </summary>
	 void OnBuyGoodsaa(List<int> MallResout)
	{
		int i1 = 0;
		foreach (int ob1 in MallResout)
        {
            if (i1 == 0)
            {
				mall_id = ob1;
			}
            if (i1 == 1)
            {
				mall_count = ob1;
			}
			i1++;
		}
		// Updates the count label on the slot whose mallid matches the purchase.
		System.Array.Find(malltexshuzu, t => t != null && t.mallid == mall_id).Cost_count(mall_count);

        // A count of 0 means the entry is sold out: remove it from the mall list and rebuild every
        // tab.
        if (mall_count == 0 && mall_count != -1)
		{
            foreach (StructMall pbmall in Singleton<Game>.Instance.Malllist)
			{
                if (pbmall.id == mall_id)
				{
					// If several entries share the id, the last match is the one removed.
					DeleMallId = pbmall;
				}
				else
				{
				}
			}
            //购买完系统删除该物品删除改数据
            Singleton<Game>.Instance.Malllist.Remove(DeleMallId);
			
			// Clears the old cells under all four parents before MallInit creates them again from
			// the shortened list.
			Transform aa = CommodityParent_hot;
			NGUITools.RemoveChildImmediate(aa);
			Transform bb = CommodityParent_gem;
			NGUITools.RemoveChildImmediate(bb);
			Transform cc = CommodityParent_fashion;
			NGUITools.RemoveChildImmediate(cc);
			Transform dd = CommodityParent_equip;
			NGUITools.RemoveChildImmediate(dd);
			
			MallInit();
			
		}
		else
		{
			// Not sold out: only the currency display refreshes and a success tip appears over the
			// stored button.
			Personvip ();
			
			SetTextTip();
		}
	
	}
	
 	void SetTextTip()
    {
        TextTip.Add("PrefabN/UI/TextTip", textTip, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), Color.green, new Vector3(0, 20f, 0));
    }
	/// <summary>
	/// Order is 1-based. Odd values go to the left column (x 0) and even values to the right (x
	/// 308), with rows 145 units apart. Example: 1→(0,0), 2→(308,0), 3→(0,-145), 4→(308,-145).
	/// </summary>
	void order(int ord, GameObject obj1)
	{
		 if (ord % 2 == 0)
		 {
		     obj1.gameObject.transform.localPosition = new Vector3(308, -145 * (ord / 2 - 1), 0f);
		 }
		 else
		 {
		    obj1.gameObject.transform.localPosition = new Vector3(0, -145 * (ord / 2), 0f);
		 }
	}
	 void FlagTY(StructMall pbmall1,int i)
	{
        // Second pass over a slot created by TongYong; if the item row is missing, the slot is
        // left as TongYong set it.
        ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall1.item_id);
		if (line != null)
		{
			ClientItem item = new ClientItem();
            item.Init(pbmall1.item_id, 0, 0, string.Empty, true);
			item._SellMallType = 1;
			
			malltexshuzu[i].GetComponentInChildren<ItemPlus_bw>().SetItem_bw(item);
			

			// Item class 22 shows the shichuan marker unless a promotion activity is running.
			if ((int)line.GetRowField(ExlField_Item.Class) == 22)
			{
				if (hasPromotionActivity)
				{
					malltexshuzu[i].shichuan.gameObject.SetActiveRecursively(false);
				}
				else
				{
					malltexshuzu[i].shichuan.gameObject.SetActiveRecursively(true);					
				}
			}
			else
			{
				malltexshuzu[i].shichuan.gameObject.SetActiveRecursively(false);
			}			
			
			NameColor(pbmall1.item_id,i);
			
            // The price comes from the item table's Buy_1 field, and labellength scales the
            // mallXian sprite to its digit count.
            malltexshuzu[i].mallMoney.text = System.Convert.ToString(line.GetRowField(ExlField_Item.Buy_1));
            labellength(pbmall1.item_id, i);
            malltexshuzu[i].mallZhekou.text = "[a335ee]" + System.Convert.ToString(pbmall1.discount) + "[-]";
			malltexshuzu[i].mallM_id.text = System.Convert.ToString(pbmall1.item_id);
			// mallid and mall_Type are what Mall_switching and OnBuyGoodsaa use to find this slot
			// later.
			malltexshuzu[i].mallid = pbmall1.id;
			malltexshuzu[i].mall_Type = pbmall1.mall_type;
		}
		
	}
	void mallflag(int flag)
	{
        // Fills every entry of the given type, in list order, into consecutive slots starting at
        // FlagId.
        foreach (StructMall pbmall in Singleton<Game>.Instance.Malllist)
		{
            if (pbmall.mall_type == 1)
			{
			if (flag == 1)
				{
					FlagTY(pbmall,FlagId);
					FlagId++;
				}
			}
            if (pbmall.mall_type == 2)
			{
			if (flag == 2)
				{
					FlagTY(pbmall,FlagId);
					FlagId++;
				}
			}
            if (pbmall.mall_type == 3)
			{
			if (flag == 3)
				{
					FlagTY(pbmall,FlagId);
					FlagId++;
				}
			}
            if (pbmall.mall_type == 4)
			{
			if (flag == 4)
				{
					FlagTY(pbmall,FlagId);
					FlagId++;
				}
			}
		}
	}
	/// <summary>
	/// Picks an NGUI color tag by ItemLv 1 to 7; any other level leaves the name label unchanged.
	/// </summary>
	void NameColor(int M_id,int i)
	{
        ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(M_id);
		if (line != null)
		{
		if ((int)line.GetRowField(ExlField_Item.ItemLv) == 1)
		{
             malltexshuzu[i].mallName.text = "[a9a9a9]" + System.Convert.ToString(line.GetRowField(ExlField_Item.ItemName)) + "[-]";
             
		}
		if ((int)line.GetRowField(ExlField_Item.ItemLv) == 2)
		{
             malltexshuzu[i].mallName.text = "[ffffff]" + System.Convert.ToString(line.GetRowField(ExlField_Item.ItemName)) + "[-]";
             
		}
		if ((int)line.GetRowField(ExlField_Item.ItemLv) == 3)
		{
             malltexshuzu[i].mallName.text = "[00ff00]" + System.Convert.ToString(line.GetRowField(ExlField_Item.ItemName)) + "[-]";
             
		}
		if ((int)line.GetRowField(ExlField_Item.ItemLv) == 4)
		{
             malltexshuzu[i].mallName.text = "[0070dd]" + System.Convert.ToString(line.GetRowField(ExlField_Item.ItemName)) + "[-]";
             
		}
		if ((int)line.GetRowField(ExlField_Item.ItemLv) == 5)
		{
             malltexshuzu[i].mallName.text = "[a335ee]" + System.Convert.ToString(line.GetRowField(ExlField_Item.ItemName)) + "[-]";
             
		}
		if ((int)line.GetRowField(ExlField_Item.ItemLv) == 6)
		{
             malltexshuzu[i].mallName.text = "[ff9b00]" + System.Convert.ToString(line.GetRowField(ExlField_Item.ItemName)) + "[-]";
             
		}
		if ((int)line.GetRowField(ExlField_Item.ItemLv) == 7)
		{
             malltexshuzu[i].mallName.text = "[ff0000]" + System.Convert.ToString(line.GetRowField(ExlField_Item.ItemName)) + "[-]";			
		}
		}
	}
	public void Personvip()
		
	{
		
		// A negative crystal value is shown as 0; ticket and gold are used as read.
		long coin1 = Game.ClientRoleInfo.crystal;
		if (coin1 < 0)
		{
			coin1 = 0;
		}
		int coinlength = coin1.ToString().Length;
		long DaijinQuan1 = Game.ClientRoleInfo.ticket;
		int DaijinQuanLength = DaijinQuan1.ToString().Length;
		long money1 = Game.ClientRoleInfo.gold;
		int moneyLength = money1.ToString().Length;
		// Values of five or more digits are divided by 10000 (integer division) and formatted with
		// text 5208. Example: 123456 gives 12; 9999 is shown as is.
		if (coinlength >= 5)
		{
			long num = coin1 / 10000;
			coin.text = " " + string.Format(Game.GetText(5208),num);
			
		}
		else
		{
			coin.text = " " + System.Convert.ToString(coin1);
			
		}
		if (DaijinQuanLength >= 5)
		{
			long num = DaijinQuan1 / 10000;
			DaijinQuan.text = " " + string.Format(Game.GetText(5208),num);
			
		}
		else{DaijinQuan.text = " " + System.Convert.ToString(DaijinQuan1);}
		if (moneyLength >=5)
		{
			long num = money1 / 10000;
			money.text = " " + string.Format(Game.GetText(5208),num);
			
		}
		else{money.text = " " + System.Convert.ToString(money1);}
		// The VIP badge is shown only for a nonzero VIP level.
		if (Game.VipMgr.Vip.Level == 0)
		{
		vip.SetActiveRecursively(false);
		}
		else
		{
		vip.SetActiveRecursively(true);
		}
	}
	void CreatMall()
	{
		// i numbers cells across all four tabs for their GameObject names.
		i = 0;
		CreatHot();
		CreatFashion();
		CreatGem();
		CreatEquip();
	}
    public void CreatHot()
	{
		// Per-tab order, incremented before use so the first cell gets 1.
		HotOrder = 0;
        foreach (StructMall pbmall in Singleton<Game>.Instance.Malllist)
		{
            ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);
			

            if (pbmall.mall_type == 1)
			{
				HotOrder++;
				obj = NGUITools.AddChild(CommodityParent_hot.gameObject, CommodityPrefab);
				obj.transform.name = "Commodity"+i ;
				MallTex tex = obj.GetComponent<MallTex>();
				// The buy button name carries the tab and order, so each is unique and findable by
				// name.
				tex.comm_Bt2.name = "comm_Bt2_HotOrder"+HotOrder;
				
				// CreatId is the slot index; it is incremented only after TongYong stores the
				// cell.
				TongYong(CreatId,pbmall,line,HotOrder);
				CreatId++;
				i++;
			}
		}
		// Runs after all hot cells exist, so FlagTY fills the same slots in the same order.
		mallflag(1);
		
	}
    public void CreatFashion()
	{
		FashionOrder = 0;
        foreach (StructMall pbmall in Singleton<Game>.Instance.Malllist)
		{
            ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);


            if (pbmall.mall_type == 2)
			{

				FashionOrder++;
				obj = NGUITools.AddChild(CommodityParent_fashion.gameObject, CommodityPrefab);
				obj.transform.name = "Commodity"+i ;
				MallTex tex = obj.GetComponent<MallTex>();
				tex.comm_Bt2.name = "comm_Bt2_FashionOrder"+FashionOrder;
								
				TongYong(CreatId,pbmall,line,FashionOrder);
				CreatId++;
				i++;
			}
		}
		mallflag(2);
	}
	
	public void CreatGem()
	{
		GemOrder = 0;
        foreach (StructMall pbmall in Singleton<Game>.Instance.Malllist)
		{
            ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);


            if (pbmall.mall_type == 3)
			{
				GemOrder++;
				obj = NGUITools.AddChild(CommodityParent_gem.gameObject, CommodityPrefab);
				obj.transform.name = "Commodity"+i ;
				MallTex tex = obj.GetComponent<MallTex>();
				tex.comm_Bt2.name = "comm_Bt2_GemOrder"+GemOrder;
				
				TongYong(CreatId,pbmall,line,GemOrder);
				CreatId++;
				i++;
			}
		}
		mallflag(3);
	}
    public void CreatEquip()
	{
		EquipOrder = 0;
        foreach (StructMall pbmall in Singleton<Game>.Instance.Malllist)
		{
            ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);
            if (pbmall.mall_type == 4)
			{
				EquipOrder++;
				obj = NGUITools.AddChild(CommodityParent_equip.gameObject, CommodityPrefab);
				obj.transform.name = "Commodity"+i;
				MallTex tex = obj.GetComponent<MallTex>();
				tex.comm_Bt2.name = "comm_Bt2_EquipOrder"+EquipOrder;
				
				TongYong(CreatId,pbmall,line,EquipOrder);
				CreatId++;
				i++;
			}
			
		}
		mallflag(4);
	}
	int HotOrder;
	int FashionOrder;
	int GemOrder;
	int EquipOrder;
	/// <summary>
	/// Shared cell counter reset by CreatMall.
	/// </summary>
	int i;
    void TongYong(int j, StructMall pbmall, ExlRow_bw line,int Order)
	{
		 // Depends on obj holding the cell the caller just instantiated.
		 malltexshuzu[j] = obj.GetComponent<MallTex>();
		 malltex = obj.GetComponent<MallTex>();
		 malltex.TexXS(pbmall.mall_tex);
		 if (line != null)
		 {
			 int oldTag = (int)line.GetRowField(ExlField_Item.Spend);
			 malltex.Costype(oldTag);
		 }
		 malltex.Cost_count(pbmall.count);
		 malltex.time(pbmall.start_time, pbmall.end_time);
		 malltex.mallUI = gameObject;
		 
		 // Class 22 items move the currency icon and price label; Spend 6 uses the CoinQuan icon,
		 // other values the zuanshi icon.
		 if (line != null && (int)line.GetRowField(ExlField_Item.Class) == 22)
		 {
			if ((int)line.GetRowField(ExlField_Item.Spend) == 6)
		    {
			    malltex.CoinQuan.transform.localPosition = new Vector3(-156,130,0);
			    malltex.mallMoney.transform.localPosition = new Vector3(-133,133,0);
		    }
		    else
		    {
			    malltex.zuanshi.transform.localPosition = new Vector3(-167,127,0);
			    malltex.mallMoney.transform.localPosition = new Vector3(-149,133,0);
		    }
		 }

		 
		
		 order(Order,obj);
				
	}
    /// <summary>
    /// Called only from FlagTY after the row is known to exist, so line is not checked here. Width
    /// grows with digit count (1 digit → 20 up to 8 digits → 110); longer prices leave the scale
    /// unchanged.
    /// </summary>
    void labellength(int M_id,int i)
	{
        ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(M_id);
        string price = System.Convert.ToString(line.GetRowField(ExlField_Item.Buy_1));

        if (price.Length == 1)
        {
            malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 20, 1);
        }
        if (price.Length == 2)
        {
            malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 35, 1);
        }
        if (price.Length == 3)
        {
            malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 50, 1);
        }
        if (price.Length == 4)
        {
            malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 60, 1);
        }
        if (price.Length == 5)
        {
            malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 70, 1);
        }
        if (price.Length == 6)
        {
            malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 80, 1);
        }
        if (price.Length == 7)
        {
            malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 95, 1);
        }
        if (price.Length == 8)
        {
            malltexshuzu[i].mallXian.gameObject.transform.localScale = new Vector3(2.2f, 110, 1);
        }
	}
    /// <summary>
    /// Refreshes the slot at QieHuanId from every mall list entry whose id matches mallid.
    /// </summary>
    public void QieHuanR(int mallid, int QieHuanId, int mall_type)
	{
        foreach (StructMall pbmall in Singleton<Game>.Instance.Malllist)
		{
			if (pbmall.id == mallid)
			{
				 QieHuanMall(pbmall,QieHuanId);
			}
		}
	}
	
    public void QieHuanMall(StructMall pbmall, int i)
	{
        ExlRow_bw line = ExlDataMgr.Item.GetRowByIndex(pbmall.item_id);
		// Rewrites an existing cell in place, like TongYong but without creating or repositioning
		// it; it also sets shichuan for class 22.
		malltex = malltexshuzu[i];
		malltex.TexXS(pbmall.mall_tex);
		
		 if (line != null)
		 {
			 int oldTag = (int)line.GetRowField(ExlField_Item.Spend);
			 malltex.Costype(oldTag);
		 }
		 malltex.Cost_count(pbmall.count);
		 malltex.time(pbmall.start_time, pbmall.end_time);
		 malltex.mallUI = gameObject;
		 
		 if (line != null && (int)line.GetRowField(ExlField_Item.Class) == 22)
		 {
			if (hasPromotionActivity)
			{
				malltexshuzu[i].shichuan.gameObject.SetActiveRecursively(false);
			}
			else
			{
				malltexshuzu[i].shichuan.gameObject.SetActiveRecursively(true);				
			}
			
			if ((int)line.GetRowField(ExlField_Item.Spend) == 6)
		    {
			    malltex.CoinQuan.transform.localPosition = new Vector3(-156,130,0);
			    malltex.mallMoney.transform.localPosition = new Vector3(-133,133,0);
		    }
		    else
		    {
			    malltex.zuanshi.transform.localPosition = new Vector3(-167,127,0);
			    malltex.mallMoney.transform.localPosition = new Vector3(-149,133,0);
		    }
		 }
		 else
		 	malltexshuzu[i].shichuan.gameObject.SetActiveRecursively(false);
	
	}
}
