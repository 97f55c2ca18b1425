using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 动作片段与子弹: 每个 Clip 节点 (name 属性为动作名) 下的 Bullet 节点 (id 属性为子弹发射器)
/// </summary>
public class XmlClipBullet_bw
{
    // 动作名 -> Clip 节点
    private Dictionary<string, XmlNode> _ClipNodes_Field = new Dictionary<string, XmlNode>();

    /// <summary>
    /// 动作名 -> Clip 节点
    /// </summary>
    public Dictionary<string, XmlNode> ClipNodes
    {
        get
        {
            return _ClipNodes_Field;
        }
    }

    /// <summary>
    /// 读取 XML 文本中的全部 Clip 节点
    /// </summary>
    public void Load_bw(string xmlText)
    {
        _ClipNodes_Field.Clear();
        if (string.IsNullOrEmpty(xmlText))
        {
            return;
        }

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xmlText);
        foreach (XmlNode clip in doc.GetElementsByTagName("Clip"))
        {
            XmlAttribute name = clip.Attributes["name"];
            if (name != null)
            {
                _ClipNodes_Field[name.Value] = clip;
            }
        }
    }
}
