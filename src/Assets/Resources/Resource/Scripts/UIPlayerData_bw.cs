using UnityEngine;

/// <summary>
/// 一个角色的血条信息
/// </summary>
public class UIPlayerData_bw : MonoBehaviour
{
    public long SessionId;

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool Visible
    {
        // activeSelf ignores parents, so this can read true while an inactive parent keeps the
        // object hidden.
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}
