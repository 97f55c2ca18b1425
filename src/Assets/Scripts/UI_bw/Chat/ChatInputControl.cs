/*
 * Drives the chat input area. On start it labels the three channel tabs from the text table and
 * clicks the first tab. The face button toggles the face panel with a short y-scale tween and
 * resizes the main message mask. A chosen face code arrives by SendMessage as OnSetFaceCode; it is
 * appended to the active input field and the panel toggles shut.
 */
using UnityEngine;

public class ChatInputControl : MonoBehaviour {

    public GameObject m_FacePannel;
    public ChatSelectChannel_bw m_SeletChannel;
    public UIInput _chatInput;
    public UIImageButton m_faceButton;
    

    public UIInput m_publicInput;
    public UIImageButton[] m_checkFaceButtonList;


    //聊天窗口的切换条，配合着标签按钮
    public UILabel[] m_channelName;

    /// <summary>
    /// True while the face panel is open; only OnShowFacePannel flips it.
    /// </summary>
    bool m_action = false;

    public ChatUI_bw m_main;
    void Start()
    {
        if (m_channelName != null)
        {
            m_channelName[0].text = ExlDataMgr.GetText(21);
            m_channelName[1].text = ExlDataMgr.GetText(22);
            m_channelName[2].text = ExlDataMgr.GetText(23);

            //默认主窗口聊天
            m_channelName[0].transform.parent.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

    }
    public void OnShowFacePannel()
    {

        if (m_action)
        {
            // Scales to nearly zero rather than zero, collapsing the panel while it stays active.
            ScaleMove(0.0001f);
            m_action = false;
            m_main.SetMsgPageMaskSize(0);
        }
        else
        {
            ScaleMove(1);
            m_action = true;
            m_main.SetMsgPageMaskSize(2);
        }


    }

    void ScaleMove(float id)
    {
        Vector3 temp = m_FacePannel.transform.localScale;
        temp.y = id;
        TweenScale.Begin(m_FacePannel, 0.2f, temp).method = UITweener.Method.Linear;    
    }

    void OnEnable()
    {
        m_FacePannel.gameObject.SetActiveRecursively(true);
        m_SeletChannel.Reset();
    }

    /// <summary>
    /// The key comes from a ChatFaceButtonMessage click. _chatInput takes it when active, otherwise
    /// m_publicInput does; the toggle that follows assumes the panel was open.
    /// </summary>
    void OnSetFaceCode(object key)
    {
        key = (string)key;

        if (_chatInput.gameObject.active)
        {
            _chatInput.text += key;
        }
        else
        {
            m_publicInput.text += key;
        }

        OnShowFacePannel();
    }

    
	
	
}
