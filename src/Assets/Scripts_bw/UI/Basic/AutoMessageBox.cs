/*
 * Shows a single fading message box built from a prefab. It removes a box tagged AutoMessageBox,
 * adds a new one under the parent at the requested z, fills it with title and text, then fades it
 * in.
 */
using UnityEngine;

public class AutoMessageBox
{
    public static readonly int _UIMessageBoxDepthDefault = -10;

    void ClearOtherBox_bw()
    {
        GameObject obj = GameObject.FindWithTag("AutoMessageBox");
        if (obj != null)
        {
            Object.Destroy(obj);
        }
    }

    public void Show(string msg, string title, GameObject parentGO, GameObject cbgo, int MBUIDepth)
    {
        ClearOtherBox_bw();

        GameObject temp = (GameObject)Resources.Load("PrefabN/UI/Common/AutoMessageBox", typeof(GameObject));
        GameObject go = NGUITools.AddChild(parentGO, temp);
        Vector3 p = go.transform.localPosition;
        p.z = MBUIDepth;
        go.transform.localPosition = p;

        UIFade uifade = go.GetComponent<UIFade>();
        UIAwardBox uiawardbox = go.GetComponent<UIAwardBox>();
        // The box receives the fade component's keep-visible interval along with the title and
        // message before the fade starts.
        uiawardbox.PutData2UI(title, msg, uifade.m_KeepVisableInterval);
        uifade.ShowUI();
    }

    public void Show(string msg, string title, GameObject parentGO, GameObject cbgo)
    {
        Show(msg, title, parentGO, cbgo, _UIMessageBoxDepthDefault);
    }

    public void Show(string msg, string title, GameObject parentGO)
    {
        Show(msg, title, parentGO, null, _UIMessageBoxDepthDefault);
    }

}
