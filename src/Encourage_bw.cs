public enum Encourage_bw 
{
	/// <summary>
	/// Numbering starts at one, so zero matches no reward type here.
	/// </summary>
	Experience	=  1,		// 经验	
	Gold		=  2,		// 银币
	Item 		=  3,       // 物品
	RongYu		=  4,       // 荣誉
	Stone		=  5,       // 强化石
	Crystal		=  6,       // 水晶
	GongXun		=  7,       // 功勋
	Tili	    =  8,       // 体力
    Ticket      =  9   //点券
}
