/*
 * Forwards training values and their saved flag to UpdateAttrDataEvt, doing nothing without
 * subscribers.
 */
using UnityEngine;

/// <summary>
/// 装备精练的游戏流程
/// </summary>
public partial class Game : Singleton<Game>
{
    public static void MonitorUpdateAttrData_bw(socket_struct.StructRoleTraining TrainVal, bool isSaved)
    {
        if (Game.Instance.UpdateAttrDataEvt != null)
        {
            Game.Instance.UpdateAttrDataEvt(TrainVal, isSaved);
        }
    }
}
