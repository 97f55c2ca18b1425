/// <summary>
/// 引导的类型枚举
/// </summary>
public enum Enum_GuidePopUp_Type
{
    /// <summary>
    /// Numbering starts at 1, so this enum's default value of 0 matches none of these members.
    /// </summary>
    PopUp_Type_NPC            =1,
    PopUp_Type_Texture        =2,
    PopUp_Type_OpenBtn        =3,
    PopUp_Type_GameCityBGTex  =4,
    PopUp_Type_PVP            =5,
    PopUp_Type_HintBox        =6
}
