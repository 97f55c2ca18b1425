/*
 * Drives the VIP screen. It shows the player's level, progress toward the next level, current
 * perks, and a pager over the per-level reward panels in Vip_grade. Awake sets default labels.
 * Start then reads the player's level and spend from Game.VipMgr, marks each panel claimable or
 * greyed from a bit field, and fills the texts from the Vip and VipReward tables. A claim
 * confirmed through GainVIPAwardEvt greys the matching panel and shows a message box.
 */
using UnityEngine;
using System;

public class VIP : MonoBehaviour
{
    public GameObject Daily_giftbag;
    public GameObject Upgrade_giftbag;
    public UILabel function_Label1;
    public UILabel function_Label2;
    public UILabel vip_leveNumber;
    public UILabel vipLevelup_Label;
    public UILabel vip_leveUp;
    public UITexture vip_Texter2D;
    public UISlider vip_Slider;
    public UIImageButton HuaDongBtnLift;
    public UIImageButton HuaDongBtnRight;
    public VIP_Upgrade[] Vip_grade;
    private int viplevel;
    private int Cost;
    private int CurCost;
    /// <summary>
    /// Index of the Vip_grade panel now shown; the pager keeps it within 0 to 11.
    /// </summary>
    private int index;
    private ExlRow_bw lineCost;

    void HuaDongBtn(GameObject obj)
    {
        // Resets the first perk label on every panel to its local origin before switching pages.
        for (int i = 0; i < Vip_grade.Length; i++)
        {
            Vip_grade[i].function_Label1.transform.localPosition = new Vector3(0, 0, 0);
        }
        VIPHuaDongBtn HDbtn = obj.GetComponent<VIPHuaDongBtn>();
        // The direction comes from the VIPHuaDongBtn name field, not the GameObject name. Any
        // other value leaves index unchanged and toggles no panel.
        if (HDbtn.name == "Lift")
        {
            index--;
            HuaDongBtnRight.enable = true;
            // Clamps at 0. For example, from index 1 one press gives 0 and disables the left
            // button.
            if (index <= 0)
            {
                index = 0;
                HuaDongBtnLift.enable = false;
            }
            for (int i = 0; i < Vip_grade.Length; i++)
            {
                if (i == index)
                {
                    Vip_grade[i].gameObject.SetActive(true);
                }
                else
                {
                    Vip_grade[i].gameObject.SetActive(false);
                }
            }

        }
        else if (HDbtn.name == "Right")
        {
            index++;
            HuaDongBtnLift.enable = true;
            // Clamps at 11; reaching 11 disables the right button.
            if (index >= 11)
            {
                index = 11;
                HuaDongBtnRight.enable = false;
            }
            for (int i = 0; i < Vip_grade.Length; i++)
            {
                if (i == index)
                {
                    Vip_grade[i].gameObject.SetActive(true);
                }
                else
                {
                    Vip_grade[i].gameObject.SetActive(false);
                }
            }

        }
    }


    /// <summary>
    /// Shows only the panel for the player's own level (index viplevel - 1, or 0 at level 0) and
    /// sets both pager buttons to match that position.
    /// </summary>
    void UpgiftTrue()
    {
        for (int i = 0; i < Vip_grade.Length; i++)
        {
            Vip_grade[i].gameObject.SetActive(false);
        }
        if (viplevel > 0)
        {
            Vip_grade[viplevel - 1].gameObject.SetActive(true);
            index = viplevel - 1;
            if (index == 0)
            {
                HuaDongBtnLift.enable = false;
                HuaDongBtnRight.enable = true;

            }
            else if (index == 11)
            {
                HuaDongBtnLift.enable = true;
                HuaDongBtnRight.enable = false;

            }
            else
            {
                HuaDongBtnLift.enable = true;
                HuaDongBtnRight.enable = true;
            }
        }
        else
        {
            Vip_grade[0].gameObject.SetActive(true);
            index = 0;
            HuaDongBtnLift.enable = false;
            HuaDongBtnRight.enable = true;

        }
    }

