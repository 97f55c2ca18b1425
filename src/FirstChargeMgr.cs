/*
 * Fills the first-charge activity panel once, at Start, from the FirstChargeReward row chosen by
 * Game.OnlineCurActType. It fills five reward item slots, reads the level limit, shows one of
 * three activity pictures and sets the claim button's text. ClickGetBtn later uses that cached row
 * and limitLv to decide between several actions: open payment, request the reward from the server
 * and close the panel, warn about level, or follow the row's link to a UI panel or a scene. When
 * the type is -1, InitData returns early, so the row stays null and limitLv stays 0 for any later
 * click.
 */
using System;
using UnityEngine;

public class FirstChargeMgr : MonoBehaviour 
{
    //活动图片
    public GameObject ActivityPanel01;
    /// <summary>
    /// Only one of the three pictures is visible at a time; ShowLinkTexture picks it from the row's
    /// Makeup value.
    /// </summary>
    public GameObject ActivityPanel02;
    public GameObject ActivityPanel03;


    //获奖按钮
    public UIButtonText GetBtn;

    //单选按钮
    public UIRadioButton[] RadioBtnList;

    //奖品道具list
    public GameObject[] ItemInfoList;

    //充值button
    public PayControl PayControl;

    /// <summary>
    /// Row cached by InitData and read again by ClickGetBtn for the Button_1 link; null if the
    /// activity type was -1.
    /// </summary>
    private ExlRow_bw info_line;
    /// <summary>
    /// Minimum role level from the row's Lv field. A value of 0 or less turns the level check off
    /// in ClickGetBtn.
    /// </summary>
    private int       limitLv;


	// Use this for initialization
	private void Start ()
	{
        // Start runs once per component, so the panel does not refresh if the activity state
        // changes while it stays open.
        InitData();
	}

    private void OnEnable()
    {

    }

    private void OnDisable()
    {

    }

