/// <summary>
/// Values start at one, so a zero default matches no member.
/// </summary>
public enum CompetTypeEnum {
	        PVP = 1,// 玩家
        Pvai= 2, // Ai
        pvpwin=3,//玩家胜利
        pcplose=4, //玩家失败
        pvaiwin=5, //ai胜利
        pvailose=6, //ai失败
}
