using UnityEngine;

/// <summary>
/// XML 数据管理: 动作片段与子弹的对应
/// </summary>
public class XmlMgr_bw : Singleton<XmlMgr_bw>
{
    // 动作片段 XML 的数据路径
    private const string CLIP_BULLET_PATH = "Data/Xml/ClipBullet";

    private static XmlClipBullet_bw _XClipBullet_Field;

    /// <summary>
    /// 动作片段与子弹 (Init 之前为 null)
    /// </summary>
    public static XmlClipBullet_bw XClipBullet
    {
        get
        {
            return _XClipBullet_Field;
        }
    }

    /// <summary>
    /// 读取 XML 数据
    /// </summary>
    public void Init()
    {
        XmlClipBullet_bw clipBullet = new XmlClipBullet_bw();
        TextAsset xmlAsset = Singleton<GameDataLoader_bw>.Instance.Load(CLIP_BULLET_PATH) as TextAsset;
        if (xmlAsset != null)
        {
            clipBullet.Load_bw(xmlAsset.text);
        }
        _XClipBullet_Field = clipBullet;
    }
}
