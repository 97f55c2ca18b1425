/*
 * Fills a VIP reward panel: VIPAward shows the amount spent, finds the VipReward row whose index
 * matches, and hands each of its seven slots to vipTe. vipTe picks one item id from the slot's
 * comma-separated spec by profession and passes it to CreatItem, which shows the item and count in
 * the matching Itemplu cell. The parsed ids and chosen item pass between these methods through
 * shared fields, not return values.
 */
using UnityEngine;


/// <summary>
/// Vip升级时赠送奖励和Vip升级等
/// </summary>

public class VIP_Upgrade : MonoBehaviour {

    public int MoneyCoust; //已用金额
    public UILabel MoneyCoustLab;  //已用金额lab
    public GameObject FistBt;
    public UISlicedSprite Background; //背景框
    public UILabel label;
    public UISprite VIP;
    public UILabel VIP_leve; //玩家等级
    public UILabel vipLevelup_Label;
    public UILabel function_Label1;
    public GameObject TextTips;



    /// <summary>
    /// Needs at least seven cells, because VIPAward fills slots 0 to 6.
    /// </summary>
    public BattleItemCell[] Itemplu;

    /// <summary>
    /// Each pair holds the spec string and count read from the row for one slot.
    /// </summary>
    private string V_1_1; private int V_1_2;
    private string V_2_1; private int V_2_2;
    private string V_3_1; private int V_3_2;
    private string V_4_1; private int V_4_2;
    private string V_5_1; private int V_5_2;
    private string V_6_1; private int V_6_2;
    private string V_7_1; private int V_7_2;
    private string V_8_1; private int V_8_2;
    private string V_9_1; private int V_9_2;
    private string V_10_1; private int V_10_2;
    /// <summary>
    /// Scratch ids parsed by vipTe; they are reset to 0 on each call, so a missing entry reads as
    /// 0.
    /// </summary>
    private int v_x_1;
    private int v_x_2;
    private int v_x_3;
    private int ItemId;


	void Start () {
	
	}

	
	void Update () {
	

	}


    //=拆分VIP的匹配信息=//
    void vipTe(int i, string Vip_Desc, int V_xx_2) {
        // A spec like "101,102,103" gives three ids; int.Parse throws on any non-numeric piece,
        // including an empty one from a trailing comma, and pieces after the third are ignored.
        string[] oneText = Vip_Desc.Split(new char[] { ',' });
        int _switch = 0;
        v_x_1 = 0;
        v_x_2 = 0;
        v_x_3 = 0;
        foreach (string text in oneText)
        {
            if (_switch == 0)
            {
                v_x_1 = int.Parse(text.ToString());
            }
            if (_switch == 1)
            {
                v_x_2 = int.Parse(text.ToString());
            }
            if (_switch == 2)
            {
                v_x_3 = int.Parse(text.ToString());
            }
            _switch++;
        }
        //====职业判断===//
        if (v_x_2 != 0)
        {
            if (Game.ClientRoleInfo.profession == (int)PLAYERCLASS.WARRIOR)
            {
                ItemId = v_x_1;
                v_x_1 = 0;
            }
            if (Game.ClientRoleInfo.profession == (int)PLAYERCLASS.ASSASSIN)
            {
                ItemId = v_x_2;
                v_x_2 = 0;
            }
            if (Game.ClientRoleInfo.profession == (int)PLAYERCLASS.MAGE)
            {
                ItemId = v_x_3;
                v_x_3 = 0;
            }

        }
        else {
            ItemId = v_x_1;
        }
        //===赠送数量===//
        CreatItem(i, V_xx_2, ItemId);

    }
    //=配置物品数据=//
    void CreatItem(int i, int V_x_2, int ItemId) {
       
        // An id with no row in the item table shows nothing, so the cell keeps whatever it showed
        // before.
        ExlRow_bw item = ExlDataMgr.Item.GetRowByIndex(ItemId);
        if (item != null)
        {
            ClientItem clientItem = new ClientItem();
            clientItem.InitData_bw(ItemId);
            Itemplu[i].SetItem(clientItem);
            // The count goes into the first UILabel among the cell's children.
            Itemplu[i].GetComponentInChildren<UILabel>().text = V_x_2.ToString();
            Itemplu[i].GetComponentInChildren<UILabel>().depth = 1026;
        }
    }
    /// <summary>
    /// 打开界面刷新数据
    /// </summary>
    /// <param name="index"></param>
    public void VIPAward(int index)
    {
        MoneyCoustLab.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9529), MoneyCoust);
        // Rows 1 through the row count are walked, but only the row whose index equals index is
        // used, so an index outside that range changes no cells.
        for (int i = 1; i <= ExlDataMgr.VipReward.GetRowCount(); i++)
        {
            ExlRow_bw vip = ExlDataMgr.VipReward.GetRowByIndex(i);
         
            if (vip != null && i == index)
            {
                // Each slot is a spec string plus a count; the casts throw if the fields hold
                // other types.
                V_1_1 = (string)vip.GetRowField(ExlField_VipReward.Reward_1_1); V_1_2 = (int)vip.GetRowField(ExlField_VipReward.Reward_1_2);
                vipTe(0, V_1_1, V_1_2);

                V_2_1 = (string)vip.GetRowField(ExlField_VipReward.Reward_2_1); V_2_2 = (int)vip.GetRowField(ExlField_VipReward.Reward_2_2);
                vipTe(1, V_2_1, V_2_2);

                V_3_1 = (string)vip.GetRowField(ExlField_VipReward.Reward_3_1); V_3_2 = (int)vip.GetRowField(ExlField_VipReward.Reward_3_2);
                vipTe(2, V_3_1, V_3_2);

                V_4_1 = (string)vip.GetRowField(ExlField_VipReward.Reward_4_1); V_4_2 = (int)vip.GetRowField(ExlField_VipReward.Reward_4_2);
                vipTe(3, V_4_1, V_4_2);

                V_5_1 = (string)vip.GetRowField(ExlField_VipReward.Reward_5_1); V_5_2 = (int)vip.GetRowField(ExlField_VipReward.Reward_5_2);
                vipTe(4, V_5_1, V_5_2);

                V_6_1 = (string)vip.GetRowField(ExlField_VipReward.Reward_6_1); V_6_2 = (int)vip.GetRowField(ExlField_VipReward.Reward_6_2);
                vipTe(5, V_6_1, V_6_2);

                V_7_1 = (string)vip.GetRowField(ExlField_VipReward.Reward_7_1); V_7_2 = (int)vip.GetRowField(ExlField_VipReward.Reward_7_2);
                vipTe(6, V_7_1, V_7_2);
            }
        }
    }
   
  

}
