/// <summary>
/// Holds one event data object as seven int properties with AI_ suffixes, each reading and writing
/// only its own private field. All start at zero, and any int is accepted without checks.
/// </summary>
public class EventPojo_bw : BasePojo_bw
{
    /// <summary>
    /// Private, so these values can be reached only through the AI_ properties.
    /// </summary>
    private int _aI_1;
    private int _aI_2;
    private int _aI_3;
    private int _aI_4;
    private int _aI_6;
    private int _aI_7;
    private int _aI_9;

    public EventPojo_bw()
        : base()
    {
    }

    #region 事件对象属性
    public int AI_1
    {
        get { return _aI_1; }
        set { _aI_1 = value; }
    }

    public int AI_2
    {
        get { return _aI_2; }
        set { _aI_2 = value; }
    }

    public int AI_3
    {
        get { return _aI_3; }
        set { _aI_3 = value; }
    }

    public int AI_4
    {
        get { return _aI_4; }
        set { _aI_4 = value; }
    }

    public int AI_6
    {
        get { return _aI_6; }
        set { _aI_6 = value; }
    }

    public int AI_7
    {
        get { return _aI_7; }
        set { _aI_7 = value; }
    }

    public int AI_9
    {
        get { return _aI_9; }
        set { _aI_9 = value; }
    }
    #endregion
}
