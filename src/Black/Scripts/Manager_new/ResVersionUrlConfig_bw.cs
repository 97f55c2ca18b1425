/*
 * Parses UTF-8 key=value lines into a server version and an update path. It then compares that
 * version with a local one, part by part, to tell whether the code, resources or data are newer.
 */
using System.IO;
using System.Text;

/// <summary>
/// 服务器版本文件：每行 键=值（gameversion=a.b.c.d，updatepath=更新地址）
/// </summary>
public class ResVersionUrlConfig_bw
{
    public VersionManager_bw gameversion;

    public string updatepath = string.Empty;

    public ResVersionUrlConfig_bw(byte[] bytes)
    {
        StringReader reader = new StringReader(Encoding.UTF8.GetString(bytes));
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            int pos = line.IndexOf('=');
            // Lines with no '=' or starting with '=' are skipped, and unknown keys are ignored; a
            // repeated key keeps its last value.
            if (pos <= 0)
            {
                continue;
            }
            string key = line.Substring(0, pos).Trim();
            // Only the first '=' splits, so "updatepath=a=b" yields "a=b".
            string value = line.Substring(pos + 1).Trim();
            if (key == "gameversion")
            {
                gameversion = VersionManager_bw.FormatVersion(value);
            }
            else if (key == "updatepath")
            {
                updatepath = value;
            }
        }
    }

    /// <summary>
    /// 程序版本(a.b)是否更新
    /// </summary>
    public bool IsNewCode(VersionManager_bw local)
    {
        // Compares a, then b: server 2.0 against local 1.9 stops at a and returns true, while an
        // equal a.b returns false.
        for (int i = 0; i < 2; i++)
        {
            if (gameversion.Numbers[i] != local.Numbers[i])
            {
                return gameversion.Numbers[i] > local.Numbers[i];
            }
        }
        return false;
    }

    /// <summary>
    /// 资源版本(c)是否更新
    /// </summary>
    public bool IsNewResource(VersionManager_bw local)
    {
        return gameversion.Numbers[2] > local.Numbers[2];
    }

    /// <summary>
    /// 数据版本(d)是否更新
    /// </summary>
    public bool IsNewData(VersionManager_bw local)
    {
        return gameversion.Numbers[3] > local.Numbers[3];
    }
}
