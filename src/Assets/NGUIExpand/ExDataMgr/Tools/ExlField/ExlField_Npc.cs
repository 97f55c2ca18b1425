/// <summary>
/// Npc NPC表: 每列的列号
/// </summary>
public class ExlField_Npc
{
    public static readonly int ID;
    public static readonly int NpcName;
    public static readonly int Cartoon_1;
    public static readonly int Cartoon_2;
    public static readonly int Tex_2;
    public static readonly int Towns;

    /// <summary>
    /// Reads from ExlDataMgr.NPC and runs once, on first access. If that table is null then, ID and
    /// the other five numbers stay 0, and because they are readonly they cannot be refreshed later.
    /// </summary>
    static ExlField_Npc()
    {
        ExlData_bw exlData = ExlDataMgr.NPC;

        if (exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("NpcName", out NpcName);
            exlData.GetFieldByName("Cartoon_1", out Cartoon_1);
            exlData.GetFieldByName("Cartoon_2", out Cartoon_2);
            exlData.GetFieldByName("Tex_2", out Tex_2);
            exlData.GetFieldByName("Towns", out Towns);
        }
    }
}
