/// <summary>
/// Cargo 角色模型表: 每列的列号
/// </summary>
public class ExlField_Cargo
{
    /// <summary>
    /// Each field is the position of the same-named column in the Cargo table, found by header
    /// name.
    /// </summary>
    public static readonly int CargoType;
    public static readonly int CartoonModel;
    public static readonly int Clothes_1;
    public static readonly int Clothes_2;
    public static readonly int SpecialEffects;
    public static readonly int Output_1;
    public static readonly int Op_1;
    public static readonly int Output_2;
    public static readonly int Op_2;
    public static readonly int Output_3;
    public static readonly int Op_3;
    public static readonly int Output_4;
    public static readonly int Op_4;
    public static readonly int Output_5;
    public static readonly int Op_5;
    public static readonly int Output_6;
    public static readonly int Op_6;
    public static readonly int Output_7;
    public static readonly int Op_7;
    public static readonly int Output_8;
    public static readonly int Op_8;
    public static readonly int Output_9;
    public static readonly int Op_9;
    public static readonly int Output_10;
    public static readonly int Op_10;

    /// <summary>
    /// Runs once, on first use of the class, so the Cargo table must be loaded before that. If the
    /// table is null, every index stays 0.
    /// </summary>
    static ExlField_Cargo()
    {
        ExlData_bw exlData = ExlDataMgr.Cargo;

        if (exlData != null)
        {
            exlData.GetFieldByName("CargoType", out CargoType);
            exlData.GetFieldByName("CartoonModel", out CartoonModel);
            exlData.GetFieldByName("Clothes_1", out Clothes_1);
            exlData.GetFieldByName("Clothes_2", out Clothes_2);
            exlData.GetFieldByName("SpecialEffects", out SpecialEffects);
            // Output_n and Op_n are looked up as pairs for n from 1 to 10, one call each rather
            // than in a loop. Adding an eleventh pair needs a new field and two more calls here.
            exlData.GetFieldByName("Output_1", out Output_1);
            exlData.GetFieldByName("Op_1", out Op_1);
            exlData.GetFieldByName("Output_2", out Output_2);
            exlData.GetFieldByName("Op_2", out Op_2);
            exlData.GetFieldByName("Output_3", out Output_3);
            exlData.GetFieldByName("Op_3", out Op_3);
            exlData.GetFieldByName("Output_4", out Output_4);
            exlData.GetFieldByName("Op_4", out Op_4);
            exlData.GetFieldByName("Output_5", out Output_5);
            exlData.GetFieldByName("Op_5", out Op_5);
            exlData.GetFieldByName("Output_6", out Output_6);
            exlData.GetFieldByName("Op_6", out Op_6);
            exlData.GetFieldByName("Output_7", out Output_7);
            exlData.GetFieldByName("Op_7", out Op_7);
            exlData.GetFieldByName("Output_8", out Output_8);
            exlData.GetFieldByName("Op_8", out Op_8);
            exlData.GetFieldByName("Output_9", out Output_9);
            exlData.GetFieldByName("Op_9", out Op_9);
            exlData.GetFieldByName("Output_10", out Output_10);
            exlData.GetFieldByName("Op_10", out Op_10);
        }
    }
}
