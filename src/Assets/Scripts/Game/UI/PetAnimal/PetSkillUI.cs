/*
 * Fills one pet-skill entry from data tables when it starts: the name, description and icon come
 * from the Skill row, and the attribute bonus from the SkPass row and its linked AttrEff row. It
 * also sets the overlay state from petSkillstart and builds an activity line from the pet's Beast
 * row name. Every lookup runs once in Start, so later changes to the public ids have no effect on
 * the labels.
 */
using UnityEngine;

public class PetSkillUI : MonoBehaviour 
{

    public int petSkillId;
    public int petSkillstart;
    public int petId;
    public UILabel petSkillName;
    public UILabel petSkillStart;
    public UILabel petSkillInfo;
    public UILabel petSkillAttr;
    public UILabel petSkillActivity;
    public UISprite petSkillIcon;
    public UISprite petSkillIconNo;
    private string buf_1_1;

    void Start()
    {
        // Buff_1 ids in this list mark bonuses stored in ten-thousandths; the loop below shows
        // those as a percentage instead of a flat value.
        int[] zkbl = { 1010, 1020, 1030, 1040, 1050, 1060, 1070, 1080, 1090, 1100 }; //基础属性万份比
        //连接表 SKILL
        ExlRow_bw field = ExlDataMgr.Skills.GetRowByIndex(petSkillId);
        if (field != null)
        {
            petSkillName.text = field.GetRowField(ExlField_Skill.Name) + "";
            petSkillInfo.text = field.GetRowField(ExlField_Skill.Text) + "";
            petSkillIcon.spriteName = field.GetRowField(ExlField_Skill.Icon) + "";
        }

        //连接表 SKPASS
        ExlRow_bw SkPassFields = ExlDataMgr.SkPass.GetRowByIndex(petSkillId);
        // The SkPass row uses the same id as the Skill row; Buff_1 selects the AttrEff row, and
        // Buff_1_1 is the bonus amount.
        int Buff_1 = (int)SkPassFields.GetRowField(ExlField_SkPass.Buff_1);
        int Buff_1_1 = (int)SkPassFields.GetRowField(ExlField_SkPass.Buff_1_1);

        //连接表 ATTREFF
        ExlRow_bw AttrEffFields = ExlDataMgr.AttrEff.GetRowByIndex(Buff_1);
        string Attribute = AttrEffFields.GetRowField(ExlField_AttrEff.Attribute) + "";
        petSkillAttr.text = Attribute + "[ffd205] +" + Buff_1_1;
        foreach (int num in zkbl)
        {
            if (Buff_1 == num)
            {
                // Integer division drops the remainder: 1500 becomes "15%", and 1550 also becomes
                // "15%".
                buf_1_1 = Buff_1_1 / 100 + "%";
                petSkillAttr.text = Attribute + "[ffd205] +" + buf_1_1;
                break;
            }
        }

        //图标状态显示
        if (petSkillstart == 0)
        {
            petSkillStart.gameObject.SetActive(false);
            petSkillIconNo.color = new Color(1f, 1f, 1f, 0f);
        }
        else
        {
            petSkillStart.gameObject.SetActive(true);
            petSkillIconNo.color = new Color(1f, 1f, 1f, 0.8f);
        }
        ExlRow_bw Fields = ExlDataMgr.Beast.GetRowByIndex(petId);
        string PetName = Fields.GetRowField(ExlField_Beast.Name) + "";
        // The Beast name fills the first placeholder of the localized text.
        petSkillActivity.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9523), PetName);
    }
}
