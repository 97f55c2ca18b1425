/*
 * Places a scene item such as a box or a portal and, when it should talk, fires a plot callback.
 * Awake finds or adds an ActorInitMgr_bw, so the grid overloads can turn a row and a column into a
 * position. That helper must also have had SetInitData_bw called. The radius overload ignores the
 * grid and picks a random point around a centre.
 */
using UnityEngine;

/// <summary>
/// 战斗场景中的物品(箱子、血瓶、传送门等)
/// </summary>
public class GoodsMgr_bw : MonoBehaviour
{
    public delegate void PlotCallback(int plotId);

    public ActorInitMgr_bw _initMgr;
    public GoodsPojo_bw Data;
    public int BattleSceneOrderId;
    public int OutType;
    public int NextScene;
    public bool IfSendMessage;
    public long SessionId;
    public int Dir = 1;

    void Awake()
    {
        _initMgr = GetComponent<ActorInitMgr_bw>() ?? gameObject.AddComponent<ActorInitMgr_bw>();
    }

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    /// <summary>
    /// 按格子出现
    /// </summary>
    public void Enter(int type, int line, int column, int num, int plot, int ifTalk, PlotCallback callback)
    {
        transform.position = _initMgr.GridPosition_bw(line, column);
        Visible = true;
        if (ifTalk > 0 && callback != null)
        {
            // The callback runs after the item is shown and receives the plot id; an ifTalk of 0
            // or a null callback skips it.
            callback(plot);
        }
    }

    /// <summary>
    /// 按格子出现(不说话)
    /// </summary>
    public void Enter(int type, int line, int column, int num, int plot, int ifTalk)
    {
        Enter(type, line, column, num, plot, ifTalk, null);
    }

    /// <summary>
    /// 在某点的半径内随机出现
    /// </summary>
    public void Enter(int radius, Vector3 center, int plot, int ifTalk, PlotCallback callback)
    {
        // insideUnitCircle gives a point within radius 1, which is then scaled: a radius of 3 puts
        // the item up to 3 units from the centre in x and y, and z is taken from the centre.
        Vector2 offset = Random.insideUnitCircle * radius;
        transform.position = new Vector3(center.x + offset.x, center.y + offset.y, center.z);
        Visible = true;
        if (ifTalk > 0 && callback != null)
        {
            callback(plot);
        }
    }
}
