/*
 * Owns the stack of UI panels opened under this object. Awake loads the main panel prefab from its
 * bundle path and pushes it back by mMainUIPanelDepth. OpenNewPanelPrefab_bw loads further panels,
 * puts each at its own z step, records it and lets the guide manager set up its tabs.
 * RemoveOpenedPanel_bw destroys every recorded panel, closes the city UI and forces a garbage
 * collection. SelectTabBtnInCurPanel clicks a named button on the next Update.
 */
using System;
using System.Text
    ;
using UnityEngine;
using System.Collections.Generic;

public class UICommonCtrl : MonoBehaviour
{
    private bool mRmWhenOpen;
    public int mMainUIPanelDepth;
    public string mMainUIPanel;
    private int mPanelCount = 0;
    /// <summary>
    /// Only panels opened through OpenNewPanelPrefab_bw are recorded here. The main panel is not
    /// recorded, so RemoveAllPanel leaves it in place.
    /// </summary>
    private List<GameObject> mPanelList = new List<GameObject>();

    // 启用Btn
    private string m_tabBtnName = string.Empty;
    public void RemoveOpenedPanel_bw(GameObject go)
    {
        RemoveAllPanel();
        if (GameCityMgr_bw.Instance != null)
        {
            GameCityMgr_bw.Instance.CloseGameCityUI_bw();
        }
        // Runs a full managed collection on every call.
        System.GC.Collect();
    }

    public void AddPanelCallback()
    {
    }

    void RemoveAllPanel()
    {
        // Clearing also resets mPanelCount, so the next panel opened takes the first z slot again.
        if (mPanelList != null && mPanelList.Count >= 0)
        {
            foreach (GameObject child in mPanelList)
            {
                Destroy(child);
            }
            mPanelList.Clear();
            mPanelCount = 0;
        }
    }

    /// <summary>
    /// 选中当前UI的某个按钮，加上这个，UI引导不会出问题
    /// </summary>
    void Update()
    {
        // The name is used once: it is cleared whether or not a matching object was found, so a
        // button that appears later is not clicked.
        if (m_tabBtnName != null && m_tabBtnName != string.Empty)
        {
            GameObject tabBtnGameObj = GameObject.Find(m_tabBtnName);
            if (tabBtnGameObj != null)
            {
                tabBtnGameObj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            m_tabBtnName = string.Empty;
        }
    }
    public void SelectTabBtnInCurPanel(string tabBtnName)
    {
        m_tabBtnName = tabBtnName;
    }


    #region 只是打开新面板的

    public void OpenNewPanel_bw(string panelName)
    {
        Game.GuideMgr.InitTabBtnInPanel(panelName);
    }

    #endregion


    #region 打开面板的

    public void OpenNewPanelPrefab_bw(string path)
    {
        if (GameCityMgr_bw.Instance != null)
        {
            GameCityMgr_bw.Instance.OpenGameCityUI_bw();
        }
        GameObject prefab = Global.Instance.BundleManagerN.LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object), true) as GameObject;
        GameObject go = NGUITools.AddChild(this.gameObject, prefab);

        // Each panel sits one gap further along z; the third panel opened (count 2) gets Start + 2
        // * Gap.
        float newPanelPosZ = CityUIPanelAxisZDefine.Ct_UIPanel_CommonPanel_Start + CityUIPanelAxisZDefine.Ct_UIPanel_CommonPanel_Gap * mPanelCount;
        Vector3 panelPos = go.transform.localPosition;
        panelPos.z = newPanelPosZ;
        go.transform.localPosition = panelPos;

        mPanelList.Add(go);
        ++mPanelCount;

        OpenNewPanel_bw(go.name);
    }

    #endregion

    #region mPanelCount新增
    public int PanelCount {
        get { return mPanelCount; }
    }
    #endregion
    #region Unity框架函数

    public void InitData_bw()
    {
        if (string.IsNullOrEmpty(mMainUIPanel) == false)
        {
            GameObject prefab = Global.Instance.BundleManagerN.LoadBundleResource(mMainUIPanel, string.Empty, true, typeof(UnityEngine.Object), true) as GameObject;
            GameObject go = NGUITools.AddChild(this.gameObject, prefab);

            Vector3 panelPos = go.transform.localPosition;
            // Subtracting moves the main panel toward smaller z by mMainUIPanelDepth.
            panelPos.z -= mMainUIPanelDepth;
            go.transform.localPosition = panelPos;
        }
    }

    void Awake()
    {
        mRmWhenOpen = true;
        InitData_bw();
    }
    #endregion
}
