public enum GAwardTypeEnum
{
    	/// <summary>
    	/// Numbering starts at one, so zero matches no award type.
    	/// </summary>
    	LoginAward = 1,// 登录
        PVAIAward= 2, // PVAi
        PVPAward=3,//pvp
        DiamondAward=4, //钻石
}
