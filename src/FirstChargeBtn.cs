/*
 * Shows or hides the first-charge button and its effect object according to Game.OnlineCurActType
 * and Game.OnlineCurActReward, and shows a reward summary popup when the reward event fires.
 * OnEnable hides both objects, refreshes them from the current state, and subscribes RefreshBtn
 * and GetReward to events on the Game singleton; OnDisable removes the same two handlers.
 * ShowAwardBox reads the FirstChargeReward row for the current activity type. For each of five
 * reward slots it picks an item id that fits the player's profession, formats the slot with
 * GetAwardStr, joins the results with commas and shows them in a message box on the hall UI.
 */
using System;
using UnityEngine;

public class FirstChargeBtn : MonoBehaviour
{
    /// <summary>
    /// Effect object that always changes together with FirstChargeObj: every place in this class
    /// that sets one sets the other to the same state.
    /// </summary>
    public GameObject  Gbeffect;
    public GameObject  FirstChargeObj;
    /// <summary>
    /// Sprite whose spriteName is swapped by RefreshBtn to match the activity type and reward
    /// state.
    /// </summary>
    public UISlicedSprite LabelTex;

    void OnEnable()
    {
        // Hiding first matters because RefreshBtn's default branch leaves visibility untouched, so
        // an unrecognised activity type ends up hidden rather than keeping a stale state.
        FirstChargeObj.SetActive(false);
        Gbeffect.SetActive(false);
        RefreshBtn();
        // These subscriptions must stay paired with the removals in OnDisable. Otherwise the
        // long-lived singleton keeps calling handlers on a disabled or destroyed component.
        Singleton<Game>.Instance.UserFirstChargeEvt += this.RefreshBtn;
        Singleton<Game>.Instance.UserFirstChargeRewardEvt += this.GetReward;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.UserFirstChargeEvt -= this.RefreshBtn;
        Singleton<Game>.Instance.UserFirstChargeRewardEvt -= this.GetReward;
    }

    //刷新按钮状态
    void RefreshBtn()
    {
        // Type -1 hides everything. Types 10, 20 and 30 show the button with a type-specific
        // sprite while the reward value is 0, and the shared "lingqu_1" sprite for any non-zero
        // value. Any other type changes nothing.
        switch (Game.OnlineCurActType)
        {
            case -1:
                FirstChargeObj.SetActive(false);
                Gbeffect.SetActive(false);
                break;
            case 10:
                // Only exactly 0 selects the type's own sprite; 1, 2 or any other non-zero reward
                // value falls to the else branch.
                if (Game.OnlineCurActReward == 0)
                {
                    FirstChargeObj.SetActive(true);
                    Gbeffect.SetActive(true);
                    LabelTex.spriteName = "fanli_1";
                }
                else
                {
                    FirstChargeObj.SetActive(true);
                    Gbeffect.SetActive(true);
                    LabelTex.spriteName = "lingqu_1";
                }
                break;
            case 20:
                if (Game.OnlineCurActReward == 0)
                {
                    FirstChargeObj.SetActive(true);
                    Gbeffect.SetActive(true);
                    LabelTex.spriteName = "huiyuan_1";
                }
                else
                {
                    FirstChargeObj.SetActive(true);
                    Gbeffect.SetActive(true);
                    LabelTex.spriteName = "lingqu_1";
                }
                break;
            case 30:
                if (Game.OnlineCurActReward == 0)
                {
                    FirstChargeObj.SetActive(true);
                    Gbeffect.SetActive(true);
                    LabelTex.spriteName = "yisheng_1";
                }
                else
                {
                    FirstChargeObj.SetActive(true);
                    Gbeffect.SetActive(true);
                    LabelTex.spriteName = "lingqu_1";
                }
                break;
            default:
                break;
        }
    }

    //获得奖励
    void GetReward()
    {
        // The popup is built first. The button and effect are then hidden even if the hall UI was
        // not found and no popup appeared.
        ShowAwardBox();

        //领取后刷新
        FirstChargeObj.SetActive(false);
        Gbeffect.SetActive(false);
    }

