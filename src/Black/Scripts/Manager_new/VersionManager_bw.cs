/// <summary>
/// 版本号 a.b.c.d：a.b 程序版本，c 资源版本，d 数据版本
/// </summary>
public class VersionManager_bw
{
    public string strVersion;

    /// <summary>
    /// Always four slots; parts missing from the string stay 0.
    /// </summary>
    public int[] Numbers = new int[4];

    /// <summary>
    /// 解析版本字符串
    /// </summary>
    public static VersionManager_bw FormatVersion(string version)
    {
        VersionManager_bw ver = new VersionManager_bw();
        ver.strVersion = version.Trim();
        string[] val = ver.strVersion.Split('.');
        // Stops at whichever is smaller, four or the part count: "1.2" gives 1,2,0,0 and a fifth
        // part is ignored.
        for (int i = 0; i < ver.Numbers.Length && i < val.Length; i++)
        {
            ver.Numbers[i] = int.Parse(val[i]);
        }
        return ver;
    }
}
