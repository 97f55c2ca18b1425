/*
 * Builds a graph of AssetBundle dependencies from a JSON array and answers which bundles a given
 * bundle needs. Begin_bw clears the map, then gets one shared DependInfo_bw node per name through
 * GetDependInfo_bw, so a name seen first as a dependency and later as an entry reuses the same
 * node. FindBundleDepends walks the graph depth-first with AddDepends_bw. It uses _visited_bw so
 * shared or cyclic dependencies appear once, and it returns names deepest first. The visited set
 * is a shared field cleared on each call, so lookups must not overlap.
 */
using System.Collections.Generic;

/// <summary>
/// AB包依赖关系（bundleDepend）：[{"name":包名,"depends":[依赖包名,...]},...]
/// </summary>
public class DependControl : Singleton<DependControl>
{
    /// <summary>
    /// Maps a bundle name to its node; it holds both listed entries and names that only appear as
    /// dependencies.
    /// </summary>
    Dictionary<string, DependInfo_bw> _dictDependInfos = new Dictionary<string, DependInfo_bw>();
    HashSet<string> _visited_bw = new HashSet<string>();

    /// <summary>
    /// Get-or-create, so this never returns null, and a repeated name always yields the same node.
    /// </summary>
    DependInfo_bw GetDependInfo_bw(string asset)
    {
        DependInfo_bw info = null;
        if (!_dictDependInfos.TryGetValue(asset, out info))
        {
            info = new DependInfo_bw(asset);
            _dictDependInfos.Add(asset, info);
        }
        return info;
    }

    /// <summary>
    /// 解析依赖关系
    /// </summary>
    public void Begin_bw(string strJson)
    {
        // Begin_bw replaces the whole graph; nodes from an earlier call are discarded.
        _dictDependInfos.Clear();
        JSONArray array = JSONConvert.DeserializeArray(strJson);
        for (int i = 0; i < array.Count; i++)
        {
            JSONObject obj = array[i] as JSONObject;
            DependInfo_bw info = GetDependInfo_bw(obj["name"].ToString());
            JSONArray depends = obj["depends"] as JSONArray;
            // A missing or non-array "depends" gives null, which skips the loop and leaves the
            // node with no dependencies.
            for (int j = 0; depends != null && j < depends.Count; j++)
            {
                string dependName = depends[j].ToString();
                // Indexer assignment, so a name listed twice overwrites instead of throwing.
                info._dictDepends[dependName] = GetDependInfo_bw(dependName);
            }
        }
    }

    /// <summary>
    /// 查找包的全部依赖（先依赖后被依赖），没有依赖返回null
    /// </summary>
    public List<string> FindBundleDepends(string assetName)
    {
        DependInfo_bw info = null;
        // An unknown name and a bundle with no dependencies both return null rather than an empty
        // list.
        if (!_dictDependInfos.TryGetValue(assetName, out info) || info._dictDepends.Count == 0)
        {
            return null;
        }
        List<string> names = new List<string>();
        _visited_bw.Clear();
        // Marking the root as visited keeps a cycle that leads back to it from listing the bundle
        // as its own dependency.
        _visited_bw.Add(assetName);
        AddDepends_bw(info, names);
        return names;
    }

    void AddDepends_bw(DependInfo_bw info, List<string> names)
    {
        foreach (DependInfo_bw depend in info._dictDepends.Values)
        {
            // A node is added only after its own dependencies, giving post-order. With A→B, A→C,
            // B→D and C→D, the result is [D, B, C]. D is skipped under C because _visited_bw.Add
            // returns false.
            if (!names.Contains(depend._resName) && _visited_bw.Add(depend._resName))
            {
                AddDepends_bw(depend, names);
                names.Add(depend._resName);
            }
        }
    }
}
