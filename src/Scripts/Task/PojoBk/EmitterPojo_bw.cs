/// <summary>
/// Holds one emitter data object: nine public fields, each also exposed by a property over the same
/// storage, with no logic or validation. The values form two numbered pairs, Number_1 with Bullet_1
/// and Number_2 with Bullet_2, plus float offsets, an angle and a bullet speed.
/// </summary>
public class EmitterPojo_bw : BasePojo_bw
{
    public EmitterPojo_bw()
        : base()
    {
    }

    #region 发射器对象属性
    /// <summary>
    /// Number_1 and Bullet_1 are independent ints; nothing ties the count to the bullet value, so
    /// both have to be set together.
    /// </summary>
    public int _number_1;

    public int _bullet_1;

    public int _number_2;

    public int _bullet_2;

    public float _offset_X;

    public float _offset_Y;

    public float _bulletSpeed;

    public float _offset_Angle;

    public float _offset_Down;

    public float Offset_Down
    {
        get { return _offset_Down; }
        set { _offset_Down = value; }
    }

    public float Offset_Angle
    {
        get { return _offset_Angle; }
        set { _offset_Angle = value; }
    }

    public float BulletSpeed
    {
        get { return _bulletSpeed; }
        set { _bulletSpeed = value; }
    }

    public int Number_2
    {
        get { return _number_2; }
        set { _number_2 = value; }
    }

    public int Bullet_2
    {
        get { return _bullet_2; }
        set { _bullet_2 = value; }
    }

    public int Number_1
    {
        get { return _number_1; }
        set { _number_1 = value; }
    }

    public int Bullet_1
    {
        get { return _bullet_1; }
        set { _bullet_1 = value; }
    }

    public float Offset_Y
    {
        get { return _offset_Y; }
        set { _offset_Y = value; }
    }

    public float Offset_X
    {
        get { return _offset_X; }
        set { _offset_X = value; }
    }

    #endregion
}
