/*
 * Lists the PetAssistant rows for one category, given by count, that the player's level unlocks.
 * Each row's button routes clicks back here. The chosen row's petModify string then either records
 * a panel path and returns to GameCity, or loads a named scene.
 */
using UnityEngine;

public class PetMoneyOrItemNotmUI : MonoBehaviour 
{
    public UILabel Name;
    public UnityEngine.GameObject PetMoneyOrItemParent;
    public UnityEngine.GameObject PetMoneyOrItemNotmList;
    public int count = 1;
    private UnityEngine.GameObject obj;

    void Start()
    {

        // Table rows are read as 1-based, from 1 to GetRowCount inclusive.
        for (int i = 1; i <= ExlDataMgr.PetAssistant.GetRowCount(); i++)
        {
            ExlRow_bw field = ExlDataMgr.PetAssistant.GetRowByIndex(i);
            if (field != null)
            {
                int roleId = (int)field.GetRowField(ExlField_petAssistant.petBaseCount);
                int lv = (int)field.GetRowField(ExlField_petAssistant.level);
                int jsLv = Game.ClientRoleInfo.role_level;
                // The level check is strict: a row with level 30 appears only at role level 31 or
                // higher.
                if (roleId == count && jsLv > lv)
                {
                    obj = NGUITools.AddChild(PetMoneyOrItemParent, PetMoneyOrItemNotmList);
                    PetListUI list = obj.GetComponent<PetListUI>();
                    list._Label.text = field.GetRowField(ExlField_petAssistant.Function) + "";
                    list._BtnLabel.text = field.GetRowField(ExlField_petAssistant.petButtonName) + "";
                    list.PetListId = (int)field.GetRowField(ExlField_petAssistant.ID);
                    UIDragObject Drag = obj.GetComponent<UIDragObject>();
                    Drag.target = PetMoneyOrItemParent.transform;
                    UIButtonMessage btn = list._PetBtn.gameObject.GetComponent<UIButtonMessage>();
                    // The button's message target is this object, so OnclickPetBtn receives the
                    // click together with the button object.
                    btn.target = gameObject;
                }
            }
        }
    }

    void OnclickPetBtn(GameObject obj)
    {
        Game.DragonPearlMgr._finestone = false;
        // The clicked object is the button; its parent holds the PetListUI with the row id.
        PetListUI listUI = obj.transform.parent.GetComponent<PetListUI>();
        int ID = listUI.PetListId;
        ExlRow_bw field = ExlDataMgr.PetAssistant.GetRowByIndex(ID);
        string sType = (string)field.GetRowField(ExlField_petAssistant.petModify);

        if (sType.Contains("Panel:"))
        {
            // Substring(6) removes the six-character "Panel:" prefix, so the prefix must sit at
            // the start. For example, "Panel:A,B" stores "A" as the panel path and ["A","B"] as
            // the modify list.
            string panelName = sType.Substring(6);
            string[] modifyList = panelName.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string prePanelName = modifyList[0];
            Game.PetanimalMgr.PanelPrefabPath = prePanelName;
            Game.PetanimalMgr.modifyList = modifyList;
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw("GameCity", GameClientStatus_bw.GC_GameCity);
        }
        else if (sType.Contains("Sence:"))
        {
            // "Sence:" is also six characters; the remainder is used as the scene name.
            string SenceName = (string)sType.Substring(6);
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(SenceName, GameClientStatus_bw.E_CS_FeatureSystem);
            Destroy(gameObject);
        }
    }

    void PetMOINotm()
    {
        Destroy(gameObject);
        Game.DragonPearlMgr._finestone = false;
    }
}
