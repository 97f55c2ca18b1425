/*
 * Builds the list of promotional mall rows, one prefab instance per promotion item, each stacked
 * 200 units below the previous one. For each row it shows the old and discounted price, the
 * currency sprites and either a remaining-count or remaining-time label. Start subscribes to the
 * game's purchase event and OnDestroy removes that subscription. When a purchase succeeds,
 * OnBuyMallSucc finds the row for that item, lowers its stored count and relabels it. The row's
 * _MallTypes value, set during building, tells the purchase handler which label text to use.
 */
using UnityEngine;
using socket_struct;
using System.Collections.Generic;

public class TimeLimtMallUI : MonoBehaviour 
{
    /// <summary>
    /// The server sends discounts in ten-thousandths: a sale of 8000 means 80% of the base price.
    /// </summary>
    const double MAXINDEX = 10000; //服务器折扣系数为万分之

    public GameObject TimeLimtMallListParent;   //父节点
    public GameObject TimeLimtMallList;         //预设
    public GameObject Mall_center;


    /// <summary>
    /// Sized in Start from PromotionItemList.Count and filled in order by TimeLimtMallInfo, which
    /// iterates GetPromotionItemList.
    /// </summary>
    public GameObject[] TimeLimtMall;

    public MallUI _mallui;   //商城Ui

    private GameObject TimeLimtObj;
    private TimeLimtMallList LimtMall;

    /// <summary>
    /// Next free slot in TimeLimtMall; it also sets each row's vertical offset.
    /// </summary>
    private int index = 0;   //排序

    private int RoleMallNum = 0;   //限购次数

