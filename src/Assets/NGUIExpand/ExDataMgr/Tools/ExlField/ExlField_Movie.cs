/// <summary>
/// Movie 剧情表: 每列的列号
/// </summary>
public class ExlField_Movie
{
    public static readonly int Event;
    public static readonly int Event_1;

    /// <summary>
    /// Runs once. If ExlDataMgr.Movie is null at first access, both Event columns stay 0.
    /// </summary>
    static ExlField_Movie()
    {
        ExlData_bw exlData = ExlDataMgr.Movie;

        if (exlData != null)
        {
            exlData.GetFieldByName("Event", out Event);
            exlData.GetFieldByName("Event_1", out Event_1);
        }
    }
}
