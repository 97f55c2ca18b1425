/*
 * A click creates a skill detail panel under the page controller and fills it from the skill
 * tables. The skill id and level come from the SkillUpInfoMgr_bw on the parent. The skill row
 * supplies name, description and type, and the type picks where the buff fields are read: SkInit
 * for type 1, SkPass for types 2 and 3. Sku_award turns each buff's value and type into a
 * displayed bonus, and the three bonus labels show attribute names looked up in AttrEff. The buff
 * fields persist between clicks, so a row lacking buff 2 or 3 keeps the values left by the
 * previous skill.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using socket_struct;

public class SkillClickXiangqing : MonoBehaviour
{
  /// <summary>
  /// Holds the last panel created. After the first click it stays set, so a click whose name value
  /// is neither case refills that same panel.
  /// </summary>
  private GameObject obj;

  public UISprite SKU_RT_Icon;
  public GameObject SkillupPageTurnController;
  public GameObject SkillXiangQingPrefab;
  /// <summary>
  /// This public field hides Object.name, and OnClick compares against this field.
  /// </summary>
  public string name; 
  string SKU_Icon_Name;  //获取需要显示技能图标的名称
  string desc;
  int Skill_lelNum;
  string Skill_Name;
  int Skill_Type;
  int Buff_1 = 0;
  int Buff_2 = 0;
  int Buff_3 = 0;

  int Buff_1_1 = 0;
  int Buff_2_1 = 0;
  int Buff_3_1 = 0;

  int Buff_1_2 = 0;
  int Buff_2_2 = 0;
  int Buff_3_2 = 0;

  /// <summary>
  /// Computed bonuses for buffs 1 to 3. The third one is displayed as a percentage.
  /// </summary>
  float AwardJiaCheng1 = 0;
  float AwardJiaCheng2 = 0;
  float AwardJiaCheng3 = 0;

  string PublicEffectsName1 = string.Empty;
  string PublicEffectsName2 = string.Empty;
  string PublicEffectsName3 = string.Empty;

  int Skill_id = 0;

  SkillPanel Skillpan;

  void Start ()
  {
  }
  
  void Update ()
  {

  }

  void Sku_award ()
  {

    // Type 1 uses the value as it is, and type -1 multiplies it by the skill level, so value 30 at
    // level 4 gives 120. A negative value, or any other type, leaves the previous bonus in place.
    if (Buff_1_1 >= 0) {
      if (Buff_1_2 == 1) {
        AwardJiaCheng1 = (float)Buff_1_1;
      }
      if (Buff_1_2 == -1) {
        AwardJiaCheng1 = Buff_1_1 * Skill_lelNum;
      }
    }
    if (Buff_2_1 >= 0) {
      if (Buff_2_2 == 1) {
        AwardJiaCheng2 = (float)Buff_2_1;
      }
      if (Buff_2_2 == -1) {
        AwardJiaCheng2 = Buff_2_1 * Skill_lelNum;
      }
    }
    // The buff 3 value is in ten-thousandths, added to 1 and scaled to a percentage. Value 500
    // gives 105 with type 1, and 115 at level 3 with type -1. There is no check for negative
    // values here.
    if (Buff_3_2 == 1) {
      AwardJiaCheng3 = (1 + (Buff_3_1 / 10000.0f)) * 100.0f;
    }
    if (Buff_3_2 == -1) {
      AwardJiaCheng3 = (1 + ((Buff_3_1 / 10000.0f) * Skill_lelNum)) * 100.0f;
    }
  }

  void Sku_icon ()  //获取公式中的数据
  {
    // The parent must carry SkillUpInfoMgr_bw.
    SkillUpInfoMgr_bw SkillUp_xianshi = gameObject.transform.parent.GetComponent<SkillUpInfoMgr_bw>(); //获取父类技能属性

      Skill_id = SkillUp_xianshi.mPlayerSkillData.GetSkillId ();//获取动态ID
      ExlRow_bw Skill_Table = ExlDataMgr.Skills.GetRowByIndex(Skill_id);  //获取技能说明
      if (Skill_Table != null) {
        desc = Skill_Table.GetRowField (ExlField_Skill.Text).ToString ();//公式中技能描述
        Skill_Name = Skill_Table.GetRowField (ExlField_Skill.Name).ToString ();//公式中技能名称
        Skill_Type = (int)Skill_Table.GetRowField (ExlField_Skill.Skill_Type);//技能类型
      }
      Skill_lelNum = SkillUp_xianshi.mPlayerSkillData._skillLevel;//技能等级
      // If the skill row is missing, Skill_Type keeps its value from the previous click.
      if (Skill_Type == 1) {

        ExlRow_bw sku_initiative = ExlDataMgr.SkInit.GetRowByIndex(Skill_id);
        if (sku_initiative != null) {
          Buff_1 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_1);   //基础附加1_属性
          Buff_1_1 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_1_1); //基础附加1_数值
          Buff_1_2 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_1_2); //基础附加1_类型

          if (sku_initiative.GetRowField (ExlField_SkInit.Buff_2) != null) {
            Buff_2 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_2);   //基础附加2_属性
            Buff_2_1 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_2_1); //基础附加2_数值
            Buff_2_2 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_2_2); //基础附加2_类型
          }
          if (sku_initiative.GetRowField (ExlField_SkInit.Buff_3) != null) {
            Buff_3 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_3);   //基础附加3_属性
            Buff_3_1 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_3_1); //基础附加3_数值
            Buff_3_2 = (int)sku_initiative.GetRowField (ExlField_SkInit.Buff_3_2); //基础附加3_类型
          }
        }
      }
      if (Skill_Type == 2 || Skill_Type == 3) {
        ExlRow_bw sku_passivity = ExlDataMgr.SkPass.GetRowByIndex(Skill_id);
        if (sku_passivity != null) {
          Buff_1 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_1);   //基础附加1_属性
          Buff_1_1 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_1_1); //基础附加1_数值
          Buff_1_2 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_1_2); //基础附加1_类型

          if (sku_passivity.GetRowField (ExlField_SkPass.Buff_2) != null) {
            Buff_2 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_2);   //基础附加2_属性
            Buff_2_1 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_2_1); //基础附加2_数值
            Buff_2_2 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_2_2); //基础附加2_类型
          }
          if (sku_passivity.GetRowField (ExlField_SkPass.Buff_3) != null) {
            Buff_3 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_3);   //基础附加3_属性
            Buff_3_1 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_3_1); //基础附加3_数值
            Buff_3_2 = (int)sku_passivity.GetRowField (ExlField_SkPass.Buff_3_2); //基础附加3_类型
          }
        }
      }
      Sku_award ();  //完成公式提到函数里

      // When buff 3's attribute is 20000, its value is used as an SkInit row id. That row's three
      // buffs replace the current ones and the bonuses are recomputed.
      if (Buff_3 == 20000) {
        ExlRow_bw sku_ini_buo = ExlDataMgr.SkInit.GetRowByIndex (Buff_3_1);

        Buff_1 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_1);   //基础附加1_属性
        Buff_1_1 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_1_1); //基础附加1_数值
        Buff_1_2 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_1_2); //基础附加1_类型
        Buff_2 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_2);   //基础附加2_属性
        Buff_2_1 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_2_1); //基础附加2_数值
        Buff_2_2 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_2_2); //基础附加2_类型
        Buff_3 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_3);   //基础附加3_属性
        Buff_3_1 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_3_1); //基础附加3_数值
        Buff_3_2 = (int)sku_ini_buo.GetRowField (ExlField_SkInit.Buff_3_2); //基础附加3_类型

        Sku_award ();
      }

      // An attribute id with no AttrEff row clears the label. Type 1 shows the bonus in the colour
      // tag [ffd205], and other types use [00ff00].
      ExlRow_bw aytt_Buff_1 = ExlDataMgr.AttrEff.GetRowByIndex(Buff_1);  //获取属性类型1
      if (aytt_Buff_1 != null) {
        PublicEffectsName1 = aytt_Buff_1.GetRowField (ExlField_AttrEff.Attribute).ToString (); //解析id后获得属性1名称  显示属性1
        if (Buff_1_2 == 1) {
          Skillpan.Skill_Dang_JiNeng_Label.text = PublicEffectsName1 + "[ffd205] +" + AwardJiaCheng1;
        } else {
          Skillpan.Skill_Dang_JiNeng_Label.text = PublicEffectsName1 + "[00ff00] +" + AwardJiaCheng1;
        }

      } else {
        Skillpan.Skill_Dang_JiNeng_Label.text = string.Empty;
      }
      ExlRow_bw aytt_Buff_2 = ExlDataMgr.AttrEff.GetRowByIndex(Buff_2);
      if (aytt_Buff_2 != null) {
        PublicEffectsName2 = aytt_Buff_2.GetRowField (ExlField_AttrEff.Attribute).ToString (); //解析id后获得属性2名称  显示属性2
        if (Buff_2_2 == 1) {
          Skillpan.Skill_Dang_FuJia_Label.text = PublicEffectsName2 + "[ffd205] +" + AwardJiaCheng2; //不是百
        } else {
          Skillpan.Skill_Dang_FuJia_Label.text = PublicEffectsName2 + "[00ff00] +" + AwardJiaCheng2; //不是百
        }

      } else {
        Skillpan.Skill_Dang_FuJia_Label.text = string.Empty; //不是百
      }
      ExlRow_bw aytt_Buff_3 = ExlDataMgr.AttrEff.GetRowByIndex(Buff_3);
      if (aytt_Buff_3 != null) {

        PublicEffectsName3 = aytt_Buff_3.GetRowField (ExlField_AttrEff.Attribute).ToString (); //解析id后获得属性3名称  显示属性3
        if (Buff_3_2 == 1) {
          // Only the third label appends a percent sign.
          Skillpan.Skill_Dang_FuJia_Label1.text = PublicEffectsName3 + "[ffd205] +" + AwardJiaCheng3 + "%"; //是百
        } else {
          Skillpan.Skill_Dang_FuJia_Label1.text = PublicEffectsName3 + "[00ff00] +" + AwardJiaCheng3 + "%"; //是百
        }
      } else {
        Skillpan.Skill_Dang_FuJia_Label1.text = string.Empty; //是百
      }

  }

  void OnClick () //点击事件
  {

    // For zhudong the panel is placed at x 0, for beidong at x 864, and both at z -20.
    if (name == "zhudong") {
      obj = NGUITools.AddChild (SkillupPageTurnController, SkillXiangQingPrefab);
      obj.transform.localPosition = new Vector3 (0, 0, -20);
    }
    if (name == "beidong") {
      obj = NGUITools.AddChild (SkillupPageTurnController, SkillXiangQingPrefab);
      obj.transform.localPosition = new Vector3 (864, 0, -20);
    }

    if (obj != null) {

      // Skillpan must be assigned before Sku_icon runs, because Sku_icon writes the three bonus
      // labels through it.
      Skillpan = obj.GetComponent<SkillPanel> ();  //获取新创建物体Skill身上的脚本

      UISprite spr2 = SKU_RT_Icon.GetComponent<UISprite>(); 
      SKU_Icon_Name = spr2.spriteName;
      // Sku_icon sets desc, Skill_Name and Skill_lelNum, so it must run before the labels below
      // are written.
      Sku_icon ();

      Skillpan.Skill_JieShaoLabel.text = desc.ToString ();
      Skillpan.SkillSprite.spriteName = SKU_Icon_Name;
      Skillpan.Skill_levelNumber.text = Skill_lelNum.ToString ();
      Skillpan.Skill_Name.text = Skill_Name.ToString ();
    }
  }
}
