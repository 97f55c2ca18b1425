/// <summary>
/// 玩家的全部容器 (背包, 装备栏等)
/// </summary>
public class ClientStockTake_bw
{
    // 装备栏: 全局格子 Container_Style_Equipment 到 Container_Style_MaxEquip
    private ClientContainerObj_bw _EquipmentBag_Field = new ClientContainerObj_bw(
        (int)Enum_Container_Style.Container_Style_MaxEquip - (int)Enum_Container_Style.Container_Style_Equipment + 1);

    /// <summary>
    /// 装备栏 (格子号为 ExlField_GameEquipSlot 的部位)
    /// </summary>
    public ClientContainerObj_bw GetPlayerEquipmentBag_bw()
    {
        return _EquipmentBag_Field;
    }
}
