/*
 * Builds the daily reward panel. On Start it requests award state, and each GetDailyAwardEvt reply
 * either toggles the entry button through the parent's CreatAward or rebuilds the reward units. A
 * positive preaward first pops up a message about the reward just granted. Units are then laid out
 * in two rows, with the background resized after each one. Clicking a unit plays an effect over
 * it, and Update sends that unit's claim once the effect object has gone inactive.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardUI_New : MonoBehaviour {
    public GameObject Award_list;
    public GameObject Bg_img;
    public GameObject perfer_unit;
    int count;
    List<int> m_ClickBtn;
    /// <summary>
    /// The unit most recently made by creat_unit; awardType and the layout code in Click_paixu act
    /// on it, so creat_unit must run first.
    /// </summary>
    GameObject obj;
    public GameObject Award_Btn;
    public GameObject Effect;
    CreatAward mCreatAward;
	/// <summary>
	/// The handler is attached before the -1 request goes out and is removed again in OnDestroy.
	/// The panel starts hidden until Click_paixu builds at least one unit.
	/// </summary>
	void Start () 
    {
        Singleton<Game>.Instance.GetDailyAwardEvt += Click_paixu;
        mCreatAward = transform.parent.GetComponent<CreatAward>();
        gameObject.SetActiveRecursively(false);
        GameSendMsg.DailyAward_bw(-1);
	}

    void OnDestroy()
    {
        Singleton<Game>.Instance.GetDailyAwardEvt -= Click_paixu;
    }

    /// <summary>
    /// Labels the unit in obj for a reward id. Each of the four known DailyChouJiang values gets
    /// its own title text, the same gift sprite, and the id stored for award_Click. An unknown id
    /// leaves the prefab's defaults untouched.
    /// </summary>
    void awardType(int paixu)
    {
        if (paixu == (int)DailyChouJiang.Level)
        {          
            Award_unit m_award = obj.GetComponent<Award_unit>();
            m_award.award_name.text = ExlDataMgr.GetText(9118);
            m_award.award_libao.spriteName = "libao-7";
            
            m_award.awardType = paixu;
        }
        if (paixu == (int)DailyChouJiang.ArenaRank)
        {                       
            Award_unit m_award = obj.GetComponent<Award_unit>();
            m_award.award_name.text = ExlDataMgr.GetText(9119);
            m_award.award_libao.spriteName = "libao-7";

            m_award.awardType = paixu;
        }
        if (paixu == (int)DailyChouJiang.TitleLevel)
        {
            Award_unit m_award = obj.GetComponent<Award_unit>();
            m_award.award_name.text = ExlDataMgr.GetText(9120);
            m_award.award_libao.spriteName = "libao-7";

            m_award.awardType = paixu;
        }        
        if (paixu == (int)DailyChouJiang.Vip)
        {                       
            Award_unit m_award = obj.GetComponent<Award_unit>();
            m_award.award_name.text = ExlDataMgr.GetText(9167);
            m_award.award_libao.spriteName = "libao-7";

            m_award.awardType = paixu;
        }
    }

    /// <summary>
    /// Instantiates one unit under Award_list and points its UIButtonMessage at this object, so
    /// clicks on the unit are delivered here, where award_Click takes the unit's GameObject.
    /// </summary>
    void creat_unit()
    {
        obj = NGUITools.AddChild(Award_list,perfer_unit);

        UIButtonMessage m_btnMessage = obj.GetComponent<UIButtonMessage>();
        m_btnMessage.target = gameObject;
    }
    
    public GameObject D_ZhuEffect;
    public Transform E_ffectParent;

    /// <summary>
    /// Polls for the effect started by award_Click. When it exists but is inactive and index is
    /// still 1, the claim for adType is sent and index drops to 0, so each click sends once.
    /// </summary>
    void Update()
    {
        if (effect != null && !effect.active && index == 1)
        {
            GameSendMsg.DailyAward_bw(adType);
            index = 0;
        }
    }
    GameObject effect;
    int effectCount;
    int index;
    int adType;
    /// <summary>
    /// Spawns D_ZhuEffect under the clicked unit's E_ffectParent and clears its m_IsPlayEndDestory
    /// flag. Update needs the effect object to remain non-null and turn inactive before it sends.
    /// </summary>
    void award_Click(GameObject Pobj)
    {
        Award_unit m_award = Pobj.GetComponent<Award_unit>();
        effect = NGUITools.AddChild(m_award.E_ffectParent.gameObject, D_ZhuEffect);

        UISpriteAnimation effectSprite = effect.GetComponent<UISpriteAnimation>();
        effectSprite.m_IsPlayEndDestory = false;

        index = 1;
        adType = m_award.awardType;
    }

    public GameObject _CityHall;

    /// <summary>
    /// Fits Bg_img to the unit count under Award_list: 1 unit gives x scale 0.37, 2 give 0.7 and 3
    /// give 1, all at half height. 4 or more use full scale lower down to cover both rows. 0 hides
    /// the background, button and effect. If Award_list is null, count keeps its last value.
    /// </summary>
    void KuangDaxiao()
    {
        if (Award_list != null)
        {
            count = Award_list.transform.childCount; 
        }
        if (count >= 3 && count < 4 && Bg_img != null)
        {
            if (!Bg_img.active)
            {
                Bg_img.gameObject.SetActiveRecursively(true);
            }
            Bg_img.gameObject.transform.localScale = new Vector3(1, 0.5f, 1);
            Bg_img.gameObject.transform.localPosition = new Vector3(-103, -112, 0);
        }
        if (count >= 2 && count < 3 && Bg_img != null)
        {
            if (!Bg_img.active)
            {
                Bg_img.gameObject.SetActiveRecursively(true);
            }
            Bg_img.gameObject.transform.localScale = new Vector3(0.7f, 0.5f, 1);
            Bg_img.gameObject.transform.localPosition = new Vector3(-62, -112, 0);
        }
        if (count >= 1 && count < 2 && Bg_img != null)
        {
            if (!Bg_img.active)
            {
                Bg_img.gameObject.SetActiveRecursively(true);
            }
            Bg_img.gameObject.transform.localScale = new Vector3(0.37f, 0.5f, 1);
            Bg_img.gameObject.transform.localPosition = new Vector3(-20, -112, 0);
        }
        if (count >= 4 && Bg_img != null)
        {
            if (!Bg_img.active)
            {
                Bg_img.gameObject.SetActiveRecursively(true);
            }
            Bg_img.gameObject.transform.localScale = new Vector3(1, 1, 1); 
            Bg_img.gameObject.transform.localPosition = new Vector3(-103,-172,0);
        }

        if (count < 1 && Bg_img != null) 
        {
            Bg_img.gameObject.SetActiveRecursively(false);
            if (Award_Btn != null)
            {
                Award_Btn.gameObject.SetActiveRecursively(false);
                Effect.gameObject.SetActiveRecursively(false);
            }
        }

    }
    /// <summary>
    /// A preaward of -1 only shows or hides the entry button, depending on whether curaward holds
    /// any ids, and returns without touching the list. A preaward of 0 skips the popup and only
    /// rebuilds.
    /// </summary>
    void Click_paixu(int preaward, List<int> curaward,List<socket_struct.StructReward> awardtype,int arenarank)
    {
        if (preaward == -1)
        {
            if(curaward != null && curaward.Count > 0)
            {
                mCreatAward.SetAwardBtnView(true);
            }
            else
            {
                mCreatAward.SetAwardBtnView(false);
            }
            return;
        }

        // Values 1 to 4 each pick a title and a format text. These are filled with the level,
        // arena rank, title or nothing, plus the reward text from awardtype, and shown on
        // _CityHall. Any other positive value shows empty strings.
        if (preaward > 0)
        {
            string shortText = string.Empty;
            string title = string.Empty;

            if (preaward == 1)
            {
                int itemIndex = (int)Game.ClientRoleInfo.role_level;
                // Clamps the level to the Login table's row count: level 75 with 60 rows prints
                // 60.
                itemIndex = itemIndex > ExlDataMgr.Login.GetRowCount() ? ExlDataMgr.Login.GetRowCount() : itemIndex;
                title = ExlDataMgr.GetText(9118);
                string shortTextFormat = ExlDataMgr.GetText(6008);
                shortText = string.Format(shortTextFormat, itemIndex, BuildStrByPBAward(awardtype));
		
            }
            else if (preaward == 2)
            {
                string shortTextFormat = ExlDataMgr.GetText(6009);
                title = ExlDataMgr.GetText(9119);
                shortText = string.Format(shortTextFormat, arenarank, BuildStrByPBAward(awardtype));
            }
            else if (preaward == 3)
            {
                string shortTextFormat = ExlDataMgr.GetText(6010);
                title = ExlDataMgr.GetText(9120);
                string strTitle = ExlField_Title.GetTitle(Game.ClientRoleInfo.honor);
                shortText = string.Format(shortTextFormat, strTitle, BuildStrByPBAward(awardtype));
            }
            else if (preaward == 4)
            {
                string shortTextFormat = ExlDataMgr.GetText(9168);
                title = ExlDataMgr.GetText(9167);
                shortText = string.Format(shortTextFormat, string.Empty, BuildStrByPBAward(awardtype));
            }
            GameObject msgTarget = _CityHall;
            AutoMessageBox autoMsgBox = new AutoMessageBox();
            autoMsgBox.Show(shortText, title, msgTarget, msgTarget, -500);
        }
        
        int iOneLineNumber = 0;
        int iTwoLineNumber = 0;
		
        // Old units go first, because KuangDaxiao sizes the background from Award_list's child
        // count, which must cover only the units added below.
        Transform childTran = Award_list.transform;
        NGUITools.RemoveChildImmediate(childTran);
        if (curaward.Count == 0)
        {
            Award_Btn.gameObject.SetActiveRecursively(false);
            Effect.gameObject.SetActiveRecursively(false);
            Bg_img.gameObject.SetActiveRecursively(false);
        }
        else
        {

            // The first three ids fill the upper row at y -100, stepping left from x -20 (-20,
            // -102, -184). Later ids fill the lower row at y -214, stepping right from x -190
            // (-190, -102, -14, 74).
            foreach (int id in curaward)
            {
                if (iOneLineNumber < 3)
                {
                    creat_unit();
                    awardType(id);
					
                    obj.gameObject.transform.localPosition = new Vector3(-20 - 82 * iOneLineNumber, -100, 0);
                    KuangDaxiao();
                    ++iOneLineNumber;
                }
                else
                {
                    creat_unit();
                    awardType(id);
                    obj.gameObject.transform.localPosition = new Vector3(-190 + 88 * iTwoLineNumber, -214, 0);
                    KuangDaxiao();
                    ++iTwoLineNumber;
                }
            }
            gameObject.SetActiveRecursively(true);
        }
    }


    /// <summary>
    /// Joins each reward's text with commas and drops the trailing one, so two rewards give "A,B"
    /// and an empty list gives an empty string. A reward with no text still adds its comma.
    /// </summary>
    public static string BuildStrByPBAward(List<socket_struct.StructReward> pbawards)
    {
        string allAward = string.Empty;

        foreach (socket_struct.StructReward award in pbawards)
        {
            allAward += BuildStrByAAward(award);
            allAward += ",";
        }

        if (allAward.Length == 0)
        {
            return allAward;
        }
        return allAward.Substring(0, allAward.Length - 1);
    }

    /// <summary>
    /// Most types print arg1 as a whole number followed by a unit text. An item reward instead
    /// looks arg1 up in the Item table and shows only the name. Types not listed return an empty
    /// string.
    /// </summary>
    public static string BuildStrByAAward(socket_struct.StructReward aw)
    {
        string shortAward = string.Empty;
        
        if ((int)EStructRewardType.SRT_Exp == aw.type)
        {
            shortAward += string.Format("{0:d}", (int)aw.arg1) + ExlDataMgr.GetText(3003);                        
        }//经验1
        else if ((int)EStructRewardType.SRT_Money == aw.type)
        {
            shortAward += string.Format("{0:d}", (int)aw.arg1) + ExlDataMgr.GetText(3004);                   
        }//铜钱2
        else if ((int)EStructRewardType.SRT_Rmb == aw.type)
        {
            shortAward += string.Format("{0:d}", (int)aw.arg1) + ExlDataMgr.GetText(3005);                   
        }//水晶4
        else if ((int)EStructRewardType.SRT_Item == aw.type)
        {
            shortAward += (string)ExlDataMgr.Item.GetField((int)aw.arg1, ExlField_Item.ItemName);
        }//物品3
        else if (5 == aw.type)
        {
            shortAward += string.Format("{0:d}", (int)aw.arg1) + ExlDataMgr.GetText(4031);
        }
        else if (6 == aw.type)
        {
            shortAward += string.Format("{0:d}", (int)aw.arg1) + ExlDataMgr.GetText(7006);
        }
        else if (7 == aw.type)
        {
            shortAward += string.Format("{0:d}", (int)aw.arg1) + ExlDataMgr.GetText(6005);
        }
        else if (8 == aw.type)
        {
            shortAward += string.Format("{0:d}", (int)aw.arg1) + ExlDataMgr.GetText(43);
        }
        else if (9 == aw.type)
        {
            shortAward += string.Format("{0:d}", (int)aw.arg1) + ExlDataMgr.GetText(9169);
        }
        return shortAward;
    }
}
