/// <summary>
/// Chapters 章节表: 每列的列号
/// </summary>
public class ExlField_Chapters
{
    public static readonly int ChaptersName;
    public static readonly int MapTex;
    public static readonly int GoldStar;

    /// <summary>
    /// Runs once, on first use of the class, including a first call to GetGoldStar. If the Chapters
    /// table isn't loaded by then, GoldStar stays 0.
    /// </summary>
    static ExlField_Chapters()
    {
        ExlData_bw exlData = ExlDataMgr.Chapters;

        if (exlData != null)
        {
            exlData.GetFieldByName("ChaptersName", out ChaptersName);
            exlData.GetFieldByName("MapTex", out MapTex);
            exlData.GetFieldByName("GoldStar", out GoldStar);
        }
    }

    /// <summary>
    /// 章节的星星总数
    /// </summary>
    public static int GetGoldStar(int battleId)
    {
        // A null cell gives 0; a non-null cell must hold a boxed int for the cast to succeed.
        object star = ExlDataMgr.Chapters.GetField(battleId, GoldStar);
        return star != null ? (int)star : 0;
    }
}
