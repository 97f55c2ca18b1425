/*
 * Static methods that raise the city and hall events on the Game singleton: a role leaving the
 * city, another role's body and equipment IDs, the hide-players flag, hall entry and exit, PvP
 * entry, and city prestige and level keyed by role ID. Each passes its arguments unchanged and
 * does nothing without subscribers.
 */
using UnityEngine;

/// <summary>
/// 城市之间通过传送门跳转的脚本流程
/// </summary>
public partial class Game : Singleton<Game>
{
    public static void MonitorCityQuit_bw(long rolePlayerID)
    {
        if (Game.instance.CityQuitEvt != null)
        {
            Game.instance.CityQuitEvt(rolePlayerID);
        }
    }

    public static void MonitorGameCityEquip_bw(long rolePlayerID, int roleBodyID, int roleEquipID)
    {
        if (Game.instance.GameCityEquipEvt != null)
        {
            Game.instance.GameCityEquipEvt(rolePlayerID, roleBodyID, roleEquipID);
        }
    }

    public static void MonitorGameCityHideNetPlayer_bw(int isHidden)
    {
        if (Game.instance.GameCityHideNetPlayerEvt != null)
        {
            Game.instance.GameCityHideNetPlayerEvt(isHidden);
        }
    }

    /// <summary>
    /// The Async, Scene and plain PvP entry events are separate, so a handler on one is not called
    /// for the others.
    /// </summary>
    public static void MonitorEnterBattleVSPlayerAsync_bw()
    {
        if (Game.Instance.EnterBattleVSPlayerAsyncEvt != null)
        {
            Game.Instance.EnterBattleVSPlayerAsyncEvt();
        }
    }

    public static void MonitorEnterBattleVSPlayerScene_bw()
    {
        if (Game.Instance.EnterBattleVSPlayerSceneEvt != null)
        {
            Game.Instance.EnterBattleVSPlayerSceneEvt();
        }
    }

    public static void MonitorLeaveHall_bw()
    {
        
        if (Game.Instance.LeaveHallEvt != null)
        {
            Game.Instance.LeaveHallEvt();
        }
    }

    /// <summary>
    /// roleId travels with each prestige or level value so a single handler can update whichever
    /// player it names.
    /// </summary>
    public static void MonitorUpdateCityPrestige_bw(long roleId, int prestige)
    {
        if (Game.Instance.UpdateCityPrestigeEvt != null)
        {
            Game.Instance.UpdateCityPrestigeEvt(roleId, prestige);
        }
    }

    public static void MonitorUpdateCityLevel_bw(long roleId, int lv)
    {
        if (Game.Instance.UpdateCityLevelEvt != null)
        {
            Game.Instance.UpdateCityLevelEvt(roleId, lv);
        }
    }

    public static void MonitorEnterGameHall_bw()
    {
        
        if (Game.Instance.EnterHallEvt != null)
        {
            Game.Instance.EnterHallEvt();
        }
    }

    public static void MonitorEnterBattleVSPlayer_bw()
    {
        if (Game.Instance.EnterBattleVSPlayerEvt != null)
        {
            Game.Instance.EnterBattleVSPlayerEvt();
        }
    }
}
