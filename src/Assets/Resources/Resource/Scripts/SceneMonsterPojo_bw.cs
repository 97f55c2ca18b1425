/*
 * Holds one spawn entry of a dungeon scene segment and reads those entries from the scene data.
 * LoadOrders_bw loads Data/Scenes/ plus the name through GameDataLoader_bw, which returns scene
 * files as text assets, and gives back the CopyStructure array. LoadScene_bw picks one segment and
 * fills an entry from each item in its Monster list. Count is set to MonNum on load, and GetId
 * uses the gap between the two to rotate through the #-separated ids.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡刷怪配置的一行(Data/Scenes/副本场景 的 CopyStructure 分段里 Monster 列表的一项)
/// </summary>
public class SceneMonsterPojo_bw : BasePojo_bw
{
    /// <summary>
    /// 怪物或物品Id, 多个用#分隔轮流出场
    /// </summary>
    public string MonID { get; set; }
    public int IsCopyTask { get; set; }
    public int MonAppear { get; set; }
    public int MonDisappear { get; set; }
    public int LineNum { get; set; }
    public int ColumnNum { get; set; }
    public int Plot { get; set; }
    public int Area { get; set; }
    public int NextCopy { get; set; }
    public int MonNum { get; set; }
    /// <summary>
    /// Setter only: writing num writes MonNum.
    /// </summary>
    public int num { set { MonNum = value; } }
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
    /// 当前这只怪物或物品的Id
    /// </summary>
    public int GetId()
    {
        string[] ids = (MonID ?? "0").Split('#');
        // The index is (Count - MonNum) mod the number of ids. With MonID "11#12" and Count 3,
        // MonNum 3 picks 11, MonNum 2 picks 12 and MonNum 1 picks 11 again. A null MonID gives 0.
        return int.Parse(ids[(Count - MonNum) % ids.Length]);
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
            // An index out of range or an entry that is not a number returns -1, the same as empty
            // Rows; with Rows "2,5", index 1 gives 5.
            if (index >= 0 && index < rows.Length && int.TryParse(rows[index], out row))
            {
                return row;
            }
        }
        return -1;
    }

    /// <summary>
    /// 副本场景(Data/Scenes/名字)的分段
    /// </summary>
    public static JSONArray LoadOrders_bw(string name)
    {
        UnityEngine.Object asset = string.IsNullOrEmpty(name) ? null : Singleton<GameDataLoader_bw>.Instance.Load("Data/Scenes/" + name);
        // A missing name or asset gives an empty array instead of failing.
        JSONObject obj = asset != null ? JSONConvert.DeserializeObject(asset.ToString()) : null;
        return obj != null ? JSONConvert.DeserializeArray(obj["CopyStructure"].ToString()) : new JSONArray();
    }

    /// <summary>
    /// 读取副本场景第 index 段的刷怪配置
    /// </summary>
    public static List<SceneMonsterPojo_bw> LoadScene_bw(string name, int index)
    {
        List<SceneMonsterPojo_bw> list = new List<SceneMonsterPojo_bw>();
        JSONArray orders = LoadOrders_bw(name);
        if (index >= 0 && index < orders.Count)
        {
            JSONObject order = JSONConvert.DeserializeObject(orders[index].ToString());
            foreach (object monster in JSONConvert.DeserializeArray(order["Monster"].ToString()))
            {
                SceneMonsterPojo_bw po = new SceneMonsterPojo_bw();
                po.LoadConfig_bw(JSONConvert.DeserializeObject(monster.ToString()));
                // Count keeps the starting MonNum, so GetId starts at the first id.
                po.Count = po.MonNum;
                list.Add(po);
            }
        }
        return list;
    }
}
