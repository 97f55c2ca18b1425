/*
 * Forwards god-power updates, equip changes and merge results to UpdateGodPowerEvt,
 * UpdateGodPowerEquipEvt and GodPowerMergeEvt on the Game singleton; each method does nothing when
 * its event has no subscribers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 神力精魄系统的游戏流程
/// </summary>
public partial class Game : Singleton<Game>
{
    public static void MonitorUpdateGodGold_bw(List<int> seqList, ENUM_ANGEL_OPERATE operate)
    {
        if (Game.Instance.UpdateGodPowerEvt != null)
        {
            Game.Instance.UpdateGodPowerEvt(seqList, operate);
        }
    }
    public static void MonitorUpdateGodGoldEquip_bw()
    {
        if (Game.instance.UpdateGodPowerEquipEvt != null)
        {
            Game.instance.UpdateGodPowerEquipEvt();
        }
    }
    public static void MonitorMergeGodGold_bw(socket_struct.S2CStructLifeStoneMerge content)
    {
        if (Game.instance.GodPowerMergeEvt != null)
        {
            Game.instance.GodPowerMergeEvt(content);
        }
    }
}
