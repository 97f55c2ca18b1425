/// <summary>
/// 打开装备打造界面时要打造的装备所在的容器
/// </summary>
public enum EnumEquipCraftOpen
{
    // 身上穿着的装备 (装备栏)
    EquipGet = Enum_Container_Style.Container_Style_Equipment,
}