    void Start()
    {
        // The handler is removed in OnDestroy. A newly built delegate with the same target and
        // method compares equal, so the removal matches this subscription.
        Singleton<Game>.Instance.BuyActivityMall += new Game.BuyActivityMallzxc(OnBuyMallSucc);

        // With no promotion active, the array stays unassigned and no rows are built.
        if (Game.MallActivityMgr.hasPromotionActy)
        {
            TimeLimtMall = new GameObject[Game.MallActivityMgr.PromotionItemList.Count];

            TimeLimtMallInfo();
        }
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.BuyActivityMall -= new Game.BuyActivityMallzxc(OnBuyMallSucc);
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    private void OnBuyMallSucc(int itemId)
    {
        // Matches on item id and handles only the first row found.
        foreach(GameObject activtyMall in TimeLimtMall)
        {
            TimeLimtMallList tla = activtyMall.GetComponent<TimeLimtMallList>();
            if(tla._ItemId == itemId)
            {

                // The count never goes below zero, so rows that were already at zero stay at zero.
                if (tla._MallNum > 0)
                {
                    tla._MallNum--;
                }
                // Type 1 rows count the per-role limit and use text 3623; type 0 rows count the
                // total sale stock and use text 3622. Either kind disables the buy button once it
                // reaches zero. Time-limited (2) and sold-out (-1) rows only receive
                // OnBuyMallSuccess.
                if (tla._MallNum <= 0 && tla._MallTypes == 1)
                {
                    tla._MallTimeLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3623), 0);
                    tla.Comm_Bt2.enable = false;
                }
                else if (tla._MallNum > 0 && tla._MallTypes == 1)
                {
                    tla._MallTimeLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3623), tla._MallNum);
                }
                else if (tla._MallNum <= 0 && tla._MallTypes == 0)
                {
                    tla._MallTimeLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3622), 0);
                    tla.Comm_Bt2.enable = false;
                }
                else if (tla._MallNum > 0 && tla._MallTypes == 0)
                {
                    tla._MallTimeLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3622), tla._MallNum);
                }
                tla.OnBuyMallSuccess();
                break;
            }
        }
    }

    /// <summary>
    /// Creates one row per promotion item and fills its price, currency and limit display. Items
    /// without an Item table row keep the bare prefab.
    /// </summary>
    private void TimeLimtMallInfo()
    {
        List<StructMallActivityItem> TimeLimtMallListInfo = Game.MallActivityMgr.GetPromotionItemList();
        foreach (StructMallActivityItem st in TimeLimtMallListInfo)
        {
            TimeLimtObj = NGUITools.AddChild(TimeLimtMallListParent, TimeLimtMallList);
            TimeLimtMall[index] = TimeLimtObj;
            index++;

            // The index is incremented first, so the first row sits at y = -200, the second at
            // -400, and so on.
            TimeLimtObj.transform.localPosition = new Vector3(0, -200 * index, 0);
            LimtMall = TimeLimtObj.GetComponent<TimeLimtMallList>();
            ExlRow_bw TimeLimtFild = ExlDataMgr.Item.GetRowByIndex(st.itemId);
            if (TimeLimtFild != null)
            {
                ClientItem Item = new ClientItem();
                Item.Init(st.itemId, 0, 0, string.Empty, true);
                Item._SellMallType = 1;
                ItemPlus_bw tiem = TimeLimtObj.GetComponentInChildren<ItemPlus_bw>();
                tiem.SetItem_bw(Item);
                int Js_Price = (int)TimeLimtFild.GetRowField(ExlField_Item.Buy_1);
                int Zk_Factor = st.sale;
                // Example: a sale of 8500 gives 0.85; an expend of 99 gives 84.15, which rounds up
                // to 85. Zero or negative factors give a price of zero or below.
                double Price_F = Zk_Factor / MAXINDEX; //比例系数
                int Price_New = int.Parse(System.Math.Ceiling(Item.GetItemExpend_bw() * Price_F) + "");  //现价

                // If the discount does not change the price, the row shows "----" and hides the
                // strike-through line.
                if (Item.GetItemExpend_bw() == Price_New)
                {
                    LimtMall._MallNewMoneyNum.text = "----";
                    LimtMall._ShuXian.enabled = false;
                    LimtMall._MallType.spriteName = "ui_texture_71";
                }
                else
                {
                    LimtMall._MallNewMoneyNum.text = Price_New.ToString();
                    LimtMall._ShuXian.enabled = true;
                    LimtMall._MallType.spriteName = "ui_texture_34";
                }
                int MallSpeed = (int)TimeLimtFild.GetRowField(ExlField_Item.Spend);
                int Time = Game.MallActivityMgr.GetMallActivityEndTime(st);
                int RoleMallNumber = st.roleBuyTimes;
                int MsllNumber = st.saleCount;
                // Spend value 6 shows the SQ currency sprites; 1 and every other value show the Sj
                // sprites.
                if (MallSpeed == 1)
                {
                    LimtMall._MallOldMoneySprSj.gameObject.SetActive(true);
                    LimtMall._MallNewMoneySprSj.gameObject.SetActive(true);
                    LimtMall._MallOldMoneySprSQ.gameObject.SetActive(false);
                    LimtMall._MallNewMoneySprSQ.gameObject.SetActive(false);
                }
                else if (MallSpeed == 6)
                {
                    LimtMall._MallOldMoneySprSj.gameObject.SetActive(false);
                    LimtMall._MallNewMoneySprSj.gameObject.SetActive(false);
                    LimtMall._MallOldMoneySprSQ.gameObject.SetActive(true);
                    LimtMall._MallNewMoneySprSQ.gameObject.SetActive(true);
                }
                else
                {
                    LimtMall._MallOldMoneySprSj.gameObject.SetActive(true);
                    LimtMall._MallNewMoneySprSj.gameObject.SetActive(true);
                    LimtMall._MallOldMoneySprSQ.gameObject.SetActive(false);
                    LimtMall._MallNewMoneySprSQ.gameObject.SetActive(false);
                }
                LimtMall._MallName.text = NameColor(st.itemId);
                LimtMall._MallOldMoneyNum.text = Js_Price.ToString();
                LimtMall._MallNewMoneyNum.text = Price_New.ToString();
                LimtMall._MallSpeed = MallSpeed;
                LimtMall._ItemId = st.itemId;
                LimtMall._MessageParend = Mall_center;
                LimtMall._mallui = _mallui;
                // A value of -1 means no limit. The row is sold out when a limited stock or a
                // limited per-role count has fallen below one, or when the end time is negative.
                if ((MsllNumber != -1 && MsllNumber < 1) || (RoleMallNumber != -1 && RoleMallNumber < 1) || Time < 0)
                {
                    LimtMall._MallTimeLab.text = (ExlDataMgr.GetText(GCGameText_bw.GC_Text_3626)).ToString();
                    LimtMall.Comm_Bt2.enable = false;
                    LimtMall._MallTypes = -1;
                }
                else if (MsllNumber > 0)
                {
                    LimtMall._MallTimeLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3622), MsllNumber);
                    LimtMall.Comm_Bt2.enable = true;
                    LimtMall._MallNum = MsllNumber;
                    RoleMallNum = MsllNumber;
                    LimtMall._MallTypes = 0;
                }
                else if (RoleMallNumber > 0)
                {
                    LimtMall._MallTimeLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3623), RoleMallNumber);
                    LimtMall.Comm_Bt2.enable = true;
                    LimtMall._MallNum = RoleMallNumber;
                    RoleMallNum = RoleMallNumber;
                    LimtMall._MallTypes = 1;
                }
                else if (Time > 0)
                {
                    // Time is split as hours into days and hours: 50 gives 2 days and 2 hours.
                    int Day = Time / 24;
                    int Hour = Time % 24;
                    LimtMall._MallTimeLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3621), Day, Hour);
                    LimtMall.Comm_Bt2.enable = true;
                    LimtMall._MallTypes = 2;
                }
                else if (Time == 0)
                {
                    LimtMall._MallTimeLab.text = (ExlDataMgr.GetText(GCGameText_bw.GC_Text_3625)).ToString();
                    LimtMall.Comm_Bt2.enable = true;
                    LimtMall._MallTypes = 2;
                }
            }
        }
    }

    /// <summary>
    /// Wraps the item name in an NGUI colour tag chosen by ItemLv from 1 to 7, closed with "[-]".
    /// Other levels, or a missing item row, return an empty string.
    /// </summary>
    private string NameColor(int itemid)
    {
        string Name = string.Empty;
        ExlRow_bw ItemField = ExlDataMgr.Item.GetRowByIndex(itemid);
        if (ItemField != null)
        {
            if ((int)ItemField.GetRowField(ExlField_Item.ItemLv) == 1)
            {
                Name = "[a9a9a9]" + ItemField.GetRowField(ExlField_Item.ItemName) + "[-]";
            }
            else if ((int)ItemField.GetRowField(ExlField_Item.ItemLv) == 2)
            {
                Name = "[ffffff]" + ItemField.GetRowField(ExlField_Item.ItemName) + "[-]";
            }
            else if ((int)ItemField.GetRowField(ExlField_Item.ItemLv) == 3)
            {
                Name = "[00ff00]" + ItemField.GetRowField(ExlField_Item.ItemName) + "[-]";
            }
            else if ((int)ItemField.GetRowField(ExlField_Item.ItemLv) == 4)
            {
                Name = "[0070dd]" + ItemField.GetRowField(ExlField_Item.ItemName) + "[-]";
            }
            else if ((int)ItemField.GetRowField(ExlField_Item.ItemLv) == 5)
            {
                Name = "[a335ee]" + ItemField.GetRowField(ExlField_Item.ItemName) + "[-]";
            }
            else if ((int)ItemField.GetRowField(ExlField_Item.ItemLv) == 6)
            {
                Name = "[ff9b00]" + ItemField.GetRowField(ExlField_Item.ItemName) + "[-]";
            }
            else if ((int)ItemField.GetRowField(ExlField_Item.ItemLv) == 7)
            {
                Name = "[ff0000]" + ItemField.GetRowField(ExlField_Item.ItemName) + "[-]";
            }
        }
        return Name;
    }
}
