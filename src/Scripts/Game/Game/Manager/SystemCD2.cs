/*
 * Keeps countdowns in seconds keyed by id and lowers each by the frame time on every Update,
 * dropping any that reach zero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 系统冷却时间 (Game.SysCDMgr): 游戏中每帧递减
/// </summary>
public class SystemCD2
{
    // 冷却 id -> 剩余秒数
    private Dictionary<int, float> _CDList_Field = new Dictionary<int, float>();

    /// <summary>
    /// 每帧更新: 剩余时间减去这一帧的时间, 到时的冷却移除
    /// </summary>
    public void Update()
    {
        if (_CDList_Field.Count == 0)
        {
            return;
        }

        // The keys are copied first because the loop removes and rewrites entries, which would
        // break enumerating the dictionary directly.
        List<int> cdIDList = new List<int>(_CDList_Field.Keys);
        foreach (int cdID in cdIDList)
        {
            float leftTime = _CDList_Field[cdID] - Time.deltaTime;
            if (leftTime <= 0f)
            {
                _CDList_Field.Remove(cdID);
            }
            else
            {
                _CDList_Field[cdID] = leftTime;
            }
        }
    }
}
