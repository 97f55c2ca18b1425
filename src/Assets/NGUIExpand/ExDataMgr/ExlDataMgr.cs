/*
 * Holds one ExlData_bw per game data table, loads them all in Init and hands them out through
 * static properties on the singleton. Init first loads the text table through InitText. It then
 * assigns every other field through InitExlData, which asks the GameDataLoader_bw singleton for
 * the asset at a Data/ path and unwraps it with GetExlData. If the loader returns null or an asset
 * of another type, the field is set to null. Until Init has run, each table property returns null,
 * and any ExlField_* class whose static constructor reads a property at that time keeps its column
 * numbers at 0. GetText and GetPublicEffectString are shortcuts that each read one cell by row ID.
 */
using UnityEngine;

/// <summary>
///   负责表格数据
/// </summary>
public class ExlDataMgr : Singleton<ExlDataMgr>
{
    /// <summary>
    /// Assigned from the Data/PetAssistant asset by Init and exposed through PetAssistant; stays
    /// null before Init, or when that asset does not come back as an ExlDataAsset_bw.
    /// </summary>
    private ExlData_bw Exl_PetAssistant;

    //Exl_Beast:宠物表
    private ExlData_bw Exl_Beast;

    //Exl_VipReward:Vip奖励
    private ExlData_bw Exl_VipReward;

    //Exl_Vip:Vip
    private ExlData_bw Exl_Vip;

    /// <summary>
    /// Loaded from Data/RewardBag and returned by the RewardBag property.
    /// </summary>
    private ExlData_bw Exl_RewardBag;

    //Exl_Text
    private ExlData_bw Exl_Text;

    //Exl_Item:物品表
    private ExlData_bw Exl_Item;

    //Exl_GameEquip:装备表
    private ExlData_bw Exl_GameEquip;

    /// <summary>
    /// Loaded from Data/Stone; the Stone property reads it.
    /// </summary>
    private ExlData_bw Exl_Stone;

    //Exl_Role:角色
    private ExlData_bw Exl_Role;

    //Exl_BaseAtt:基础属性表
    private ExlData_bw Exl_BaseAtt;

    //Exl_Dead:死亡消息表
    private ExlData_bw Exl_Dead;

    /// <summary>
    /// Loaded from Data/Sk_Emitters and exposed as SkEmitters.
    /// </summary>
    private ExlData_bw Exl_SkEmitters;

    //Exl_Bullet 子弹表
    private ExlData_bw Exl_SkBullets;

    //Exl_Skill 技能表
    private ExlData_bw Exl_Skill;

    //Exl_SkInit 技能初始化
    private ExlData_bw Exl_SkInit;

    //Exl_SkPass 被动技能
    private ExlData_bw Exl_SkPass;

    //Exl_Monster 怪物表
    private ExlData_bw Exl_Monsters;

    /// <summary>
    /// Loaded from Data/MonstAI; the property that returns it is named MonsterAIs.
    /// </summary>
    private ExlData_bw Exl_MonstAI;

    //Exl_AttArea 攻击区域表
    private ExlData_bw Exl_AttAreas;

    //EL_SpecialEffects 特殊效果表
    private ExlData_bw Exl_SpecialEffects;

    /// <summary>
    /// Loaded from Data/Sk_Buff, right after the Data/Attribute table, and exposed as Sk_Buff.
    /// </summary>
    private ExlData_bw Exl_Sk_Buff;

    //Attribute
    private ExlData_bw Exl_AttrEff;


    //Exl_EquiMake 装备制作表
    private ExlData_bw Exl_EquipMake;

    //Exl_Strong 加强表
    private ExlData_bw Exl_Strong;

    //Exl_Cartoon 漫画表
    private ExlData_bw Exl_Cartoon;

    //Exl_Chapters
    private ExlData_bw Exl_Chapters;

    //Exl_GameCopy
    private ExlData_bw Exl_GameCopy;

    //Exl_Experience
    private ExlData_bw Exl_Experience;

    //Exl_Task
    private ExlData_bw Exl_Task;

    //Exl_NPC
    private ExlData_bw Exl_NPC;

    //Exl_Plot
    private ExlData_bw Exl_Plot;

    //Exl_CPItem
    private ExlData_bw Exl_CPItem;

