/// <summary>
/// Guide trigger codes 1 through 9 run in sequence, GuideTrigger_NewHeroCopy stands apart at 100,
/// and no member has the value 0.
/// </summary>
public enum ENum_Guide_Trigger
{
	GuideTrigger_EnterCity = 1,
	GuideTrigger_EnterPVAI = 2,
	GuideTrigger_EnterPVP  = 3,
	GuideTrigger_QuestAccepted = 4,
	GuideTrigger_QuestFinished = 5,
	GuideTrigger_PVAILose = 6,
	GuideTrigger_RoleLevelUp = 7,//角色升级时检查新功能引导
	GuideTrigger_GetAdvancedItem=8,//获取进阶装备的时候检查新功能引导(遗迹重铸)
	GuideTrigger_GetEquipDrawing=9,//收集到图纸时检查新功能引导(图纸神像合成)
	GuideTrigger_NewHeroCopy = 100
}
