using UnityEngine;

/// <summary>
/// 战斗中的小地图
/// </summary>
public class GameMapMgr_bw
{
    /// <summary>
    /// 关闭小地图
    /// </summary>
    public static void CloseGameMap()
    {
        // Find returns only active objects, so a map that is already hidden is left untouched.
        GameObject go = GameObject.Find("GameMap");
        if (go != null)
        {
            go.SetActive(false);
        }
    }
}
