/*
 * Compact chat strip showing the two newest messages in Game.ChatContents: the newest in
 * ChatList[1] and the one before it in ChatList[0]. On enable each entry is set to single-line
 * mode and refilled. The entries are refilled again whenever the game raises a chat event, using
 * the stored list rather than the event's arguments. AppendMsg turns each message into sender text
 * and colour by type, then calls RefreshChatInfo. The face tables are built from m_FacePrefab's
 * atlas on the first enable.
 */
using UnityEngine;
using System.Collections;

public class ChatSmallUI_bw : MonoBehaviour
{
    
    /// <summary>
    /// Needs at least two entries once two or more messages are stored.
    /// </summary>
    public ChatMsgMgr_bw[] ChatList = null;

    public ChatUI_bw MainUI;

    public GameObject m_FacePrefab;


    private int m_topId;
    
    /// <summary>
    /// 位置控制
    /// </summary>
    private bool m_bBottom = false ;

    /// <summary>
    /// Limits the face-table build to the first enable.
    /// </summary>
    private bool m_bInit = false;

    private string m_lastStr = string.Empty;

    void OnEnable()
    {
        Singleton<Game>.Instance.ChatInfoEvt += OnShowChatMsg;
        Init();

        if (m_bInit)
        {
            return;
        }

        

        //初始化
        Singleton<ChatConfig_bw>.Instance.InitFaceKeyDictList(m_FacePrefab.GetComponent<UIAtlas>());

        m_bInit = true;

    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ChatInfoEvt -= OnShowChatMsg;
    }

    void AppendMsg(ChatMsgMgr_bw msgItem, ChatCellData chatdata)
    {

            socket_struct.S2CStructTalkMessage _struct = chatdata.chat;
            // Types 1 and 2 carry a sender with a VIP colour, type 3 is private, and type 0 is
            // system with no sender. Any other type leaves the entry empty after clear.
            switch ((int)_struct.msg_type)
            {                       
                case 1:
                case 2:
                    {
                        string name1 = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_32), _struct.send_role_name, string.Empty);
                        //添加玩家VIP颜色
                        string info = string.Empty;
                        // The VIP row is looked up at VIP level plus 1. A colour field of "0"
                        // means no tag; any other value is bracketed into an NGUI colour tag.
                        ExlRow_bw tempRow = ExlDataMgr.Vip.GetRowByIndex(_struct.send_role_vip + 1);
                        if (tempRow != null)
                        {
                            info = tempRow.GetRowField(ExlField_Vip.Color_1).ToString();
                        }
                        if (info != "0")
                        {
                            info = "[" + info + "]";
                        }
                        else
                        {
                            info = string.Empty;
                        }
                        
                        msgItem.RefreshChatInfo(name1, _struct.message, (int)_struct.msg_type, _struct.send_role_name, _struct.send_role_id, info);
                        break;
                    }
                case 3:
                    // Private messages name the other party: the sender when someone else wrote,
                    // the receiver when the local player did.
                    if (_struct.send_role_id != Game.ClientRoleInfo.role_id)
                    {
                        string name = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_30), _struct.send_role_name, string.Empty);
                        msgItem.RefreshChatInfo(name, _struct.message, 3, _struct.send_role_name, _struct.send_role_id);
                    }
                    else
                    {
                        string name = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_31), _struct.receive_role_name, string.Empty);
                        msgItem.RefreshChatInfo(name, _struct.message, 3, _struct.receive_role_name, _struct.receive_role_id);
                    }
                    break;
                case 0:
                    // An empty name makes RefreshChatInfo show only the channel label; id -1
                    // stands for no player.
                    msgItem.RefreshChatInfo(string.Empty, _struct.message, 0, string.Empty, -1);
                    break;
            }
    }

    private void Init()
    {
        for (int i = 0; i < ChatList.Length; ++i)
        {
            ChatList[i].clear();
            // Single-line mode shows only the first wrapped line and skips the collider resize.
            ChatList[i].SetMiltiline(false); //单行模板，跑马灯显示
        }



        ArrayList msgs = Game.ChatContents;
        // With five stored messages, ChatList[1] gets index 4 and ChatList[0] gets index 3; with
        // only one, just ChatList[0] is filled.
        if (msgs.Count > 1)
        {
            AppendMsg(ChatList[1], (ChatCellData)msgs[msgs.Count - 1]);
            AppendMsg(ChatList[0], (ChatCellData)msgs[msgs.Count - 2]);
        }
        else if (msgs.Count == 1)
        {
            AppendMsg(ChatList[0], (ChatCellData)msgs[0]);
        }
    }

    /// <summary>
    /// Clears both rows and rebuilds them from Game.ChatContents; channel, str and color are not
    /// read.
    /// </summary>
    private void OnShowChatMsg(int channel, string str,int color)
    {
        for (int i = 0; i < ChatList.Length; ++i)
        {
            ChatList[i].clear();
        }

        ArrayList msgs = Game.ChatContents;
        if (msgs.Count > 1)
        {
            AppendMsg(ChatList[1], (ChatCellData)msgs[msgs.Count - 1]);
            AppendMsg(ChatList[0], (ChatCellData)msgs[msgs.Count - 2]);
        }
        else if (msgs.Count == 1)
        {
            AppendMsg(ChatList[0], (ChatCellData)msgs[0]);
        }

    }
}
