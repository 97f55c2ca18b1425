/*
 * One entry of the channel drop-down. Clicking it copies its label into the drop-down, closes the
 * drop-down and sets the chat panel's channel, showing the private input only for PERSON.
 */
using UnityEngine;

public class ChooseBtnMessage : MonoBehaviour
{
	// Use this for initialization
    public ChatSelectChannel_bw m_father;
    public UILabel m_label;
    public CHAT_ChannelType channel;
    public ChatUI_bw m_main;
	void Start () 
	{
        m_label = transform.GetComponentInChildren<UILabel>();
	}
	
	// Update is called once per frame
    void Update()
    {

    }

    public void SetMainTxt()
    {
       m_father.SetCurrentText(m_label.text);
    }

    public void OnClick()
    {
        if (m_father)
        {
            m_father.SetCurrentText(m_label.text);
            m_father.CloseChannelBtn();
        }

        if (m_main)
        {
            // Sets the property directly, so unlike ChatUI_bw.OnChangeChannel the public text is
            // not cleared.
            m_main.currentChannel = channel;
            if (channel == CHAT_ChannelType.PERSON)
            {
                m_main.PrivateChat.gameObject.SetActiveRecursively(true);
                m_main._publicInputBox.gameObject.SetActiveRecursively(false);
            }
            else
            {
                m_main.PrivateChat.gameObject.SetActiveRecursively(false);
                m_main._publicInputBox.gameObject.SetActiveRecursively(true);
            }
        }
        
    }
}
