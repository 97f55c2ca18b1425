/// <summary>
/// 容器类型 (与 Enum_Container_Style 的容器号相同)
/// </summary>
public enum ContainerType
{
    /// <summary>
    /// These follow the container numbers, so 1 stays unused here.
    /// </summary>
    FBKCT_Bag = 0,          //背包
    FBKCT_JewelBag = 2,     //宝石背包
}
