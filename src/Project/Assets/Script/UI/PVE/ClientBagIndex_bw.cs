/// <summary>
/// 玩家容器号 (Enum_Container_Style 中的值)
/// </summary>
public class ClientBagIndex_bw
{
    // 背包
    public const int PackBag = (int)Enum_Container_Style.Container_Style_Bag;

    // 恶魔 (神力) 背包
    public const int DemonBag = (int)Enum_Container_Style.Container_Style_GodPower;
}