    /// <summary>
    /// Loaded from Data/Gold and read through the Gold property.
    /// </summary>
    private ExlData_bw Exl_Gold;

    /// <summary>
    /// Loaded from Data/GoldPower and exposed as GoldPower.
    /// </summary>
    private ExlData_bw Exl_GoldPower;

    //Exl_UnLock
    private ExlData_bw Exl_UnLock;

    //Exl_Guide
    private ExlData_bw Exl_Guide;

    //Exl_InTurn
    private ExlData_bw Exl_InTurn;

    //Exl_DragonBall
    private ExlData_bw Exl_DragonBall;

    //Exl_DragonBallReward
    private ExlData_bw Exl_DragonBallReward;

    //Exl_Cargo
    private ExlData_bw Exl_Cargo;

    //Exl_Title
    private ExlData_bw Exl_Title;

    //Exl_CompetReward
    private ExlData_bw Exl_CompetReward;

    //Exl_Waiting
    private ExlData_bw Exl_Waiting;

    //Exl_Towns
    private ExlData_bw Exl_Towns;

    //Exl_TownsDoor
    private ExlData_bw Exl_TownsDoor;

    //Exl_Apple
    private ExlData_bw Exl_Apple;

    /// <summary>
    /// Loaded from Data/Login and returned by Login.
    /// </summary>
    private ExlData_bw Exl_Login;

    //Exl_ToSpeak
    private ExlData_bw Exl_ToSpeak;

    //Exl_GuideInto
    private ExlData_bw Exl_GuideInto;

    /// <summary>
    /// Loaded from Data/Things and exposed as Things.
    /// </summary>
    private ExlData_bw Exl_Things;

    /// <summary>
    /// Loaded from Data/MoveSpeed and exposed as MoveSpeed.
    /// </summary>
    private ExlData_bw Exl_MoveSpeed;

    //Exl_SuperDoor
    private ExlData_bw Exl_SuperDoor;

    // Exl_Devil
    private ExlData_bw Exl_Devil;

    /// <summary>
    /// Loaded from Data/DevilSuit; it is handed out by the RuneSuit property, not by a property
    /// named after this field.
    /// </summary>
    private ExlData_bw Exl_DevilSuit;

    /// <summary>
    /// Loaded from Data/DevilRefresh and exposed as DevilRefresh.
    /// </summary>
    private ExlData_bw Exl_DevilRefresh;

    // Exl_Tower
    private ExlData_bw Exl_Tower;

    // Exl_Movie
    private ExlData_bw Exl_Movie;

    // Exl_MovieStart
    private ExlData_bw Exl_MovieStart;

    // Exl_Feature
    private ExlData_bw Exl_Feature;

    // Exl_Activity
    private ExlData_bw Exl_Activity;

    // 保存的数据
    private ExlData_bw Exl_Keep;

    // Exl_RoleName
    private ExlData_bw Exl_RoleName;

    // Exl_Mall
    private ExlData_bw Exl_Mall;

    // Exl_RewardBox
    private ExlData_bw Exl_RewardBox;

    /// <summary>
    /// Loaded from Data/TradeunionBase, with a lower-case u in the path, and exposed as
    /// TradeUnionBase.
    /// </summary>
    private ExlData_bw Exl_TradeUnionBase;

    /// <summary>
    /// Loaded from Data/TradeunionDuty and exposed as TradeUnionDuty.
    /// </summary>
    private ExlData_bw Exl_TradeUnionDuty;

    //Exl_HangupLimit
    private ExlData_bw Exl_HangupLimit;

    // Exl_Assistant
    private ExlData_bw Exl_Assistant;

    // Exl_AssistantReward
    private ExlData_bw Exl_AssistantReward;

    //Exl_Fashion
    private ExlData_bw Exl_Fashion;

    // Exl_Garden
    private ExlData_bw Exl_Garden;


    /// <summary>
    /// Loaded from Data/Loading and exposed as Loading.
    /// </summary>
    private ExlData_bw Exl_Loading;

    /// <summary>
    /// Loaded from Data/SystemRenew and exposed as SystemRenew.
    /// </summary>
    private ExlData_bw Exl_SystemRenew;
    /// <summary>
    /// Loaded from Data/SystemActivity; it is a separate table from Exl_Activity, which comes from
    /// Data/Activity.
    /// </summary>
    private ExlData_bw Exl_SystemActivity;
    /// <summary>
    /// Loaded from Data/SystemLimit and exposed as SystemLimit.
    /// </summary>
    private ExlData_bw Exl_SystemLimit;
    /// <summary>
    /// Loaded from Data/Meed and exposed as Meed.
    /// </summary>
    private ExlData_bw Exl_Meed;

