/// <summary>
/// 资源和数据的加载方式: 1 = 从 Resources 读取, 否则从下载的 AssetBundle 读取（客户端设置 ResLoaderFlag、DataLoaderFlag）
/// </summary>
public class GameDataLoaderConfig_bw
{
    public static int ResLoaderFlag
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance.GetInteger("ResLoaderFlag"); }
    }

    public static int DataLoaderFlag
    {
        get { return Singleton<GamePlayerConfig_bw>.Instance.GetInteger("DataLoaderFlag"); }
    }
}
