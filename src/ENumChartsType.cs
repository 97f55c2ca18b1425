/// <summary>
/// Three chart types numbered from 1, so the default 0 names none of them.
/// </summary>
public enum ENumChartsType
{
    CHARTS_TYPE_ROLE = 1,
    CHARTS_TYPE_TRADEUNION = 2,
    CHARTS_TYPE_COPY = 3,
}