    /// <summary>
    /// Loaded from Data/Firstcharge, a path spelled differently from this field's name, and exposed
    /// as FirstChargeReward.
    /// </summary>
    private ExlData_bw Exl_FirstChargeReward;

    /// <summary>
    /// Loaded from Data/EggRead and exposed as EggRead.
    /// </summary>
    private ExlData_bw Exl_EggRead;

    // Exl_HangHint
    private ExlData_bw Exl_HangHint;

    // Exl_DailyCost
    private ExlData_bw Exl_DailyCost;

    //Exl_GoldExchange
    private ExlData_bw Exl_GoldExchange;

    /// <summary>
    /// Loads every table in a fixed order, then initialises the equipment helper. Calling it again
    /// runs every load again and reassigns each field. The Data/ paths must match the asset names
    /// exactly, and several differ in spelling or number from the field names.
    /// </summary>
    public void Init()
    {
        // Text comes first through the same public InitText, so the text table is assigned before
        // any other table.
        InitText();
        Exl_PetAssistant = InitExlData("Data/PetAssistant");
        Exl_Beast = InitExlData("Data/Beast");
        Exl_VipReward = InitExlData("Data/VipReward");
        Exl_Vip = InitExlData("Data/Vip");
        Exl_RewardBag = InitExlData("Data/RewardBag");
        Exl_Item = InitExlData("Data/Item");
        Exl_GameEquip = InitExlData("Data/GameEquip");
        Exl_Stone = InitExlData("Data/Stone");
        Exl_Role = InitExlData("Data/Role");
        Exl_BaseAtt = InitExlData("Data/BaseAtt");
        Exl_Dead = InitExlData("Data/Dead");
        Exl_SkEmitters = InitExlData("Data/Sk_Emitters");
        Exl_SkBullets = InitExlData("Data/Sk_Bullets");
        Exl_Skill = InitExlData("Data/Skill");
        Exl_SkInit = InitExlData("Data/Sk_Init");
        Exl_SkPass = InitExlData("Data/Sk_Pass");
        // The path is Data/Monster, while the field and the Monsters property use the plural.
        Exl_Monsters = InitExlData("Data/Monster");
        Exl_MonstAI = InitExlData("Data/MonstAI");
        Exl_AttAreas = InitExlData("Data/AttAreas");
        Exl_SpecialEffects = InitExlData("Data/SpecialEffects");
        Exl_AttrEff = InitExlData("Data/Attribute");
        Exl_Sk_Buff = InitExlData("Data/Sk_Buff");
        Exl_EquipMake = InitExlData("Data/EquipMake");
        Exl_Strong = InitExlData("Data/Strong");
        Exl_Cartoon = InitExlData("Data/Cartoon");
        Exl_Chapters = InitExlData("Data/Chapters");
        Exl_GameCopy = InitExlData("Data/GameCopy");
        Exl_Experience = InitExlData("Data/Experience");
        Exl_Task = InitExlData("Data/Task");
        // The path is spelled Data/Npc, while the field uses NPC.
        Exl_NPC = InitExlData("Data/Npc");
        Exl_Plot = InitExlData("Data/Plot");
        Exl_CPItem = InitExlData("Data/CPItem");
        Exl_Gold = InitExlData("Data/Gold");
        Exl_GoldPower = InitExlData("Data/GoldPower");
        Exl_UnLock = InitExlData("Data/UnLock");
        Exl_Guide = InitExlData("Data/Guide");
        Exl_InTurn = InitExlData("Data/InTurn");
        Exl_DragonBall = InitExlData("Data/DragonBall");
        Exl_DragonBallReward = InitExlData("Data/DragonBallReward");
        Exl_Cargo = InitExlData("Data/Cargo");
        Exl_Title = InitExlData("Data/Title");
        Exl_CompetReward = InitExlData("Data/CompetReward");
        Exl_Waiting = InitExlData("Data/Waiting");
        Exl_Towns = InitExlData("Data/Towns");
        Exl_TownsDoor = InitExlData("Data/TownsDoor");
        Exl_Apple = InitExlData("Data/Apple");
        Exl_Login = InitExlData("Data/Login");
        Exl_ToSpeak = InitExlData("Data/ToSpeak");
        Exl_GuideInto = InitExlData("Data/GuideInto");
        Exl_Things = InitExlData("Data/Things");
        Exl_MoveSpeed = InitExlData("Data/MoveSpeed");
        Exl_SuperDoor = InitExlData("Data/SuperDoor");
        Exl_Devil = InitExlData("Data/Devil");
        Exl_DevilSuit = InitExlData("Data/DevilSuit");
        Exl_DevilRefresh = InitExlData("Data/DevilRefresh");
        Exl_Tower = InitExlData("Data/Tower");
        Exl_Movie = InitExlData("Data/Movie");
        Exl_MovieStart = InitExlData("Data/MovieStart");
        Exl_Feature = InitExlData("Data/Feature");
        Exl_Activity = InitExlData("Data/Activity");
        // Data/Keep goes into Exl_Keep, which the Attribute property returns and
        // ExlField_Attribute reads its column numbers from.
        Exl_Keep = InitExlData("Data/Keep");
        Exl_RoleName = InitExlData("Data/RoleName");
        Exl_Mall = InitExlData("Data/Mall");
        Exl_RewardBox = InitExlData("Data/RewardBox");
        Exl_TradeUnionBase = InitExlData("Data/TradeunionBase");
        Exl_TradeUnionDuty = InitExlData("Data/TradeunionDuty");
        // The path spells this table Hang_upLimit.
        Exl_HangupLimit = InitExlData("Data/Hang_upLimit");
        Exl_Assistant = InitExlData("Data/Assistant");
        Exl_AssistantReward = InitExlData("Data/AssistantReward");
        Exl_Fashion = InitExlData("Data/Fashion");
        Exl_Garden = InitExlData("Data/Garden");
        Exl_Loading = InitExlData("Data/Loading");

        Exl_SystemRenew = InitExlData("Data/SystemRenew");
        Exl_SystemActivity = InitExlData("Data/SystemActivity");
        Exl_SystemLimit = InitExlData("Data/SystemLimit");
        Exl_Meed = InitExlData("Data/Meed");
        Exl_FirstChargeReward = InitExlData("Data/Firstcharge");
        Exl_EggRead = InitExlData("Data/EggRead");
        // The path spells this table Hang_upHint.
        Exl_HangHint = InitExlData("Data/Hang_upHint");
        Exl_DailyCost = InitExlData("Data/DailyCost");
        Exl_GoldExchange = InitExlData("Data/GoldExchange");
        // Runs last, once every table field has been assigned.
        _equipMakeMgr_bw.Init();
    }




