/// <summary>
/// GuideInto 引导说明表: 每列的列号
/// </summary>
public class ExlField_GuideInto
{
    public static readonly int Order;
    public static readonly int HeadLine;
    public static readonly int News;
    public static readonly int Relevancy;
    public static readonly int UseIcon;

    /// <summary>
    /// Runs once, on first use of the class; if GuideInto isn't loaded by then, all five indexes
    /// stay 0.
    /// </summary>
    static ExlField_GuideInto()
    {
        ExlData_bw exlData = ExlDataMgr.GuideInto;

        if (exlData != null)
        {
            exlData.GetFieldByName("Order", out Order);
            exlData.GetFieldByName("HeadLine", out HeadLine);
            exlData.GetFieldByName("News", out News);
            exlData.GetFieldByName("Relevancy", out Relevancy);
            exlData.GetFieldByName("UseIcon", out UseIcon);
        }
    }
}
