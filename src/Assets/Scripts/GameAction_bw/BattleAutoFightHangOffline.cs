/*
 * Listens for the game's offline-hang check event while this object is enabled. When the report's
 * copy id and remaining time are both nonzero, it spawns an auto-fight panel under this object and
 * moves it 50 units nearer on z. It then passes every field of the report to the panel's
 * AutoFightMgr_bw.
 */
using UnityEngine;

public class BattleAutoFightHangOffline:MonoBehaviour {
    public GameObject m_AutoFight;

    public BattleAutoFightHangOffline() {
    }

    void OnEnable() {
        Singleton<Game>.Instance.HangLastCheckEvt += HangLastCheckDelegate;

    }
    void OnDisable() {
        Singleton<Game>.Instance.HangLastCheckEvt -= HangLastCheckDelegate;
    }
    void HangLastCheckDelegate(socket_struct.S2CStructCopyAfk hangInfo) {
        if (hangInfo.copy_id == 0 || hangInfo.left_time == 0) {
            return;
        }
        GameObject objAutoFight = NGUITools.AddChild(gameObject, m_AutoFight);
        Vector3 position = objAutoFight.transform.localPosition;
        position.z += -50;
        objAutoFight.transform.localPosition = position;
        AutoFightMgr_bw autoFight = objAutoFight.GetComponent<AutoFightMgr_bw>();
        autoFight.HangOfflineActionHandler_bw(hangInfo.copy_id, hangInfo.total_count, hangInfo.call_result_count, hangInfo.interval, hangInfo.left_time, hangInfo.rewards,hangInfo.monster);
    }
}