    private void InitData()
    {   
        //没有类型拿不到数据
        if (Game.OnlineCurActType == -1)
        {
            return;
        }
        // The activity type value is used directly as the row index into the reward table.
        info_line = ExlDataMgr.FirstChargeReward.GetRowByIndex(Game.OnlineCurActType);


        //*奖励1
        string reward_1_1 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_1_1).ToString();
        // int.Parse throws FormatException if the count field's text is not an integer.
        int reward_1_2 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_1_2).ToString());
        // Same selection rule as in FirstChargeBtn: the first candidate id that is usable by any
        // profession or matches 1 << profession, otherwise 0.
        string[] rw_pro1_1 = reward_1_1.Split(',');
        int rw_reward1_1 = 0;
        foreach (string rwstr in rw_pro1_1)
        {
            int rwnum = 0;
            if (int.TryParse(rwstr, out rwnum))
            {
                int rw_pro = (int)(ExlDataMgr.Item.GetField(rwnum, ExlField_Item.UseRole_1) ?? -1);
                if ((rw_pro == -1) || (rw_pro == (1 << Game.ClientRoleInfo.profession)))
                {
                    rw_reward1_1 = rwnum;
                    break;
                }
            }
        }

        // A fresh ClientItem is built from the chosen id; the count is set separately from the
        // slot's second field.
        ClientItem rw_item1 = new ClientItem();
        rw_item1.InitData_bw(rw_reward1_1);
        // ItemInfoList needs at least five entries, each with an ItemPlus_bw somewhere below it. A
        // shorter array throws IndexOutOfRangeException.
        ItemPlus_bw rwitemplus1 = ItemInfoList[0].GetComponentInChildren<ItemPlus_bw>();
        rwitemplus1.SetItem_bw(rw_item1);
        rwitemplus1.SetItemCountNum_bw(reward_1_2);

        //*奖励2
        string reward_2_1 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_2_1).ToString();
        // Slot 2 follows slot 1's steps with its own fields and ItemInfoList[1]; slots 3 to 5
        // below use indexes 2 to 4.
        int reward_2_2 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_2_2).ToString());
        string[] rw_pro2_1 = reward_2_1.Split(',');
        int rw_reward2_1 = 0;
        foreach (string rwstr in rw_pro2_1)
        {
            int rwnum = 0;
            if (int.TryParse(rwstr, out rwnum))
            {
                int rw_pro = (int)(ExlDataMgr.Item.GetField(rwnum, ExlField_Item.UseRole_1) ?? -1);
                if ((rw_pro == -1) || (rw_pro == (1 << Game.ClientRoleInfo.profession)))
                {
                    rw_reward2_1 = rwnum;
                    break;
                }
            }
        }

        ClientItem rw_item2 = new ClientItem();
        rw_item2.InitData_bw(rw_reward2_1);
        ItemPlus_bw rwitemplus2 = ItemInfoList[1].GetComponentInChildren<ItemPlus_bw>();
        rwitemplus2.SetItem_bw(rw_item2);
        rwitemplus2.SetItemCountNum_bw(reward_2_2);

        //*奖励3
        string reward_3_1 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_3_1).ToString();
        int reward_3_2 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_3_2).ToString());
        string[] rw_pro3_1 = reward_3_1.Split(',');
        int rw_reward3_1 = 0;
        foreach (string rwstr in rw_pro3_1)
        {
            int rwnum = 0;
            if (int.TryParse(rwstr, out rwnum))
            {
                int rw_pro = (int)(ExlDataMgr.Item.GetField(rwnum, ExlField_Item.UseRole_1) ?? -1);
                if ((rw_pro == -1) || (rw_pro == (1 << Game.ClientRoleInfo.profession)))
                {
                    rw_reward3_1 = rwnum;
                    break;
                }
            }
        }

        ClientItem rw_item3 = new ClientItem();
        rw_item3.InitData_bw(rw_reward3_1);
        ItemPlus_bw rwitemplus3 = ItemInfoList[2].GetComponentInChildren<ItemPlus_bw>();
        rwitemplus3.SetItem_bw(rw_item3);
        rwitemplus3.SetItemCountNum_bw(reward_3_2);

        //*奖励4
        string reward_4_1 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_4_1).ToString();
        int reward_4_2 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_4_2).ToString());
        string[] rw_pro4_1 = reward_4_1.Split(',');
        int rw_reward4_1 = 0;
        foreach (string rwstr in rw_pro4_1)
        {
            int rwnum = 0;
            if (int.TryParse(rwstr, out rwnum))
            {
                int rw_pro = (int)(ExlDataMgr.Item.GetField(rwnum, ExlField_Item.UseRole_1) ?? -1);
                if ((rw_pro == -1) || (rw_pro == (1 << Game.ClientRoleInfo.profession)))
                {
                    rw_reward4_1 = rwnum;
                    break;
                }
            }
        }

        ClientItem rw_item4 = new ClientItem();
        rw_item4.InitData_bw(rw_reward4_1);
        ItemPlus_bw rwitemplus4 = ItemInfoList[3].GetComponentInChildren<ItemPlus_bw>();
        rwitemplus4.SetItem_bw(rw_item4);
        rwitemplus4.SetItemCountNum_bw(reward_4_2);

        //*奖励5
        string reward_5_1 = info_line.GetRowField(ExlField_FirstChargeReward.Reward_5_1).ToString();
        int reward_5_2 = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Reward_5_2).ToString());
        string[] rw_pro5_1 = reward_5_1.Split(',');
        int rw_reward5_1 = 0;
        foreach (string rwstr in rw_pro5_1)
        {
            int rwnum = 0;
            if (int.TryParse(rwstr, out rwnum))
            {
                int rw_pro = (int)(ExlDataMgr.Item.GetField(rwnum, ExlField_Item.UseRole_1) ?? -1);
                if ((rw_pro == -1) || (rw_pro == (1 << Game.ClientRoleInfo.profession)))
                {
                    rw_reward5_1 = rwnum;
                    break;
                }
            }
        }

        ClientItem rw_item5 = new ClientItem();
        rw_item5.InitData_bw(rw_reward5_1);
        ItemPlus_bw rwitemplus5 = ItemInfoList[4].GetComponentInChildren<ItemPlus_bw>();
        rwitemplus5.SetItem_bw(rw_item5);
        rwitemplus5.SetItemCountNum_bw(reward_5_2);

        // Cached for ClickGetBtn's level check.
        limitLv = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Lv).ToString());

        //*活动图片
        int makeup = int.Parse(info_line.GetRowField(ExlField_FirstChargeReward.Makeup).ToString());
        // Makeup 1, 2 or 3 shows the matching picture; any other value leaves all three hidden.
        ShowLinkTexture(makeup);

        //*可领取按钮
        string buttonStr = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3612);
        // The default text from the game text table is replaced by the row's own Button text only
        // while the reward value is 0.
        if (Game.OnlineCurActReward == 0)
        {
            buttonStr = info_line.GetRowField(ExlField_FirstChargeReward.Button).ToString();
        }
        GetBtn.SetText(buttonStr);
    }

    private void ShowLinkTexture(int type)
    {
        // All three are hidden first so that only the selected picture, or none, remains visible.
        ActivityPanel01.SetActive(false);
        ActivityPanel02.SetActive(false);
        ActivityPanel03.SetActive(false);

        switch(type)
        {
            case 1:
                ActivityPanel01.SetActive(true);
                break;
            case 2:
                ActivityPanel02.SetActive(true);
                break;
            case 3:
                ActivityPanel03.SetActive(true);
                break;
            default:
                break;
        }
    }


    #region 点击按钮
    /// <summary>
    /// Type 10 is handled on its own: with reward 0 it opens payment, otherwise it requests the
    /// reward. Other types request the reward only when the reward value is exactly 1. Otherwise
    /// they either show the level warning or follow the row's link.
    /// </summary>
    private void ClickGetBtn()
    {
        #region 判断按钮状态
        //发送领一元钱奖励
        if (Game.OnlineCurActType == 10)
        {
            if (Game.OnlineCurActReward == 0)
            {
                // Only the pay flow is started here; the panel stays open.
                PayControl.OnPayBtnClick();
            }
            else
            {
                // Destroy takes effect at the end of the frame, after the request has been sent.
                GameSendMsg.SendGetFirstChargeReward(Game.OnlineCurActType);
                Destroy(gameObject);
            }
            return;
        }

        //((1元钱都查过了))
        //可领取
        if (Game.OnlineCurActReward == 1)
        {
            // Reward value 1 means claimable for types other than 10; any other value falls to the
            // level check and link below.
            GameSendMsg.SendGetFirstChargeReward(Game.OnlineCurActType);
            Destroy(gameObject);
        }
        else
        {
            //达标界面弹出等级不足提示
            if (limitLv > 0 && Game.ClientRoleInfo.role_level < limitLv)
            {
                // Shown when limitLv is positive and the role level is below it; the warning text
                // is formatted with limitLv.
                MessageBox lvNotEnough = new MessageBox();
                lvNotEnough.ShowSingleBtn(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_8000), limitLv), gameObject);
            }
            else
            {
                // Both prefixes "Panel:" and "Scene:" are 6 characters, so Substring(6) strips
                // either when the link starts with it. Example: "Panel:Bag,Equip" opens panel
                // "Bag" and selects tab "Equip". A link with neither prefix does nothing and the
                // panel stays open.
                string linkstr = info_line.GetRowField(ExlField_FirstChargeReward.Button_1).ToString();


                //跳转目标
                if (linkstr.Contains("Panel:"))
                {
                    //*打开face_prefab
                    string par4 = linkstr.Substring(6);
                    // RemoveEmptyEntries makes "Panel:Bag," yield one entry, so no tab is
                    // selected; an empty remainder would leave no entry at index 0.
                    string[] resultPanelandTab = par4.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
                    string panelName = resultPanelandTab[0];
                    GameObject commonuiobj = GameObject.Find("UI Root (2D)");
                    // The tab is selected after OpenNewPanelPrefab_bw because
                    // SelectTabBtnInCurPanel acts on whichever panel is current.
                    UICommonCtrl uictrl = commonuiobj.GetComponentInChildren<UICommonCtrl>();
                    uictrl.OpenNewPanelPrefab_bw(panelName);

                    //打开子目录
                    if (resultPanelandTab.Length > 1)
                    {
                        string tabLabel = resultPanelandTab[1];
                        uictrl.SelectTabBtnInCurPanel(tabLabel);
                    }

                    Destroy(gameObject);
                }

                //*切换场景
                else if (linkstr.Contains("Scene:"))
                {
                    string linkOpertionStr = linkstr.Substring(6);
                    // The rest of the link text is the scene name, loaded asynchronously with the
                    // feature-system client status.
                    Singleton<Game>.Instance.LoadSceneLevelAsync_bw(linkOpertionStr, GameClientStatus_bw.E_CS_FeatureSystem);
                    Destroy(gameObject);
                }
            }
        }

        #endregion
    }
    #endregion
}
