using UnityEngine;

/// <summary>
/// 近景地图: 按高度计算角色的深度, 越靠下越靠前
/// </summary>
public class NearMapArea_bw : MonoBehaviour
{
    public int _BaseDepth = 1000;

    public int UpdateNearDepth(float y)
    {
        return _BaseDepth - (int)y;
    }
}