    void CreatVipXiang()
    {
        for (int i = 0; i < Vip_grade.Length; i++)
        {
            // Panel i takes its perk text from Vip row i + 1 and its price from row i + 2. If row
            // i + 2 is missing, MoneyCoust keeps its earlier value.
            ExlRow_bw lineOld = ExlDataMgr.Vip.GetRowByIndex(i + 1);
            ExlRow_bw lineNew = ExlDataMgr.Vip.GetRowByIndex(i + 2);
            if (lineOld != null)
            {

                VIP_Upgrade Upgrade = Vip_grade[i].GetComponent<VIP_Upgrade>();
                Upgrade.function_Label1.text = (string)lineOld.GetRowField(ExlField_Vip.VipText);
                if (lineNew != null)
                {
                    Upgrade.MoneyCoust = (int)lineNew.GetRowField(ExlField_Vip.Charge);
                }
                // VIPAward receives this panel's 1-based level, i + 1.
                Upgrade.VIPAward(i + 1);
            }

        }
        Upgrade_giftbag.SetActiveRecursively(false);
    }

    void Awake()
    {
        Daily_giftbag.SetActiveRecursively(true);
        for (int i = 0; i < Vip_grade.Length; i++)
        {
            // Every panel starts with text 3030. Award_Vip, called from Start, later replaces it
            // with text 3029 on claimed levels.
            Vip_grade[i].label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3030);
        }
    }
    void Start()
    {
        Singleton<Game>.Instance.GainVIPAwardEvt += this.GoAwardVipGain;
        HuaDongBtnLift.enable = false;			//初始化时使往前按钮不可按
        viplevel = Game.VipMgr.Vip.Level;							// 获取账户等级
        // Called right after viplevel is read, because it compares each panel against that level.
        Award_Vip();							//判断VIP的领取状态
        CurCost = Game.VipMgr.CurCost;
        // From level 12 up there is no next level, so row 13 supplies Cost and the upgrade prompts
        // are hidden.
        if (viplevel >= 12)		//判断是否满（玩家当前vip等级>=所有vip等级
        {
            lineCost = ExlDataMgr.Vip.GetRowByIndex(13);
            vip_leveUp.gameObject.SetActive(false);			//升级红色文字隐藏
            vipLevelup_Label.gameObject.SetActive(false);
        }
        else
        {
            // Uses the next level's charge; for example, level 3 reads row 5.
            lineCost = ExlDataMgr.Vip.GetRowByIndex(viplevel + 2);

        }
        Cost = (int)lineCost.GetRowField(ExlField_Vip.Charge);
        vip_leveNumber.text = " " + viplevel.ToString();		// vip 等级
        vipLevelup_Label.text = String.Format(ExlDataMgr.GetText(9143), viplevel + 1);		// vip升级文字修改(xxxvip)	
        // Shows the remaining spend and the next level. For example, CurCost 150 with Cost 600
        // shows 450 still to spend and puts the slider at 0.25.
        vip_leveUp.text = String.Format(ExlDataMgr.GetText(9075), Cost - CurCost, viplevel + 1);	// vip升级数值显示
        vip_Slider.sliderValue = (float)CurCost / Cost;				// vip升级进度条
        vipTe();
        Grade();					// VIP升级界面礼包等级名字
        CreatVipXiang();			// VIP升级界面礼包特性描述

    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.GainVIPAwardEvt -= this.GoAwardVipGain;
    }

    /// <summary>
    /// vip领取奖励回调消息
    /// </summary>
    void GoAwardVipGain(int Viplevel)
    {
        // Matches panels by the number in their VIP_leve label; int.Parse throws if a label is not
        // a plain integer.
        foreach (VIP_Upgrade item in Vip_grade)
        {
            int vipLevel = int.Parse(item.VIP_leve.text.ToString());
            if (vipLevel == Viplevel)
            {
                item.Background.spriteName = "huise";	//无法领取
                BoxCollider box = item.FistBt.GetComponent<BoxCollider>();
                box.enabled = false;
                item.label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029);
                CreatMsgBox(item);

            }
        }

    }

    /// <summary>
    /// 判断是否领取成功，创建msgbox
    /// </summary>
    void CreatMsgBox(VIP_Upgrade Garade)
    {
        string msgbox = string.Empty;
        string title = ExlDataMgr.GetText(9175);
        string body = ExlDataMgr.GetText(9174);
        GameObject messageBox;
        // The body format receives the panel's reward name, which Grade filled in from VipReward.
        msgbox = string.Format(body, Garade.vipLevelup_Label.text.ToString());
        // This VIP object is passed as both GameObject arguments to AutoMessageBox.Show.
        messageBox = gameObject;
        AutoMessageBox Box = new AutoMessageBox();
        Box.Show(msgbox, title, messageBox, messageBox);
    }
    void SetTextTip(GameObject TextTips)
    {
        TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9173), Color.green, new Vector3(0, 20, 0));
    }

    void Update()
    {

    }

    void CreatItem()
    {
        ExlRow_bw lineItem = ExlDataMgr.Item.GetRowByIndex(30009);
        if (lineItem != null)
        {
            string icon = lineItem.GetRowField(ExlField_Item.ItemIcon).ToString();
            UITexture background = vip_Texter2D;
            background.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(icon, background);
            BattleItemCell battleItemCell = this.gameObject.GetComponentInChildren<BattleItemCell>();
            battleItemCell.SetItemProtoInfo_bw(30009);
        }
    }

    /// <summary>
    /// 获取vip特性
    /// </summary>
    void vipTe()
    {
        ExlRow_bw line = ExlDataMgr.Vip.GetRowByIndex(viplevel + 1);
        string text = (string)line.GetRowField(ExlField_Vip.VipText);
        // VipText holds perks separated by '@'. Only the first two parts reach the two labels, and
        // a missing part leaves its label unchanged.
        string[] texter2D = text.Split('@');
        int i = 0;
        foreach (var item in texter2D)
        {
            if (i == 0)
            {
                function_Label1.text = item.ToString();
            }
            if (i == 1)
            {
                function_Label2.text = item.ToString();
            }
            i++;
        }
    }
    /// <summary>
    /// 获取vip等级文本
    /// </summary>

    void Grade()
    {

        foreach (VIP_Upgrade Garade in Vip_grade)
        {
            int viplvel = int.Parse(Garade.VIP_leve.text.ToString());
            // The level shown on each panel is used directly as the VipReward row index.
            ExlRow_bw line = ExlDataMgr.VipReward.GetRowByIndex(viplvel);
            Garade.vipLevelup_Label.text = (string)line.GetRowField(ExlField_VipReward.VipText);

        }
    }
    /// <summary>
    /// vip奖励领取状态
    /// </summary>
    void Award_Vip()
    {
        // Claim state is a bit field in which bit i set means level i + 1 was claimed. For
        // example, 5 gives "101": levels 1 and 3 are claimed, level 2 is not.
        int Field = Singleton<Game>.Instance.GainDataCountByID_bw(GCPlayerCount_bw.GC_Vip_Award_State);
        string binaryStr_local = System.Convert.ToString(Field, 2);
        // Covers one panel for every Vip row but one, so Vip_grade must hold at least
        // GetRowCount() - 1 panels.
        for (int i = 0; i < ExlDataMgr.Vip.GetRowCount() - 1; i++)
        {
            int ii = i + 1;
            if (ii > viplevel)						//判断是否可领取（判断是否大于当前vip等级）
            {
                Vip_grade[i].Background.spriteName = "huise";	//无法领取
                BoxCollider box = Vip_grade[i].FistBt.GetComponent<BoxCollider>();
                box.enabled = false;
            }
            else
            {
                bool flag = false;	//判断是否领取（判断二进制是否为“1”）
                // Binary strings drop leading zeros, so bits beyond the string's length count as
                // unclaimed.
                if (i < binaryStr_local.Length)
                {
                    // Reads from the right end, the least significant bit, for index i.
                    flag = System.Convert.ToBoolean(System.Convert.ToInt32(new string(binaryStr_local[binaryStr_local.Length - i - 1], 1)));
                }
                if (flag)
                {
                    Vip_grade[i].Background.spriteName = "huise";//无法领取
                    BoxCollider box = Vip_grade[i].FistBt.GetComponent<BoxCollider>();
                    box.enabled = false;
                    Vip_grade[i].label.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029);

                }

            }
        }


    }
}
