/// <summary>
/// 任务条件类型 (Task 表条件列的代码)
/// </summary>
public enum QuestFactorType_bw
{
    /// <summary>
    /// None is 0, so default(QuestFactorType_bw) is None. Codes 1 to 24 follow without gaps, and
    /// only LevelUp lies outside that range.
    /// </summary>
    None = 0,
    Strengthen = 1,
    CultureFairy = 2,
    ScenePass = 3,
    ScenePassCount = 4,
    Alchemy = 5,
    Dialog = 6,
    MonsterKillNum = 7,
    CostItem = 8,
    Time = 9,
    SkillUp = 10,
    SkillUpPassive = 11,
    SkillUpFairy = 12,
    SkillUpPassiveFairy = 13,
    Equipment = 14,
    EquipmentFairy = 15,
    Pvp = 16,
    Arena = 17,
    ArenaOrPvp = 18,
    DragonPearl = 19,
    Attribute = 20,
    PetBeast = 21,
    Egg = 22,
    Power = 23,
    CostDiamond = 24,
    // 等级条件 (Quest_item 按 1000 判断等级)
    LevelUp = 1000
}
