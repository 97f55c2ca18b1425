// Stand-in for NGUI 2.x UIDrawCall: only its clipping modes are used (no draw calls are built).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None,
        HardClip,
        AlphaClip,
        SoftClip,
    }
}