    /// <summary>
    /// Converts the enum to its int value and forwards it to GetText(int), so each enum member's
    /// value must equal a row ID in the text table.
    /// </summary>
    public static string GetText(GCGameText_bw id)
    {
        return GetText((int)id);
    }

    /// <summary>
    /// Returns the table assigned from Data/GoldExchange; it is null before Init or if that asset
    /// fails to load.
    /// </summary>
    public static ExlData_bw GoldExchange
    {
        get
        {
            return instance.Exl_GoldExchange;
        }
    }

    


    /// <summary>
    /// Looks up the text table by row ID through GetField, taking the column number from
    /// ExlField_Text.m_nText. An unknown ID, or a column outside the row, yields null, and a cell
    /// that is not a string makes the cast throw. Example: GetText(5) returns the row whose column
    /// 0 holds 5 if the table's ID index has been built; otherwise it returns the sixth row,
    /// RowList[5].
    /// </summary>
    public static string GetText(int id)
    {
        return (string)ExlDataMgr.Text.GetField(id, ExlField_Text.m_nText);

    }



   

    /// <summary>
    /// Reads column 1 of the row with this ID in the AttrEff table. The column number is fixed here
    /// rather than resolved by name, so the result depends on the column order of Data/Attribute.
    /// It returns null when the ID is not found.
    /// </summary>
    public static string GetPublicEffectString(int effect_id)
    {
        object ef = ExlDataMgr.AttrEff.GetField(effect_id, 1);
        return (string)ef;
    }

