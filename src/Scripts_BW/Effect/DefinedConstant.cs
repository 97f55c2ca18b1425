/// <summary>
/// 战斗AI常量
/// </summary>
public class DefinedConstant
{
    /// <summary>
    /// As const values, these are compiled into every caller's code.
    /// </summary>
    public const int PLAYER_ATTACK_COUNT_0 = 0;
    public const int PLAYER_ATTTACK_STATE_1 = 1;
    public const int PLAYER_ATTTACK_STATE_2 = 2;
}
