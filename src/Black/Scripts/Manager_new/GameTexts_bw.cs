/// <summary>
/// 更新过程中显示的提示文字
/// </summary>
public class GameTexts_bw
{
    /// <summary>
    /// These are const, so their text is compiled into every call site; rebuild all code that reads
    /// them after changing one.
    /// </summary>
    public const string ConnectFails = "连接服务器失败，请检查网络";
    public const string UpdateClient = "正在下载新版本客户端...";
    public const string UpdateClientFails = "新版本客户端下载失败";
    public const string BulidInstall = "下载完成，正在安装...";
    public const string UpdateResource1 = "正在检查资源更新...";
    public const string UpdateResource2 = "正在更新资源";
    /// <summary>
    /// UpdateResourceFails, UpdateResourceFails1 and UpdateResourceFails2 hold different texts;
    /// choose one by its text, not its numeric suffix.
    /// </summary>
    public const string UpdateResourceFails = "资源依赖文件下载失败";
    public const string UpdateResourceFails1 = "资源列表下载失败";
    public const string UpdateResourceFails2 = "资源依赖关系下载失败";
    public const string OverDocument = "资源已是最新";
    public const string ResourceDocument = "正在更新资源依赖文件...";
    public const string GameData = "正在更新游戏数据...";
    public const string GameDataFails = "游戏数据下载失败";
    public const string InitialResource1 = "首次运行，正在初始化资源...";
    public const string InitialResource2 = "正在解压资源";
    public const string GoGame = "正在进入游戏...";
}
