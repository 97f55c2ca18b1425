/*
 * Holds one goods data object: a GameObject reference plus configuration values that are public
 * fields wrapped by matching properties, so either path reads and writes the same storage. Besides
 * two clothes strings and a few single ints, most of the class is ten numbered triples of Output,
 * Op and Pro ints, one triple for each suffix from 1 to 10. No method checks or relates the
 * values, and a new instance has every int at zero and both strings and GObj at null. ID is the
 * one property without a field of its own here.
 */
using UnityEngine;

public class GoodsPojo_bw : BasePojo_bw
{
    /// <summary>
    /// GObj is a public field with no property, and the constructor does not set it, so it stays
    /// null until a caller assigns a scene object.
    /// </summary>
    public GameObject GObj;
    public GoodsPojo_bw()
        : base()
    {
    }

    #region 物品对象属性
    public string _clothes_1;

    public string _clothes_2;

    public int _cargoType;

    public int _cartoonModel;

    public int _number;

    public int _specialEffects;

    /// <summary>
    /// Each suffix n gives a triple _output_n, _op_n, _pro_n; for example Output_3, Op_3 and Pro_3
    /// are declared together under suffix 3, but nothing in code groups them, so each of the thirty
    /// values is set separately.
    /// </summary>
    public int _output_1;

    public int _op_1;

    public int _pro_1;

    public int _output_2;

    public int _op_2;

    public int _pro_2;

    public int _output_3;

    public int _op_3;

    public int _pro_3;

    /// <summary>
    /// _Move is declared between the third and fourth triples but belongs to none of them; its
    /// property is Move.
    /// </summary>
    public int _Move;

    public int _output_4;

    public int _op_4;

    public int _pro_4;

    public int _output_5;

    public int _op_5;

    public int _pro_5;

    public int _output_6;

    public int _op_6;

    public int _pro_6;

    public int _output_7;

    public int _op_7;

    public int _pro_7;

    public int _output_8;

    public int _op_8;

    public int _pro_8;

    public int _output_9;

    public int _op_9;

    public int _pro_9;


    public int _output_10;

    public int _op_10;

    public int _pro_10;

    /// <summary>
    /// The properties run in reverse suffix order compared with the fields, with Move first; the
    /// order has no effect on behavior.
    /// </summary>
    public int Move
    {
        get { return _Move; }
        set { _Move = value; }
    }

    public int Pro_10
    {
        get { return _pro_10; }
        set { _pro_10 = value; }
    }

    public int Op_10
    {
        get { return _op_10; }
        set { _op_10 = value; }
    }

    public int Output_10
    {
        get { return _output_10; }
        set { _output_10 = value; }
    }

    public int Pro_9
    {
        get { return _pro_9; }
        set { _pro_9 = value; }
    }

    public int Op_9
    {
        get { return _op_9; }
        set { _op_9 = value; }
    }

    public int Output_9
    {
        get { return _output_9; }
        set { _output_9 = value; }
    }

    public int Pro_8
    {
        get { return _pro_8; }
        set { _pro_8 = value; }
    }

    public int Op_8
    {
        get { return _op_8; }
        set { _op_8 = value; }
    }

    public int Output_8
    {
        get { return _output_8; }
        set { _output_8 = value; }
    }

    public int Pro_7
    {
        get { return _pro_7; }
        set { _pro_7 = value; }
    }

    public int Op_7
    {
        get { return _op_7; }
        set { _op_7 = value; }
    }

    public int Output_7
    {
        get { return _output_7; }
        set { _output_7 = value; }
    }

    public int Pro_6
    {
        get { return _pro_6; }
        set { _pro_6 = value; }
    }

    public int Op_6
    {
        get { return _op_6; }
        set { _op_6 = value; }
    }

    public int Output_6
    {
        get { return _output_6; }
        set { _output_6 = value; }
    }

    public int Pro_5
    {
        get { return _pro_5; }
        set { _pro_5 = value; }
    }

    public int Op_5
    {
        get { return _op_5; }
        set { _op_5 = value; }
    }

    public int Output_5
    {
        get { return _output_5; }
        set { _output_5 = value; }
    }

    public int Pro_4
    {
        get { return _pro_4; }
        set { _pro_4 = value; }
    }

    public int Op_4
    {
        get { return _op_4; }
        set { _op_4 = value; }
    }

    public int Output_4
    {
        get { return _output_4; }
        set { _output_4 = value; }
    }

    public int Pro_3
    {
        get { return _pro_3; }
        set { _pro_3 = value; }
    }

    public int Op_3
    {
        get { return _op_3; }
        set { _op_3 = value; }
    }

    public int Output_3
    {
        get { return _output_3; }
        set { _output_3 = value; }
    }

    public int Pro_2
    {
        get { return _pro_2; }
        set { _pro_2 = value; }
    }

    public int Op_2
    {
        get { return _op_2; }
        set { _op_2 = value; }
    }

    public int Output_2
    {
        get { return _output_2; }
        set { _output_2 = value; }
    }

    public int Pro_1
    {
        get { return _pro_1; }
        set { _pro_1 = value; }
    }

    public int Op_1
    {
        get { return _op_1; }
        set { _op_1 = value; }
    }

    public int Output_1
    {
        get { return _output_1; }
        set { _output_1 = value; }
    }

    public int SpecialEffects
    {
        get { return _specialEffects; }
        set { _specialEffects = value; }
    }

    public int Number
    {
        get { return _number; }
        set { _number = value; }
    }

    public string Clothes_2
    {
        get { return _clothes_2; }
        set { _clothes_2 = value; }
    }

    public string Clothes_1
    {
        get { return _clothes_1; }
        set { _clothes_1 = value; }
    }

    public int CartoonModel
    {
        get { return _cartoonModel; }
        set { _cartoonModel = value; }
    }

    public int CargoType
    {
        get { return _cargoType; }
        set { _cargoType = value; }
    }

    /// <summary>
    /// ID has no backing field in this class; it forwards get and set to the inherited member bo,
    /// so writing ID changes bo and reading ID returns bo's current value.
    /// </summary>
    public int ID
    {
        get { return this.bo; }
        set { this.bo = value; }
    }
    #endregion
}
