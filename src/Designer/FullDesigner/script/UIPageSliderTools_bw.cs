/*
 * Appends one page to a UIPageSliderMgr_bw: the prefab is instantiated under the manager, and the
 * pages array is rebuilt with the new page added last.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 翻页管理器的页面生成
/// </summary>
public class UIPageSliderTools_bw
{
    /// <summary>
    /// 加一页战役地图: 在翻页管理器下生成, 按页宽排在最后一页的右边
    /// </summary>
    public static GameObject AddGameBattleMapOnePage(UIPageSliderMgr_bw mgr, GameObject prefab, int pageWidth)
    {
        List<GameObject> pages = new List<GameObject>();
        if (mgr.pages != null)
        {
            pages.AddRange(mgr.pages);
        }
        GameObject page = NGUITools.AddChild(mgr.gameObject, prefab);
        // The x position is the existing page count times the width; for example, two pages of
        // width 960 put the new page at x 1920.
        page.transform.localPosition = new Vector3(pages.Count * pageWidth, 0f, 0f);
        pages.Add(page);
        mgr.pages = pages.ToArray();
        return page;
    }
}
