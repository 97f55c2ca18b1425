using UnityEngine;

/// <summary>
/// 游戏数据加载器
/// </summary>
public class GameDataLoader_bw
{
    // 下载的数据包
    private AssetBundle _DataAB = null;

    /// <summary>
    /// 设置数据包 (热更新下载完成后)
    /// </summary>
    public void SetDataAB(AssetBundle dataAB)
    {
        _DataAB = dataAB;
    }

    /// <summary>
    /// 加载数据: DataLoaderFlag 为 1 时从 Resources, 否则从数据包
    /// 表格 (Data/表名) 返回 ExlDataAsset_bw, 场景 (Data/Scenes/名字) 返回 TextAsset
    /// </summary>
    public Object Load(string name)
    {
        Object asset = null;
        if (GameDataLoaderConfig_bw.DataLoaderFlag == 1)
        {
            asset = Resources.Load(name);
        }
        else if (_DataAB != null)
        {
            asset = _DataAB.Load(name.Substring(name.LastIndexOf('/') + 1), typeof(Object));
        }

        TextAsset textAsset = asset as TextAsset;
        if (textAsset != null && !name.StartsWith("Data/Scenes/") && !name.StartsWith("Data/Xml/"))
        {
            return new ExlDataAsset_bw(textAsset.text);
        }
        return asset;
    }
}