    // FirstChargeReward
    public static ExlData_bw FirstChargeReward
    {
        get
        {
            // Table from Data/Firstcharge.
            return Instance.Exl_FirstChargeReward;
        }
    }

    // Text
    public static ExlData_bw Text
    {
        // Text table, filled by InitText from Data/Texts; GetText reads through this property.
        get
        {
            return Instance.Exl_Text;
        }
    }

    //VipReward
    public static ExlData_bw VipReward
    {
        get
        {
            return Instance.Exl_VipReward;
        }
    }

    //Vip
    public static ExlData_bw Vip
    {
        get
        {
            return Instance.Exl_Vip;
        }
    }

    public static ExlData_bw RewardBag
    {
        get
        {
            return Instance.Exl_RewardBag;
        }
    }

    public static ExlData_bw Item
    {
        get
        {
            return Instance.Exl_Item;
        }
    }

    public static ExlData_bw GameEquip
    {
        get
        {
            return Instance.Exl_GameEquip;
        }
    }

    public static ExlData_bw Stone
    {
        get
        {
            // Table from Data/Stone; null before Init.
            return instance.Exl_Stone;
        }
    }

    //Exl_Role
    public static ExlData_bw Role
    {
        get
        {
            return Instance.Exl_Role;
        }
    }


   

    //Exl_Cartoon
    public static ExlData_bw Cartoon
    {
        get
        {
            return Instance.Exl_Cartoon;
        }
    }

    //Exl_BaseAtt
    public static ExlData_bw BaseAtt
    {
        get
        {
            return Instance.Exl_BaseAtt;
        }
    }

    public static ExlData_bw Dead
    {
        get
        {
            return Instance.Exl_Dead;
        }
    }

    //Exl_Emitters
    public static ExlData_bw SkEmitters
    {
        get
        {
            return Instance.Exl_SkEmitters;
        }
    }


    //Exl_Bullets
    public static ExlData_bw SkBullets
    {
        get
        {
            return Instance.Exl_SkBullets;
        }
    }

    //Exl_Skill
    public static ExlData_bw Skills
    {
        // Skills returns Exl_Skill, which is loaded from Data/Skill.
        get
        {
            return Instance.Exl_Skill;
        }
    }

    public static ExlData_bw SkInit
    {
        get
        {
            return Instance.Exl_SkInit;
        }
    }

    public static ExlData_bw SkPass
    {
        get
        {
            return Instance.Exl_SkPass;
        }
    }

    //Exl_Monster
    public static ExlData_bw Monsters
    {
        // Monsters returns the Data/Monster table.
        get
        {
            return Instance.Exl_Monsters;
        }
    }

    //Exl_MonsterAI
    public static ExlData_bw MonsterAIs
    {
        get
        {
            return Instance.Exl_MonstAI;
        }
    }

    //Exl_AttackArea
    public static ExlData_bw AttackAreas
    {
        get
        {
            return Instance.Exl_AttAreas;
        }
    }

    //Exl_SpecialEffect
    public static ExlData_bw SpecialEffects
    {
        get
        {
            return Instance.Exl_SpecialEffects;
        }
    }

    //EquipMake
    public static ExlData_bw EquipMake
    {
        get
        {
            return Instance.Exl_EquipMake;
        }
    }


    /// <summary>
    /// Created together with the singleton, so the property below has an object to return even
    /// before Init; that object's own Init, however, runs only at the end of ExlDataMgr.Init.
    /// </summary>
    private EquipMakeMgr_bw _equipMakeMgr_bw = new EquipMakeMgr_bw();
    public static EquipMakeMgr_bw EquipDeCraftFinder
    {
        get
        {
            // EquipDeCraftFinder hands out the helper object, not a table.
            return Instance._equipMakeMgr_bw;
        }
    }


    //Exl_Strong
    public static ExlData_bw Strong
    {
        get
        {
            return Instance.Exl_Strong;
        }
    }

    //Exl_AttrEff
    public static ExlData_bw AttrEff
    {
        get
        {
            // AttrEff is the table from Data/Attribute, not the one returned by the Attribute
            // property.
            return Instance.Exl_AttrEff;
        }
    }

    //Sk_Buff
    public static ExlData_bw Sk_Buff
    {
        get
        {
            return Instance.Exl_Sk_Buff;
        }
    }

    public static ExlData_bw Chapters
    {
        get
        {
            return Instance.Exl_Chapters;
        }
    }

