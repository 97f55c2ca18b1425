using UnityEngine;

/// <summary>
/// 翻页管理器: 管理一组页面, 同时只显示一页
/// </summary>
public class UIPageSliderMgr_bw : MonoBehaviour
{
    public GameObject[] pages;          //各页
    public GameObject[] pageBtns;       //各页的标签按钮
    public GameObject pageCell0;        //翻页时一并通知的物体

    /// <summary>
    /// 模拟点击翻到第 page 页: 隐藏其他页, 重新打开这一页让它刷新
    /// </summary>
    public void SimulatorOnClickTurnPage(int page)
    {
        if (pages == null || page < 0 || page >= pages.Length)
        {
            return;
        }
        for (int i = 0; i < pages.Length; i++)
        {
            if (i != page && pages[i] != null)
            {
                pages[i].SetActiveRecursively(false);
            }
        }
        if (pages[page] != null)
        {
            pages[page].SetActiveRecursively(false);
            pages[page].SetActiveRecursively(true);
        }
    }
}
