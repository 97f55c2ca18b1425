/// <summary>
/// Texts 文字表: 每列的列号
/// </summary>
public class ExlField_Text
{
    public static readonly int m_nText;
    public static readonly int m_nPriority;
    public static readonly int m_nColor;

    /// <summary>
    /// Runs once. If ExlDataMgr.Text is null at first access, all three numbers stay 0.
    /// </summary>
    static ExlField_Text()
    {
        ExlData_bw exlData = ExlDataMgr.Text;

        if (exlData != null)
        {
            // The fields have an m_n prefix, but the headers looked up are plain Text, Priority
            // and Color. Renaming a field does not change which column it finds.
            exlData.GetFieldByName("Text", out m_nText);
            exlData.GetFieldByName("Priority", out m_nPriority);
            exlData.GetFieldByName("Color", out m_nColor);
        }
    }
}
