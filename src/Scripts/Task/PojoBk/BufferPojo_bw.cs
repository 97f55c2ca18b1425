/// <summary>
/// Holds one buffer data object as a plain bag of values: each public property reads and writes its
/// own private field with no checks, conversion or events, and nothing in the class relates one
/// field to another. An instance from the parameterless constructor has every int, the long and the
/// float at zero and Text at null, so callers must fill in each value they rely on. BeginTime is a
/// long while Type_Time is a float, so any code comparing the two has to convert one of them.
/// </summary>
public class BufferPojo_bw : BasePojo_bw
{
    private int _buff_1_1;
    private int _buff_1_2;
    private int _buff_1_3;
    private int _buff_1_4;
    private int _type_Group;
    private int _level;
    private int _type_Use;
    private int _type_Reduce;
    private int _type_Interval;
    private int _type_Number;
    private int _buff_1;
    private string _text;
    private long _beginTime;
    private float _type_Time;
    public BufferPojo_bw()
        : base()
    {
    }
    public int Buff_1_3
    {
        get { return _buff_1_3; }
        set { _buff_1_3 = value; }
    }
    public int Type_Interval
    {
        get { return _type_Interval; }
        set { _type_Interval = value; }
    }
    public int Buff_1_2
    {
        get { return _buff_1_2; }
        set { _buff_1_2 = value; }
    }
    public int Buff_1_1
    {
        get { return _buff_1_1; }
        set { _buff_1_1 = value; }
    }
    public int Buff_1
    {
        get { return _buff_1; }
        set { _buff_1 = value; }
    }
    public int Type_Reduce
    {
        get { return _type_Reduce; }
        set { _type_Reduce = value; }
    }
    public int Buff_1_4
    {
        get { return _buff_1_4; }
        set { _buff_1_4 = value; }
    }
    public float Type_Time
    {
        get { return _type_Time; }
        set { _type_Time = value; }
    }
    public int Type_Number
    {
        get { return _type_Number; }
        set { _type_Number = value; }
    }
    public long BeginTime
    {
        get { return _beginTime; }
        set { _beginTime = value; }
    }
    public string Text
    {
        get { return _text; }
        set { _text = value; }
    }
    public int Type_Use
    {
        get { return _type_Use; }
        set { _type_Use = value; }
    }
    public int Type_Group
    {
        get { return _type_Group; }
        set { _type_Group = value; }
    }
    public int Level
    {
        get { return _level; }
        set { _level = value; }
    }
}
