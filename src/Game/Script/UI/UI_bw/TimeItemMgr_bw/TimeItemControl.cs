/*
 * Drives timed-item upkeep while this object is active. Enabling requests the server time. Update
 * then asks the time-item manager to check this object for removal every 2 seconds, and to refresh
 * item times every 30 seconds.
 */
using UnityEngine;
public class TimeItemControl : MonoBehaviour {
    float _durTime;
    float _durTime2;

    void Start()
    {
        _durTime = 0f;
        _durTime2 = 0f;
    }
    void OnEnable()
    {
        Singleton<Game>.Instance.CInfo.ServerTime.TransmitGetServerTime_bw();
    }
    void Update()
    {
        _durTime += Time.deltaTime;
        _durTime2 += Time.deltaTime;
        if (_durTime2 > 2f)
        {
            _durTime2 = 0;
            Singleton<Game>.Instance.TimeItemMgr.TishiDestoryItem(this.gameObject);
        }
        if (_durTime > 30f)
        {
            _durTime = 0f;
            Singleton<Game>.Instance.TimeItemMgr.RefreshItemTime();
        }
    }
}
