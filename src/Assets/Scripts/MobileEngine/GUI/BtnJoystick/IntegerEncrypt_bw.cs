/// <summary>
/// 加密存放的整数 (内存里只存异或后的值)
/// </summary>
public struct IntegerEncrypt_bw
{
    private const int Key = 0x5A3C96E1;

    private int _value;

    /// <summary>
    /// 整数加密
    /// </summary>
    public static explicit operator IntegerEncrypt_bw(int value)
    {
        IntegerEncrypt_bw e;
        e._value = value ^ Key;
        return e;
    }

    /// <summary>
    /// 解密出整数
    /// </summary>
    public static explicit operator int(IntegerEncrypt_bw e)
    {
        return e._value ^ Key;
    }
}