    //Exl_GameCopy
    public static ExlData_bw GameCopy
    {
        get
        {
            return Instance.Exl_GameCopy;
        }
    }

    //Exl_Experience
    public static ExlData_bw Experience
    {
        get
        {
            return Instance.Exl_Experience;
        }
    }

    //Exl_Task
    public static ExlData_bw Task
    {
        get
        {
            return Instance.Exl_Task;
        }
    }

    //Exl_NPC
    public static ExlData_bw NPC
    {
        get
        {
            return Instance.Exl_NPC;
        }
    }

    //Exl_Plot
    public static ExlData_bw Plot
    {
        get
        {
            return Instance.Exl_Plot;
        }
    }

    //Exl_CPItem
    public static ExlData_bw CPItem
    {
        get
        {
            return Instance.Exl_CPItem;
        }
    }

    public static ExlData_bw Gold
    {
        get
        {
            return instance.Exl_Gold;
        }
    }

    public static ExlData_bw GoldPower
    {
        get
        {
            return instance.Exl_GoldPower;
        }
    }

    //Exl_UnLock
    public static ExlData_bw UnLock
    {
        get
        {
            return instance.Exl_UnLock;
        }
    }

    //Exl_Guide
    public static ExlData_bw Guide
    {
        get
        {
            return instance.Exl_Guide;
        }
    }

    //Exl_InTurn
    public static ExlData_bw InTurn
    {
        get
        {
            return instance.Exl_InTurn;
        }
    }

    //Exl_DragonBall
    public static ExlData_bw DragonBall
    {
        get
        {
            return instance.Exl_DragonBall;
        }
    }

    //Exl_DragonBallReward
    public static ExlData_bw DragonBallReward
    {
        get
        {
            return instance.Exl_DragonBallReward;
        }
    }

    //Exl_Cargo
    public static ExlData_bw Cargo
    {
        get
        {
            return instance.Exl_Cargo;
        }
    }

    //Exl_Title
    public static ExlData_bw Title
    {
        get
        {
            return instance.Exl_Title;
        }
    }

    //Exl_CompetReward
    public static ExlData_bw CompetReward
    {
        get
        {
            return instance.Exl_CompetReward;
        }
    }

    //Exl_Waiting
    public static ExlData_bw Waiting
    {
        get
        {
            return instance.Exl_Waiting;
        }
    }

    public static ExlData_bw Towns
    {
        get
        {
            return instance.Exl_Towns;
        }
    }

    //Exl_TownsDoor
    public static ExlData_bw TownsDoor
    {
        get
        {
            return instance.Exl_TownsDoor;
        }
    }

    // Apple
    public static ExlData_bw Apple
    {
        get
        {
            return Instance.Exl_Apple;
        }
    }

    // Login
    public static ExlData_bw Login
    {
        get
        {
            return Instance.Exl_Login;
        }
    }

    // ToSpeak
    public static ExlData_bw ToSpeak
    {
        get
        {
            return Instance.Exl_ToSpeak;
        }
    }

    // GuideInto
    public static ExlData_bw GuideInto
    {
        get
        {
            return Instance.Exl_GuideInto;
        }
    }

    // Things
    public static ExlData_bw Things
    {
        get
        {
            return Instance.Exl_Things;
        }
    }

    public static ExlData_bw MoveSpeed
    {
        get
        {
            return Instance.Exl_MoveSpeed;
        }
    }

    public static ExlData_bw SuperDoor
    {
        get
        {
            return Instance.Exl_SuperDoor;
        }
    }

    // RuneSuit
    public static ExlData_bw RuneSuit
    {
        // RuneSuit returns Exl_DevilSuit, which is filled from Data/DevilSuit.
        get
        {
            return Instance.Exl_DevilSuit;
        }
    }

    public static ExlData_bw Devil
    {
        get
        {
            return Instance.Exl_Devil;
        }
    }

    public static ExlData_bw DevilRefresh
    {
        get
        {
            return instance.Exl_DevilRefresh;
        }
    }


    // Tower
    public static ExlData_bw Tower
    {
        get
        {
            return instance.Exl_Tower;
        }
    }

    // Movie
    public static ExlData_bw Movie
    {
        get
        {
            return instance.Exl_Movie;
        }
    }

