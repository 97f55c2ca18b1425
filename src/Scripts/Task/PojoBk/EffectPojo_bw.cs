/// <summary>
/// Holds one effect data object whose five values are public fields that the matching properties
/// also wrap, so writing either a field or its property changes the same storage. Nothing validates
/// the offsets or PlayTime.
/// </summary>
public class EffectPojo_bw : BasePojo_bw
{
    public EffectPojo_bw()
        : base()
    {
    }

    #region 特效对象属性

    public float _playTime;

    public float _offset_X;

    public float _offset_Y;

    public int _drawing;

    public string m_sColligation;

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

    public string Colligation
    {
        get { return m_sColligation; }
        set { m_sColligation = value; }
    }

    public int Drawing
    {
        get { return _drawing; }
        set { _drawing = value; }
    }

    public float PlayTime
    {
        get { return _playTime; }
        set { _playTime = value; }
    }

    #endregion
}
