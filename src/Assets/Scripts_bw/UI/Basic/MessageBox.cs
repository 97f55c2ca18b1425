/*
 * Builds message boxes from one prefab under a parent and configures the UIMessageBoxController on
 * it. A box can have a single OK button with an optional callback, OK and Cancel delegates, or a
 * callback object. The position comes from the prefab's own local position with z replaced by the
 * depth, which is -100 unless given.
 */
using UnityEngine;


/// <summary>
/// 封装项目中用到的各种MessageBox窗口的生成
/// </summary>
public class MessageBox
{
    public static readonly int _UIMessageBoxDepthDefault = -100;

    public const string mMBPrefabPath = "PrefabN/UI/Tips/MessageBox";

    public delegate void OnOK();
    public delegate void OnCancel();

    /// <summary>
    /// 带返回值的一个按钮的提示框
    /// </summary>
    public GameObject ShowSingleBtn(string msg, GameObject parent, OnOK ok)
    {
        // Any LittleLoading indicator is closed before the box appears.
        LittleLoading.Close();
        GameObject prefab = (GameObject)Resources.Load(mMBPrefabPath, typeof(GameObject));
        GameObject go = NGUITools.AddChild(parent, prefab);
        Vector3 p = prefab.transform.localPosition;
        p.z = _UIMessageBoxDepthDefault;
        // x is zeroed here, while the other Show methods keep the prefab's x.
        p.x = 0;
        go.transform.localPosition = p;
        UIMessageBoxController mbc = go.GetComponent<UIMessageBoxController>();
        mbc.Message = msg;
        mbc.mOnOK = ok;
        // With Cancel hidden, the OK button is moved to x 0 so it sits alone in the centre.
        mbc.m_CancelBtn.gameObject.SetActiveRecursively(false);
        Vector3 pos = mbc.m_OkBtn.transform.localPosition;
        pos.x = 0;
        mbc.m_OkBtn.transform.localPosition = pos;
        // The instance is returned so the caller can keep a reference to it.
        return go;
    }

    /// <summary>
    /// 不带返回值的一个按钮的提示框
    /// </summary>
    public void ShowSingleBtn(string msg, GameObject parent)
    {
        ShowSingleBtn(msg, parent, null);
    }

    /// <summary>
    /// 带委托的，弹出一个带两个按钮（确定和取消）的提示，点击确定是MB会调用ok中的方法。
    /// </summary>
    public void Show(string msg, GameObject parent, OnOK ok, OnCancel cancel)
    {
        GameObject prefab = (GameObject)Resources.Load(mMBPrefabPath, typeof(GameObject));
        GameObject go = NGUITools.AddChild(parent, prefab);
        Vector3 p = prefab.transform.localPosition;
        p.z = _UIMessageBoxDepthDefault;
        go.transform.localPosition = p;
        UIMessageBoxController mbc = go.GetComponent<UIMessageBoxController>();
        mbc.Message = msg;
        mbc.mOnOK = ok;
        mbc.mOnCancel = cancel;
    }

    /// <summary>
    /// 带恢复消息的UIMessageBox
    /// </summary>
    public void Show(string msg, GameObject parentGO, GameObject cbgo, int MBUIDepth)
    {
        // This form stores no delegates; only CallbackGO links the box back to the caller, and it
        // is null in the two-argument overload.
        GameObject temp = (GameObject)Resources.Load(mMBPrefabPath, typeof(GameObject));
        GameObject go = NGUITools.AddChild(parentGO, temp);
        Vector3 p = temp.transform.localPosition;
        p.z = MBUIDepth;
        go.transform.localPosition = p;
        UIMessageBoxController mbc = go.GetComponent<UIMessageBoxController>();
        mbc.CallbackGO = cbgo;
        mbc.Message = msg;
    }

    public void Show(string msg, GameObject parentGO, GameObject cbgo)
    {
        Show(msg, parentGO, cbgo, _UIMessageBoxDepthDefault);
    }

    public void Show(string msg, GameObject parentGO)
    {
        Show(msg, parentGO, null, _UIMessageBoxDepthDefault);
    }

}
