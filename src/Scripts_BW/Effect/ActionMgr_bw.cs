/*
 * Unity component for a character's sprite: it finds or adds the sprite renderer and animation
 * components, plays named actions and reports their end through a callback, flips the sprite to
 * face left or right, and checks points against the move area. A callback given to
 * PlayActionAnimation_bw is kept until Update sees the animation stop, or runs at once when
 * nothing can play, so at most one end callback waits at a time; DestoryAll_bw drops it without
 * calling it.
 */
using UnityEngine;

/// <summary>
/// 角色动作状态 (1待机 4普攻 5技能 6-9受击/倒地/死亡)
/// </summary>
public class ActionMgr_bw : MonoBehaviour
{
    /// <summary>
    /// 无效的停止点
    /// </summary>
    public static Vector3 DefaultStopPoint = new Vector3(-99999, -99999, 0);

    public int CurrentActionStatus = 1;
    public bool Moving;
    public bool IfSkillMove;
    public object CartoonTree;
    public float Speed = 100;
    public MoveArea_bw _moveArea;
    public Vector3 RightDirection = new Vector3(1, 0, 0);
    public Vector3 LeftDirection = new Vector3(-1, 0, 0);
    /// <summary>
    /// Kept in step with _currentXDirection by SetDirection_bw and returned by CurrentDirection.
    /// </summary>
    private Vector3 _direction = new Vector3(1, 0, 0);
    public float _currentXDirection = 1;
    /// <summary>
    /// Only stored; SetDirection_bw does nothing else with Y, and PlayActionAnimation_bw passes it
    /// back unchanged.
    /// </summary>
    public float _currentYDirection = 1;
    /// <summary>
    /// 上次行走在 X/Y 方向上没有移动
    /// </summary>
    public bool _CheckWalkTranslateN0MoveX;
    public bool _CheckWalkTranslateN0MoveY;
    private EasyMotion2D.SpriteRenderer _spriteRender;
    private EasyMotion2D.SpriteAnimation _animation;
    private System.Action _onActionEnd;

    /// <summary>
    /// 精灵渲染器
    /// </summary>
    public EasyMotion2D.SpriteRenderer SpriteRender
    {
        get
        {
            if (_spriteRender == null)
            {
                _spriteRender = GetComponent<EasyMotion2D.SpriteRenderer>();
            }
            return _spriteRender;
        }
    }

    /// <summary>
    /// 载入动画树: 加上渲染和动画组件, 载完回调 (换装部件等参数调用方都给空, 不处理)
    /// </summary>
    public void LoadCartoonTree_bw(string treeName, int cartoonId, string part1, string part2, string part3, string part4, GameObject owner, bool isPlayer, System.Action onLoaded)
    {
        // Going through SpriteRender first looks for an existing renderer, so a new one is added
        // only when none is on the object.
        if (SpriteRender == null)
        {
            _spriteRender = gameObject.AddComponent<EasyMotion2D.SpriteRenderer>();
        }
        _animation = GetComponent<EasyMotion2D.SpriteAnimation>();
        if (_animation == null)
        {
            _animation = gameObject.AddComponent<EasyMotion2D.SpriteAnimation>();
        }
        // onLoaded runs at once, before this method returns.
        CartoonTree = treeName;
        if (onLoaded != null)
        {
            onLoaded();
        }
    }

    /// <summary>
    /// 播放动作动画; 有目标先转向目标, 播完回调
    /// </summary>
    public void PlayActionAnimation_bw(string actionName, GameObject target, System.Action onEnd)
    {
        if (target != null)
        {
            // Faces left when the target is left of this object on X, otherwise right, including
            // when both share the same X.
            SetDirection_bw(target.transform.position.x < transform.position.x ? -1 : 1, _currentYDirection);
        }
        _onActionEnd = onEnd;
        // With no animation component, or when Play returns false, the callback runs now instead
        // of waiting for Update; it is cleared first so Update cannot run it again.
        if ((_animation == null || !_animation.Play(actionName)) && _onActionEnd != null)
        {
            _onActionEnd = null;
            onEnd();
        }
    }

    void Update()
    {
        // Polled every frame; a new PlayActionAnimation_bw call replaces the waiting callback, so
        // the replaced one never runs.
        if (_onActionEnd != null && (_animation == null || !_animation.isPlaying))
        {
            // Cleared before the call, so a callback that starts another action keeps that
            // action's new callback.
            System.Action end = _onActionEnd;
            _onActionEnd = null;
            end();
        }
    }

    /// <summary>
    /// 设置朝向 (x 小于 0 向左), 图像随之翻转
    /// </summary>
    public void SetDirection_bw(float x, float y)
    {
        _currentXDirection = x;
        _currentYDirection = y;
        _direction = x < 0 ? LeftDirection : RightDirection;
        Vector3 scale = transform.localScale;
        // Only the sign of scale.x changes, not its size: a scale of 2 with x = -1 becomes -2, and
        // x = 1 turns it back to 2.
        scale.x = x < 0 ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x);
        transform.localScale = scale;
    }

    /// <summary>
    /// 停掉动画, 清掉动画树
    /// </summary>
    public void DestoryAll_bw()
    {
        _onActionEnd = null;
        if (_animation != null)
        {
            _animation.Clear();
        }
        if (SpriteRender != null)
        {
            SpriteRender.Clear();
        }
        CartoonTree = null;
    }

    /// <summary>
    /// 当前朝向
    /// </summary>
    public Vector3 CurrentDirection()
    {
        return _direction;
    }

    /// <summary>
    /// 点是否是无效的停止点
    /// </summary>
    public bool CheckDefaultStopPoint_bw(Vector3 p)
    {
        // Only X and Y are compared; Z is ignored.
        return p.x == DefaultStopPoint.x && p.y == DefaultStopPoint.y;
    }

    /// <summary>
    /// 点是否在可走范围内
    /// </summary>
    public bool JudgePostValidByPlayer(Vector3 p)
    {
        // With no move area every point is valid; all four bounds are inclusive.
        return _moveArea == null || (p.x >= _moveArea.LeftMax && p.x <= _moveArea.RightMax && p.y >= _moveArea.BottomMax && p.y <= _moveArea.TopMax);
    }
}
