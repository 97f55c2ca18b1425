/// <summary>
/// Vip 表: 每列的列号
/// </summary>
public class ExlField_Vip
{
    public static readonly int Level;
    public static readonly int Charge;
    public static readonly int VipText;
    public static readonly int Title_Tex;
    public static readonly int Color_1;
    /// <summary>
    /// Only Function_1 to Function_8 and Function_13 are resolved. No field exists for Function_9
    /// to Function_12, so adding one means declaring it here and adding a GetFieldByName call below
    /// under the same header text.
    /// </summary>
    public static readonly int Function_1;
    public static readonly int Function_2;
    public static readonly int Function_3;
    public static readonly int Function_4;
    public static readonly int Function_5;
    public static readonly int Function_6;
    public static readonly int Function_7;
    public static readonly int Function_8;
    public static readonly int Function_13;
    /// <summary>
    /// Buy_1 to Buy_7 and WaitCD_1 to WaitCD_3 are each separate columns resolved by exact header
    /// name. They share names with fields in other ExlField classes, such as ExlField_Item.Buy_1,
    /// but each is resolved against the Vip table only.
    /// </summary>
    public static readonly int Buy_1;
    public static readonly int Buy_2;
    public static readonly int Buy_3;
    public static readonly int Buy_4;
    public static readonly int Buy_5;
    public static readonly int Buy_6;
    public static readonly int Buy_7;
    public static readonly int WaitCD_1;
    public static readonly int WaitCD_2;
    public static readonly int WaitCD_3;

    /// <summary>
    /// Runs once, on first access to any field. If ExlDataMgr.Vip is null at that moment, all
    /// twenty-four column numbers stay 0, and because they are readonly they can never be filled in
    /// later. The Vip table must therefore be loaded before any code reads this class.
    /// </summary>
    static ExlField_Vip()
    {
        ExlData_bw exlData = ExlDataMgr.Vip;

        if (exlData != null)
        {
            exlData.GetFieldByName("Level", out Level);
            exlData.GetFieldByName("Charge", out Charge);
            exlData.GetFieldByName("VipText", out VipText);
            exlData.GetFieldByName("Title_Tex", out Title_Tex);
            exlData.GetFieldByName("Color_1", out Color_1);
            exlData.GetFieldByName("Function_1", out Function_1);
            exlData.GetFieldByName("Function_2", out Function_2);
            exlData.GetFieldByName("Function_3", out Function_3);
            exlData.GetFieldByName("Function_4", out Function_4);
            exlData.GetFieldByName("Function_5", out Function_5);
            exlData.GetFieldByName("Function_6", out Function_6);
            exlData.GetFieldByName("Function_7", out Function_7);
            exlData.GetFieldByName("Function_8", out Function_8);
            exlData.GetFieldByName("Function_13", out Function_13);
            exlData.GetFieldByName("Buy_1", out Buy_1);
            exlData.GetFieldByName("Buy_2", out Buy_2);
            exlData.GetFieldByName("Buy_3", out Buy_3);
            exlData.GetFieldByName("Buy_4", out Buy_4);
            exlData.GetFieldByName("Buy_5", out Buy_5);
            exlData.GetFieldByName("Buy_6", out Buy_6);
            exlData.GetFieldByName("Buy_7", out Buy_7);
            exlData.GetFieldByName("WaitCD_1", out WaitCD_1);
            exlData.GetFieldByName("WaitCD_2", out WaitCD_2);
            exlData.GetFieldByName("WaitCD_3", out WaitCD_3);
        }
    }
}
