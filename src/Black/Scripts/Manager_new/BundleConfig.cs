using UnityEngine;

/// <summary>
/// 热更新配置：版本服务器地址、AB包扩展名、缓存路径
/// </summary>
public class BundleConfig
{
    /// <summary>
    /// 服务器版本文件地址（客户端设置 ServerVersionUrl）
    /// </summary>
    public static string ServerVersionUrl = string.Empty;

    /// <summary>
    /// AB包扩展名
    /// </summary>
    public static string ExtendABName = ".ab";

    /// <summary>
    /// 本地缓存目录
    /// </summary>
    public static string LOCAL_RESOURCE_PATH = string.Empty;

    /// <summary>
    /// 安装包内StreamingAssets目录（WWW地址）
    /// </summary>
    public static string STEAMASSET_PATH = string.Empty;

    /// <summary>
    /// 小包客户端：1 安装包内不带资源，全部从服务器下载
    /// </summary>
    public static int MINI_CLIENT = 0;

    public BundleConfig()
    {
        ServerVersionUrl = Singleton<GameClientConfig_bw>.Instance.GetValue("ServerVersionUrl");
        LOCAL_RESOURCE_PATH = Application.persistentDataPath + "/";
        STEAMASSET_PATH = "file://" + Application.streamingAssetsPath + "/";
    }
}
