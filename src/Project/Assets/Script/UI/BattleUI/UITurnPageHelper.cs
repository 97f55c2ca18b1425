/*
 * Forwards an OnTurnStop message and its data to functionName on target, and does nothing when
 * either is unset.
 */
using UnityEngine;

/// <summary>
/// UI翻页辅助器.
/// </summary>
public class UIPageSliderTurnStopMgr_bw : MonoBehaviour
{
    void OnTurnStop(object data)
    {
        if (target != null && !string.IsNullOrEmpty(functionName))
        {
            target.SendMessage(functionName, data, SendMessageOptions.DontRequireReceiver);
        }
    }

    public GameObject target;
    public string functionName;
}
