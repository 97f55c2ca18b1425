using UnityEngine;

/// <summary>
/// 地图上可以行走的区域 (挂在 NearMap 上)
/// </summary>
public class MoveArea_bw : MonoBehaviour
{
    public float TopMax = 0f;
    public float BottomMax = 0f;
    public float LeftMax = 0f;
    public float RightMax = 0f;
}
