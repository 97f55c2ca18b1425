/*
 * Base component for battle parts: on Start it links the shared BattleMgr_bw and an ActionMgr_bw,
 * and it offers a parser for comma-separated integers.
 */
using UnityEngine;

/// <summary>
/// 战斗对象部件的基类
/// </summary>
public class BaseBattleMgr_bw : MonoBehaviour
{
    public BattleMgr_bw _battleMgr;
    public ActionMgr_bw _actionMgr;
    public PlayerPojo_bw PlayerPojo;
    public bool Working;

    /// <summary>
    /// 取战斗控制器与动作
    /// </summary>
    public void Start()
    {
        _battleMgr = BattleMgr_bw.Instance;
        MoveMgr_bw move = GetComponent<MoveMgr_bw>();
        if (_actionMgr == null)
        {
            // An action set beforehand is kept; otherwise the MoveMgr_bw's action is preferred
            // over one on this object.
            _actionMgr = move != null ? move._actionMgr : GetComponent<ActionMgr_bw>();
        }
    }

    /// <summary>
    /// 逗号分隔的整数
    /// </summary>
    public int[] SetSplitChars_bw(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new int[0];
        }
        string[] parts = str.Split(',');
        int[] values = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            // Parts that fail to parse stay 0, so "3,x,5" gives 3, 0, 5.
            int.TryParse(parts[i], out values[i]);
        }
        return values;
    }
}
