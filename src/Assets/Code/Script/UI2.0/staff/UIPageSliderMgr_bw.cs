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

    /// <summary>
    /// 立即翻到第 page 页, 翻页停止通知 OnTurnStop(page)
    /// </summary>
    public void SimulatorOnClickTurnPageImmediately(int page)
    {
        SimulatorOnClickTurnPage(page);
        gameObject.SendMessage("OnTurnStop", page, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 不经翻页按钮翻到第 page 页 (没有翻页动画时同 SimulatorOnClickTurnPageImmediately)
    /// </summary>
    public void SimulatorOnClickTurnPageWithoutButton(int page)
    {
        SimulatorOnClickTurnPageImmediately(page);
    }

    /// <summary>
    /// 清空页面 (页面物体由调用者销毁)
    /// </summary>
    public void OnReset()
    {
        pages = new GameObject[0];
    }
}