    // MovieStart
    public static ExlData_bw MovieStart
    {
        get
        {
            return instance.Exl_MovieStart;
        }
    }

    // Feature
    public static ExlData_bw Feature
    {
        get
        {
            return instance.Exl_Feature;
        }
    }

    // Activity
    public static ExlData_bw Activities
    {
        // Activities returns Exl_Activity from Data/Activity; ExlField_Activities resolves its
        // column numbers from it.
        get
        {
            return instance.Exl_Activity;
        }
    }

    // Keep
    public static ExlData_bw Attribute
    {
        // The Attribute property returns Exl_Keep, the Data/Keep table, and ExlField_Attribute
        // takes its column numbers from it.
        get
        {
            return instance.Exl_Keep;
        }
    }

    // RoleName
    public static ExlData_bw RoleName
    {
        get
        {
            return instance.Exl_RoleName;
        }
    }
    
     // Mall
    public static ExlData_bw Mall
    {
        get
        {
            return instance.Exl_Mall;
        }
    }

    // RewardBox
    public static ExlData_bw RewardBox
    {
        get
        {
            return instance.Exl_RewardBox;
        }
    }

    public static ExlData_bw TradeUnionBase
    {
        get
        {
            return instance.Exl_TradeUnionBase;
        }
    }

    public static ExlData_bw TradeUnionDuty
    {
        get
        {
            return instance.Exl_TradeUnionDuty;
        }
    }

    // Hangup_Limit
    public static ExlData_bw HangupLimit
    {
        get
        {
            return instance.Exl_HangupLimit;
        }
    }

    // Assitant
    public static ExlData_bw Assistant
    {
        get
        {
            return instance.Exl_Assistant;
        }
    }

    // AssitantReward
    public static ExlData_bw AssistantReward
    {
        get
        {
            return instance.Exl_AssistantReward;
        }
    }

    // Fashion
    public static ExlData_bw Fashion
    {
        get
        {
            return instance.Exl_Fashion;
        }
    }

    public static ExlData_bw Garden
    {
        get
        {
            return instance.Exl_Garden;
        }
    }

    public static ExlData_bw Loading
    {
        get
        {
            return instance.Exl_Loading;
        }
    }


    public static ExlData_bw SystemRenew
    {
        get
        {
            return instance.Exl_SystemRenew;
        }
    }

    public static ExlData_bw SystemActivity
    {
        get
        {
            return instance.Exl_SystemActivity;
        }
    }

    public static ExlData_bw SystemLimit
    {
        get
        {
            return instance.Exl_SystemLimit;
        }
    }

    public static ExlData_bw Meed
    {
        get
        {
            return instance.Exl_Meed;
        }
    }

    public static ExlData_bw EggRead
    {
        get
        {
            return instance.Exl_EggRead;
        }
    }

    public static ExlData_bw Beast
    {
        // Getter for the Data/Beast table.
        get { return instance.Exl_Beast; }
    }

    public static ExlData_bw PetAssistant
    {
        // Getter for the Data/PetAssistant table, the first table Init loads after the text table.
        get { return instance.Exl_PetAssistant; }
    }

    public static ExlData_bw HangHint
    {
        // Getter for the table from Data/Hang_upHint.
        get { return instance.Exl_HangHint; }
    }

    public static ExlData_bw DailyCost
    {
        // Getter for the Data/DailyCost table, the second-to-last table Init loads.
        get { return instance.Exl_DailyCost; }
    }

    /// <summary>
    /// 这里用表格管理器初始化加载
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    ExlData_bw InitExlData(string name) 
    {
        // Asks the loader singleton for the asset at this path. Because the cast uses `as`, a
        // missing asset and an asset of another type both end up as null. Only an ExlDataAsset_bw
        // yields a table, through its GetExlData.
        ExlDataAsset_bw exlAsset = Singleton<GameDataLoader_bw>.Instance.Load(name) as ExlDataAsset_bw;
        if (exlAsset != null)
        {
            return exlAsset.GetExlData();
        }
        // For the null result, the caller stores null in the field, so the problem shows up later,
        // when that table's property is read, rather than during loading.
        return null;
    }

    public void InitText()
    {
        // Loads Data/Texts. This method is public, so the text table can be loaded on its own, and
        // Init also calls it first.
        Exl_Text = InitExlData("Data/Texts");
    }
}
