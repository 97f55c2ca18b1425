/*
 * Places a battle actor on the scene's grid. SetInitData_bw must run first: it stores the target,
 * the bounds and the cell size that GridPosition_bw reads. Init then moves and scales the
 * transform from a row and a column. Any value left unset is 0, so until then every cell maps to
 * the origin.
 */
using UnityEngine;

/// <summary>
/// 战斗对象的出场初始化(出场方式、格子位置)
/// </summary>
public class ActorInitMgr_bw : MonoBehaviour
{
    public PlayerPojo_bw PlayerPojo;
    public long SessionId;
    public bool IfSendMessage;
    private ActorObjectPojo_bw _target;
    private float _top;
    private float _bottom;
    private float _left;
    private float _right;
    private float _gridWidth;
    private float _gridHeight;

    /// <summary>
    /// 设定目标与移动范围、格子大小
    /// </summary>
    public void SetInitData_bw(ActorObjectPojo_bw target, float top, float bottom, float left, float right, float gridWidth, float gridHeight)
    {
        _target = target;
        _top = top;
        _bottom = bottom;
        _left = left;
        _right = right;
        _gridWidth = gridWidth;
        _gridHeight = gridHeight;
    }

    /// <summary>
    /// 格子(行、列)在地图上的位置
    /// </summary>
    public Vector3 GridPosition_bw(int line, int column)
    {
        // Columns step right from _left and lines step up from _bottom; with left 10, width 2 and
        // column 3, x is 10 + 3 × 2 = 16.
        return new Vector3(_left + column * _gridWidth, _bottom + line * _gridHeight, 0);
    }

    /// <summary>
    /// 按出场方式放到场景里
    /// </summary>
    public void Init(int comeStage, int order, int line, int column, float zoom)
    {
        transform.position = GridPosition_bw(line, column);
        // Zoom scales x and y alike, and z stays 1.
        transform.localScale = new Vector3(zoom, zoom, 1);
    }
}
