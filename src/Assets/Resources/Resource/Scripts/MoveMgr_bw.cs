/*
 * Moves an object in a straight line toward a target point at a fixed speed each frame, then calls
 * back with SessionId on arrival. BeginMove_bw picks the speed and marks both this component and
 * its ActionMgr_bw as moving. Update steps the object, clamps it to the action manager's move area
 * when CheckRange is on, and ends the move. StopAll_bw also drops the callback, so a move stopped
 * that way does not report.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色移动: 以速度走向目标点，到达后回调
/// </summary>
public class MoveMgr_bw : MonoBehaviour
{
    public delegate void MoveEndCallback(long sessionId);

    public PlayerPojo_bw PlayerPojo;
    public ActionMgr_bw _actionMgr;
    public bool Working;
    /// <summary>
    /// 是否限制在移动范围内
    /// </summary>
    public bool CheckRange = true;
    public long SessionId;
    private List<float> _speeds = new List<float>();
    private float _speed;
    private Vector3 _target;
    private bool _moving;
    private MoveEndCallback _callback;

    void Awake()
    {
        _actionMgr = GetComponent<ActionMgr_bw>() ?? gameObject.AddComponent<ActionMgr_bw>();
    }

    /// <summary>
    /// 记下一个移动速度
    /// </summary>
    public void AddMovePo_bw(float speed)
    {
        _speeds.Add(speed);
    }

    /// <summary>
    /// 开始移动，speed为0时用角色默认速度
    /// </summary>
    public void BeginMove_bw(float speed, Vector3 target, Vector3 dir, MoveEndCallback callback)
    {
        // A speed of 0 or below falls back to the last value added by AddMovePo_bw; if none was
        // added, it uses the action manager's Speed.
        _speed = speed > 0 ? speed : (_speeds.Count > 0 ? _speeds[_speeds.Count - 1] : _actionMgr.Speed);
        _target = target;
        _callback = callback;
        _moving = true;
        _actionMgr.Moving = true;
    }

    /// <summary>
    /// 停止移动，面向dir
    /// </summary>
    public void StopMove_bw(Vector3 dir)
    {
        _moving = false;
        _actionMgr.Moving = false;
    }

    /// <summary>
    /// 停止移动并清掉回调
    /// </summary>
    public void StopAll_bw()
    {
        StopMove_bw(Vector3.zero);
        _callback = null;
    }

    void Update()
    {
        if (!_moving)
        {
            return;
        }
        Vector3 d = _target - transform.position;
        float step = _speed * Time.deltaTime;
        // Snaps onto the target when it is within one step, so the move cannot overshoot: at speed
        // 5 and 0.1 s per frame the step is 0.5, so a target 0.3 away is reached exactly.
        Vector3 p = d.magnitude <= step ? _target : transform.position + d.normalized * step;
        if (CheckRange && _actionMgr._moveArea != null)
        {
            p.x = Mathf.Clamp(p.x, _actionMgr._moveArea.LeftMax, _actionMgr._moveArea.RightMax);
            p.y = Mathf.Clamp(p.y, _actionMgr._moveArea.BottomMax, _actionMgr._moveArea.TopMax);
        }
        transform.position = p;
        // A speed of 0 or below ends the move on its first frame.
        if (p == _target || _speed <= 0)
        {
            // The callback is saved before StopAll_bw clears it and runs after the stop, so the
            // callback may start a new move.
            MoveEndCallback callback = _callback;
            StopAll_bw();
            if (callback != null)
            {
                callback(SessionId);
            }
        }
    }
}
