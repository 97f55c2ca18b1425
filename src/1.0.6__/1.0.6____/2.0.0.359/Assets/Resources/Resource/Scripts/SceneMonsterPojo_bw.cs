using System.Collections.Generic;

/// <summary>
/// 关卡刷怪配置的一行(Data/Scene/场景Id 表)
/// </summary>
public class SceneMonsterPojo_bw : BasePojo_bw
{
    public int ID { get; set; }
    public int IsCopyTask { get; set; }
    public int MonAppear { get; set; }
    public int MonDisappear { get; set; }
    public int LineNum { get; set; }
    public int ColumnNum { get; set; }
    public int Plot { get; set; }
    public int Area { get; set; }
    public int NextCopy { get; set; }
    public int MonNum { get; set; }
    public int ComeStage { get; set; }
    public int Count { get; set; }
    public string MonStyle { get; set; }
    public int battle_state { get; set; }
    public float battle_radius { get; set; }
    /// <summary>
    /// 每只怪的行号，逗号分隔
    /// </summary>
    public string Rows { get; set; }

    /// <summary>
    /// 怪物或物品Id
    /// </summary>
    public int GetId()
    {
        return ID;
    }

    /// <summary>
    /// 第 index 只怪的行号，没有配置为-1
    /// </summary>
    public int GetRowCountsByIndex(int index)
    {
        if (!string.IsNullOrEmpty(Rows))
        {
            string[] rows = Rows.Split(',');
            int row;
            if (index >= 0 && index < rows.Length && int.TryParse(rows[index], out row))
            {
                return row;
            }
        }
        return -1;
    }

    /// <summary>
    /// 读取一个场景的全部刷怪配置
    /// </summary>
    public static List<SceneMonsterPojo_bw> LoadScene_bw(int sceneId)
    {
        List<SceneMonsterPojo_bw> list = new List<SceneMonsterPojo_bw>();
        ExlDataAsset_bw asset = Singleton<GameDataLoader_bw>.Instance.Load("Data/Scene/" + sceneId) as ExlDataAsset_bw;
        ExlData_bw data = asset != null ? asset.GetExlData() : null;
        if (data != null)
        {
            for (int i = 0; i < data.GetRowCount(); i++)
            {
                SceneMonsterPojo_bw po = new SceneMonsterPojo_bw();
                po.LoadConfig_bw(data, data.GetRowByNum(i));
                po.Count = po.MonNum;
                list.Add(po);
            }
        }
        return list;
    }
}
