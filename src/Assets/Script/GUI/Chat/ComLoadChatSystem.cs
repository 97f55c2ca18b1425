/*
 * Loads the chat prefab from the asset bundle at startup, attaches it under this object at z -10
 * and closes the full chat panel, which leaves the small chat view showing. When a MainUIPanel
 * object is found, its cross-button gets the small view's ChatShowControl and the small view is
 * moved to x -156.
 */
using UnityEngine;

public class ComLoadChatSystem : MonoBehaviour
{
    private static string mChatPrefab = "PrefabN/UI/chat_new/chatSystem";

    private ChatUI_bw m_chatMain;
    private ChatSmallUI_bw m_simpleChat;
    // Update is called once per frame
    void Update()
    {

    }
    void Start()
    {
        GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(
            mChatPrefab, string.Empty, true, typeof(Object), true) as GameObject;

        GameObject obj = NGUITools.AddChild(gameObject, go);
        Vector3 pos = obj.transform.localPosition;
        pos.z = -10;
        obj.transform.localPosition = pos;

        m_chatMain = obj.GetComponentInChildren<ChatUI_bw>();
        m_chatMain.OnCloseUI();

        m_simpleChat = obj.GetComponentInChildren<ChatSmallUI_bw>();

        GameObject mainPanelJoy = GameObject.Find("MainUIPanel");
        if (mainPanelJoy != null)
        {
            mainPanelJoy.GetComponentInChildren<CrossButtonMove_bw>()._ChatMgr
                = m_simpleChat.GetComponentInChildren<ChatShowControl>();
            Vector3 chatPos = m_simpleChat.transform.localPosition;
            chatPos.x = -156;
            m_simpleChat.transform.localPosition = chatPos;
        }
        
    }
}