    void ShowAwardBox()
    {
        // Popup title from the game text table; the body text is built in buffStr below.
        string tileStr     = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9142);
        string buffStr     = string.Empty;

        //*奖励1

        //类型：数量
        ExlRow_bw rowInfo = ExlDataMgr.FirstChargeReward.GetRowByIndex(Game.OnlineCurActType);
        // The row index is the current activity type itself. The int.Parse calls below throw
        // FormatException if a table field's text is not an integer.
        int reward_1_1_type = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.RewardType_1).ToString());
        string reward_1_1 = rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_1_1).ToString();
        // Reward_1_1 holds comma-separated candidate item ids. The loop keeps the first id that
        // parses and whose UseRole_1 is missing or equals the player's profession bit. Example:
        // profession 2 gives 1 << 2 = 4, so for "1001,1002", where 1001 has UseRole_1 1 and 1002
        // has 4, it picks 1002. If nothing matches, or the field is empty (Split yields one empty
        // entry that fails TryParse), the id stays 0.
        string[] rw_pro1_1 = reward_1_1.Split(',');
        int rw_reward1_1 = 0;
        foreach (string rwstr in rw_pro1_1)
        {
            int rwnum = 0;
            if (int.TryParse(rwstr, out rwnum))
            {
                // A missing field becomes -1 through ??, so an item without a UseRole_1 value
                // counts as usable by every profession.
                int rw_pro = (int)(ExlDataMgr.Item.GetField(rwnum, ExlField_Item.UseRole_1) ?? -1);
                if ((rw_pro == -1) || (rw_pro == (1 << Game.ClientRoleInfo.profession)))
                {
                    rw_reward1_1 = rwnum;
                    break;
                }
            }
        }

        // Second field of the slot, passed to GetAwardStr as parma2; it is shown only by the item
        // reward type.
        int reward_1_2 = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_1_2).ToString());
        string awardStr = GetAwardStr(reward_1_1_type, rw_reward1_1, reward_1_2);
        // Empty entries are skipped. Each later slot adds its comma only when its own text is
        // non-empty, so empty slots add no separators.
        if (!string.IsNullOrEmpty(awardStr))
        {
            buffStr += awardStr;
        }

        //*奖励2
        //类型：数量
        int reward_2_1_type = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.RewardType_2).ToString());
        // Slot 2 repeats slot 1's profession-based selection and formatting using its own table
        // fields; slots 3 to 5 below follow the same pattern.
        string reward_2_1 = rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_2_1).ToString();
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

        int reward_2_2 = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_2_2).ToString());
        string awardStr2 = GetAwardStr(reward_2_1_type, rw_reward2_1, reward_2_2);
        if (!string.IsNullOrEmpty(awardStr2))
        {
            // The separator goes before each later non-empty entry, never after, so the string has
            // no trailing comma.
            buffStr += ",";
            buffStr += awardStr2;
        }

        //*奖励3
        //类型：数量
        int reward_3_1_type = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.RewardType_3).ToString());
        string reward_3_1 = rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_3_1).ToString();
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

        int reward_3_2 = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_3_2).ToString());
        string awardStr3 = GetAwardStr(reward_3_1_type, rw_reward3_1, reward_3_2);
        if (!string.IsNullOrEmpty(awardStr3))
        {
            buffStr += ",";
            buffStr += awardStr3;
        }

        //*奖励4
        //类型：数量
        int reward_4_1_type = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.RewardType_4).ToString());
        string reward_4_1 = rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_4_1).ToString();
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

        int reward_4_2 = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_4_2).ToString());
        string awardStr4 = GetAwardStr(reward_4_1_type, rw_reward4_1, reward_4_2);
        if (!string.IsNullOrEmpty(awardStr4))
        {
            buffStr += ",";
            buffStr += awardStr4;
        }

        //*奖励5
        //类型：数量
        int reward_5_1_type = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.RewardType_5).ToString());
        string reward_5_1 = rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_5_1).ToString();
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

        int reward_5_2 = int.Parse(rowInfo.GetRowField(ExlField_FirstChargeReward.Reward_5_2).ToString());
        string awardStr5 = GetAwardStr(reward_5_1_type, rw_reward5_1, reward_5_2);
        if (!string.IsNullOrEmpty(awardStr5))
        {
            buffStr += ",";
            buffStr += awardStr5;
        }

        //*弹出确认框
        GameObject objmsg = GameObject.Find("GameHallUI(Clone)"); ;
        // GameObject.Find matches only active objects by exact name ("(Clone)" is the suffix Unity
        // gives instantiated prefabs). If the hall UI is absent, no popup is shown.
        if (objmsg != null)
        {
            AutoMessageBox messageBox = new AutoMessageBox();
            messageBox.Show(buffStr, tileStr, objmsg, objmsg, -500);

        }
    }

    //拼接奖励字符串 
    private string GetAwardStr(int awardTypeId, int parma1, int parma2)
    {
        // Stays empty for any type outside 1 to 9. Callers treat an empty result as "add nothing".
        string itemStr = string.Empty;
        // Types 1, 2 and 4 to 9 format a text-table label followed by parma1 inside a "[ffd205]"
        // colour tag closed by "[-]". Type 3 looks up the item row with id parma1 and writes its
        // name in a colour chosen by ItemLv, then "*" and the count parma2. Example: level 4,
        // count 2 gives "[0070dd]" + name + "[-]*2".
        switch (awardTypeId)
        {
            case 1:         //绑钻
                {
                    // {1:d} prints the integer in plain decimal form.
                    itemStr = String.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003), parma1);
                    break;
                }
            case 2:         //钻石
                {
                    itemStr = String.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004), parma1);
                    break;
                }
            case 3:         //道具
                {
                    //[00ff00]乌尼拉[-]*1
                    ExlRow_bw rw_item = ExlDataMgr.Item.GetRowByIndex(parma1);
                    // Only item levels 3 to 7 have a colour branch. Any other level leaves itemStr
                    // empty, so the item is dropped from the popup. The (int) unboxing throws if
                    // the field is not stored as an int.
                    if ((int)rw_item.GetRowField(ExlField_Item.ItemLv) == 3)
                    {
                        itemStr += "[00ff00]" + rw_item.GetRowField(ExlField_Item.ItemName) + "[-]" + "*" + parma2;
                    }
                    else if ((int)rw_item.GetRowField(ExlField_Item.ItemLv) == 4)
                    {
                        itemStr += "[0070dd]" + rw_item.GetRowField(ExlField_Item.ItemName) + "[-]" + "*" + parma2;
                    }
                    else if ((int)rw_item.GetRowField(ExlField_Item.ItemLv) == 5)
                    {
                        itemStr += "[a335ee]" + rw_item.GetRowField(ExlField_Item.ItemName) + "[-]" + "*" + parma2;
                    }
                    else if ((int)rw_item.GetRowField(ExlField_Item.ItemLv) == 6)
                    {
                        itemStr += "[ff9b00]" + rw_item.GetRowField(ExlField_Item.ItemName) + "[-]" + "*" + parma2;
                    }
                    else if ((int)rw_item.GetRowField(ExlField_Item.ItemLv) == 7)
                    {
                        itemStr += "[ff0000]" + rw_item.GetRowField(ExlField_Item.ItemName) + "[-]" + "*" + parma2;
                    }
                    break;
                }
            case 4:         //经验
                {
                    itemStr = String.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005), parma1);
                    break;
                }
            case 5:         //潜能
                {
                    itemStr = String.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006), parma1);
                    break;
                }
            case 6:         //赠金卡
                {
                    itemStr = String.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_7006), parma1);
                    break;
                }
            case 7:         //史诗卡
                {
                    itemStr = String.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_6005), parma1);
                    break;
                }
            case 8:         //声望
                {
                    itemStr = String.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_43), parma1);
                    break;
                }
            case 9:         //爵位点
                {
                    itemStr = String.Format("{0}[ffd205]{1:d}[-]", ExlDataMgr.GetText(GCGameText_bw.GC_Text_9169), parma1);
                    break;
                }
            default:
                break;
        }

        // Returned string carries NGUI-style colour tags and is inserted directly into the message
        // box text.
        return itemStr;
    }

}
