/// <summary>
/// Title 称号表: 每列的列号
/// </summary>
public class ExlField_Title
{
    public static readonly int Honor;
    public static readonly int Title;
    public static readonly int Pane;
    public static readonly int Texture;
    public static readonly int Color;

    static ExlField_Title()
    {
        ExlData_bw exlData = ExlDataMgr.Title;

        if (exlData != null)
        {
            exlData.GetFieldByName("Honor", out Honor);
            exlData.GetFieldByName("Title", out Title);
            exlData.GetFieldByName("Pane", out Pane);
            exlData.GetFieldByName("Texture", out Texture);
            exlData.GetFieldByName("Color", out Color);
        }
    }

    /// <summary>
    /// 荣誉值达到的最高称号行, 没有则返回 null
    /// </summary>
    static ExlRow_bw GetRow(int honor)
    {
        ExlRow_bw found = null;
        // Starts at -1 so that a requirement of 0 can still be chosen on the first comparison.
        int foundHonor = -1;
        ExlData_bw exlData = ExlDataMgr.Title;
        for (int i = 0; i < exlData.GetRowCount(); ++i)
        {
            ExlRow_bw row = exlData.GetRowByNum(i);
            int need = (int)row.GetRowField(Honor);
            // Keeps the row with the largest Honor not above the given honor. Example: with
            // requirements 0, 100 and 500 and an honor of 250, the 0 row and then the 100 row are
            // kept, and 500 is skipped, so the 100 row is returned. If two rows have equal
            // requirements, the earlier one stays because the test is strictly greater.
            if (need <= honor && need > foundHonor)
            {
                found = row;
                foundHonor = need;
            }
        }
        return found;
    }

    static string GetString(int honor, int field)
    {
        ExlRow_bw row = GetRow(honor);
        // If no row qualifies, for example when honor is below every requirement, this returns
        // string.Empty rather than null. The cell is cast to string, so these columns must hold
        // strings.
        return row != null ? (string)row.GetRowField(field) : string.Empty;
    }

    public static int GetId(int honor)
    {
        ExlRow_bw row = GetRow(honor);
        // Reads column 0 directly instead of a resolved index. Returns -1 when no title is
        // reached.
        return row != null ? (int)row.GetRowField(0) : -1;
    }

    /// <summary>
    /// Each public getter rescans the whole table through GetRow.
    /// </summary>
    public static string GetTitle(int honor)
    {
        return GetString(honor, Title);
    }

    public static string GetPane(int honor)
    {
        return GetString(honor, Pane);
    }

    public static string GetTexture(int honor)
    {
        return GetString(honor, Texture);
    }

    public static string GetColor(int honor)
    {
        return GetString(honor, Color);
    }
}
