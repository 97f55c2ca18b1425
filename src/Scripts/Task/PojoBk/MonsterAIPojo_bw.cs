/// <summary>
/// Holds one monster AI data object as public fields wrapped by properties, plus five behavior
/// constants numbered 1 to 5. Behavior is a plain int, so nothing restricts it to those constants,
/// and a new instance starts at 0, which matches none of them.
/// </summary>
public class MonsterAIPojo_bw : BasePojo_bw
{
    /// <summary>
    /// The constants run from BEHAVIOR_walk = 1 to BEHAVIOR_skill = 5 and, being const, are copied
    /// as literal values into any code that uses them.
    /// </summary>
    public const int BEHAVIOR_walk = 1;
    public const int BEHAVIOR_stand = 2;
    public const int BEHAVIOR_att = 3;
    public const int BEHAVIOR_ulti = 4;
    public const int BEHAVIOR_skill = 5;

    public int _behavior;

    public string _text_1;

    public float _Radius;

    public int _attCount;

    public int _probability;

    public int _things_Probability;

    public float _miT;

    public float _maT;

    public int _things;

    public int _things_Count;

    /// <summary>
    /// ProcessedEventCount is a public field with no property, and no code in this class changes
    /// it.
    /// </summary>
    public int ProcessedEventCount;

    public int _go;

    public MonsterAIPojo_bw()
        : base()
    {
    }
    public int Behavior
    {
        get { return _behavior; }
        set { _behavior = value; }
    }

    public string Text_1
    {
        get { return _text_1; }
        set { _text_1 = value; }
    }

    public float Radius
    {
        get { return _Radius; }
        set { _Radius = value; }
    }

    public int AttCount
    {
        get { return _attCount; }
        set { _attCount = value; }
    }

    public int Probability
    {
        get { return _probability; }
        set { _probability = value; }
    }

    public int Things_Probability
    {
        get { return _things_Probability; }
        set { _things_Probability = value; }
    }

    public float MiT
    {
        get { return _miT; }
        set { _miT = value; }
    }

    public float MaT
    {
        get { return _maT; }
        set { _maT = value; }
    }

    public int Things
    {
        get { return _things; }
        set { _things = value; }
    }

    public int Things_Count
    {
        get { return _things_Count; }
        set { _things_Count = value; }
    }
    public int Go
    {
        get { return _go; }
        set { _go = value; }
    }
}
