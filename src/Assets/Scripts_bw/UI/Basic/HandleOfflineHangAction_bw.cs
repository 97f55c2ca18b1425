/*
 * While enabled, listens for the game's offline hang action event and passes every argument to the
 * AutoFightMgr_bw on m_AutoFight, first activating that object and its children if it is inactive.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

public class HandleOfflineHangAction_bw : MonoBehaviour
{
    public GameObject m_AutoFight;
    
    void OnEnable()
    {
        Singleton<Game>.Instance.HangOfflineActionEvt += OnOfflineAction;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.HangOfflineActionEvt -= OnOfflineAction;
    }

    void OnOfflineAction(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<StructAfkReward> awards, List<StructMonsterCount> monsters)
    {
        if (!m_AutoFight.active)
        {
            m_AutoFight.SetActiveRecursively(true);
        }

        AutoFightMgr_bw afbw = m_AutoFight.GetComponent<AutoFightMgr_bw>();
        afbw.HangOfflineActionHandler_bw(sceneid, totalcount,actioncount,interval,lefttime,awards, monsters);
    }
}
