/// <summary>
/// Holds one monster data object through properties, mixing public fields, which callers can also
/// write directly, with private ones reachable only through their properties. No method validates
/// or relates the values; a new instance has the ints and B_Check at zero and the strings at null.
/// </summary>
public class MonsterPojo_bw : BasePojo_bw
{
    /// <summary>
    /// Fields 4, 6 and 8 are declared before 5, 7 and 9, but each Basis property maps to the field
    /// with its own number, so declaration order does not matter.
    /// </summary>
    public int _basis_4;

    public int _basis_6;

    public int _basis_8;

    public int _basis_5;

    public int _basis_7;

    public int _basis_9;

    public string _b_Attack;

    public string _b_Skill;

    public string _cartoon_Tree;

    /// <summary>
    /// _blood, _b_Check and _b_AI are private, unlike the fields above.
    /// </summary>
    private int _blood;

    private float _b_Check;

    private string _b_AI;

    public MonsterPojo_bw()
        : base()
    {
    }

    #region 怪物对象属性

    public int Basis_4
    {
        get { return _basis_4; }
        set { _basis_4 = value; }
    }

    public int Basis_6
    {
        get { return _basis_6; }
        set { _basis_6 = value; }
    }

    public int Basis_8
    {
        get { return _basis_8; }
        set { _basis_8 = value; }
    }

    public int Basis_5
    {
        get { return _basis_5; }
        set { _basis_5 = value; }
    }

    public int Basis_7
    {
        get { return _basis_7; }
        set { _basis_7 = value; }
    }

    public int Basis_9
    {
        get { return _basis_9; }
        set { _basis_9 = value; }
    }


    public string B_Attack
    {
        get { return _b_Attack; }
        set { _b_Attack = value; }
    }

    public string B_Skill
    {
        get { return _b_Skill; }
        set { _b_Skill = value; }
    }

    public string Cartoon_Tree
    {
        get { return _cartoon_Tree; }
        set { _cartoon_Tree = value; }
    }

    public int Blood
    {
        get { return  _blood; }
        set { _blood = value; }
    }

    public float B_Check
    {
        get { return _b_Check; }
        set { _b_Check = value; }
    }

    public string B_AI
    {
        get { return _b_AI; }
        set { _b_AI = value; }
    }
    #endregion
}
