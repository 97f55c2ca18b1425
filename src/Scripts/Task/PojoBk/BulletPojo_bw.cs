/*
 * Holds the settings of one bullet as properties over private fields, inheriting from
 * BaseBufferPojo_bw rather than from BasePojo_bw like the sibling data classes. Getters and
 * setters only copy values, with no range checks, so any value, including a negative count or
 * time, is stored as given. Every value declared here is an int or a float except Text and
 * Effect_Name, the two strings, which stay null until assigned.
 */
using UnityEngine;

/// <summary>
/// Derives from BaseBufferPojo_bw, so an instance carries whatever that base declares in addition
/// to the members below.
/// </summary>
public class BulletPojo_bw : BaseBufferPojo_bw
{
    public BulletPojo_bw() : base() { }

    #region 子弹对象属性
    /// <summary>
    /// The backing field is named _deadId while its property is Dead; both refer to the same stored
    /// value.
    /// </summary>
    private int _deadId;
    /// <summary>
    /// 子弹死亡Id
    /// </summary>
    public int Dead
    {
        get { return this._deadId; }
        set { this._deadId = value; }
    }

    private int _next_Emitter;
    /// <summary>
    /// 死亡后发射器Id
    /// </summary>
    public int Next_Emitter
    {
        get { return this._next_Emitter; }
        set { this._next_Emitter = value; }
    }

    private int _effect_Id;
    /// <summary>
    /// 子弹图片内存Id
    /// </summary>
    public int Effect_Id
    {
        get { return this._effect_Id; }
        set { this._effect_Id = value; }
    }

    private int _beHit;
    /// <summary>
    /// 子弹受击死亡类型
    /// </summary>
    public int BeHit
    {
        get { return this._beHit; }
        set { this._beHit = value; }
    }

    private int _speedUp;
    /// <summary>
    /// 子弹加速
    /// </summary>
    public int SpeedUp
    {
        get { return this._speedUp; }
        set { this._speedUp = value; }
    }

    /// <summary>
    /// Stored as a plain int; nothing in this class decrements it, so any counting down of
    /// collisions has to happen in the caller.
    /// </summary>
    private int _checkNum;
    /// <summary>
    /// 子弹碰撞次数
    /// </summary>
    public int CheckNum
    {
        get { return this._checkNum; }
        set { this._checkNum = value; }
    }

    private int _bulletType;
    /// <summary>
    /// 子弹类型
    /// </summary>
    public int Bullet_Type
    {
        get { return this._bulletType; }
        set { this._bulletType = value; }
    }

    private int _beClear;
    /// <summary>
    /// 是否消除地图上子弹
    /// </summary>
    public int BeClear
    {
        get { return this._beClear; }
        set { this._beClear = value; }
    }

    private int _moveType;
    /// <summary>
    /// 子弹移动类型
    /// </summary>
    public int Move_Type
    {
        get { return this._moveType; }
        set { this._moveType = value; }
    }

    private int _attAreas;
    /// <summary>
    /// 子弹攻击类型
    /// </summary>
    public int AttAreas
    {
        get { return this._attAreas; }
        set { this._attAreas = value; }
    }

    private string _text;
    /// <summary>
    /// 子弹说明
    /// </summary>
    public string Text
    {
        get { return this._text; }
        set { this._text = value; }
    }

    /// <summary>
    /// Effect_Name is kept apart from the int Effect_Id, and setting one never updates the other.
    /// </summary>
    private string _effectName;
    /// <summary>
    /// 子弹特效名称
    /// </summary>
    public string Effect_Name
    {
        get { return this._effectName; }
        set { this._effectName = value; }
    }

    /// <summary>
    /// Life, DazeTime, InterTime and StartTime are floats and keep fractional values, while the
    /// id-like values such as Effect_Id, EndEff and BeHitEff are ints.
    /// </summary>
    private float _Life;
    /// <summary>
    /// 子弹持续时间
    /// </summary>
    public float Life
    {
        get { return this._Life; }
        set { this._Life = value; }
    }

    private float _dazeTime;
    /// <summary>
    /// 僵直时间
    /// </summary>
    public float DazeTime
    {
        get { return this._dazeTime; }
        set { this._dazeTime = value; }
    }

    private float _interTime;
    /// <summary>
    /// 子弹间隔时间
    /// </summary>
    public float InterTime
    {
        get { return this._interTime; }
        set { this._interTime = value; }
    }

    private float _startTime;
    /// <summary>
    /// 子弹开始播放持续时间
    /// </summary>
    public float StartTime
    {
        get { return this._startTime; }
        set { this._startTime = value; }
    }

    private int _endEff;
    /// <summary>
    /// 子弹结束特效
    /// </summary>
    public int EndEff
    {
        get { return this._endEff; }
        set { this._endEff = value; }
    }

    private int _BeHitEff;
    /// <summary>
    /// 子弹受击特效
    /// </summary>
    public int BeHitEff
    {
        get { return this._BeHitEff; }
        set { this._BeHitEff = value; }
    }

    #endregion
}
