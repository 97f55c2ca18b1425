/*
 * Handles two game events while this object is enabled. A private-chat event shows the full chat
 * window and opens a private channel with the named role. The show-simple event hides the full
 * window and shows the compact one.
 */
using UnityEngine;

public class ChatManager : MonoBehaviour {

    public ChatUI_bw m_mainUI;
    public ChatSmallUI_bw m_simpleUI;
    
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnEnable()
    {
        
        Singleton<Game>.Instance.ChatPrivateContentEvt += SetPrivateChat;
        Singleton<Game>.Instance.ShowChatSimpleUIEvt += OnCloseMainUI;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ChatPrivateContentEvt -= SetPrivateChat;
        Singleton<Game>.Instance.ShowChatSimpleUIEvt -= OnCloseMainUI;
    }

    public void SetPrivateChat(socket_struct.S2CStructTalkPrivatePlayer msg)
    {
        if(!m_mainUI.gameObject.active)
        {
            m_mainUI.gameObject.SetActiveRecursively(true);
        }
        m_mainUI.gameObject.SetActiveRecursively(true);
        m_mainUI.StartPrivateChannel(msg.role_name, msg.role_id);

    }

    public void OnCloseMainUI()
    {

            // Either reference may be unset, so each is checked on its own.
            if (m_mainUI)
            {
                m_mainUI.gameObject.SetActiveRecursively(false);
            }
            if (m_simpleUI)
            {
                m_simpleUI.gameObject.SetActiveRecursively(true);
            }
        }
       
}
