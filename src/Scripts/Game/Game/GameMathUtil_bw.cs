/// <summary>
/// 位运算工具
/// </summary>
public class GameMathUtil_bw
{
    /// <summary>
    /// 取值中的指定位: 不为 0 表示已置位
    /// </summary>
    public static int CheckBit(int bit, int value)
    {
        return value & bit;
    }

    /// <summary>
    /// 第 index 位的位值 (1 左移 index 位)
    /// </summary>
    public static int BitMoveLeft(int index)
    {
        return 1 << index;
    }
}
