/*
 * Drives the full chat panel: it rebuilds a message list for the selected page from
 * Game.ChatContents, stacks instantiated message items downward and scrolls the container so the
 * newest item sits at the bottom of the clip area. It also switches between a public and a private
 * input box to match the current channel. InitChatPageButton wires the page buttons to send
 * OnPageChange back to this object. While the panel is enabled, game events feed it new messages,
 * incoming private chats and equipment replies. _PageHeight is the running height that
 * AppendChatMessage grows and FinishMotion reads, so it must be reset before a page is rebuilt.
 */
using System.Collections;
using UnityEngine;
using socket_struct;

/// 角色聊天界面

[System.Serializable]
public class ChatUI_bw : MonoBehaviour
{       
    /// <summary>
    /// Cap on messages gathered when a page is rebuilt; FilterChatMsg and the default branch of
    /// OnPageChange stop once they have collected this many of the newest entries.
    /// </summary>
    public static readonly int _MaxItemCount = 20;
    /// <summary>
    /// Count of items added since the last page rebuild; OnPageChange resets it to zero.
    /// </summary>
    private int _nCurNodeCount = 0;
    /// <summary>
    /// Selected page index as OnPageChange reads it: 1 world, 2 trade union, 3 private, any other
    /// value all messages. AppendChatMessage also compares message types against it.
    /// </summary>
    private int _currentChatPage = 0;

    // chat info
    public ChatPageButton[] _channelPageBtnList;
    public UILabel _publicInputBox;             //公共聊天的输入窗口
    public GameObject _objMsgContainer;         //消息窗口
    public GameObject _objChatMsgItemPrefab;    //消息格
    public PrivateChatInputNameMgr_bw PrivateChat;

    public int canMoveCount = 10;   //can move num
    
    public UIPanel _pMsgPage;

    /// <summary>
    /// Target of the private chat, set by StartPrivateChannel; OnChatSpeak overwrites the name from
    /// the private input label before sending.
    /// </summary>
    private string _recvRoleName = string.Empty;  //接收私聊信息的玩家名称
    private long   _recvRoleID = -1;   //接收者角色ID

    //global
    public float movePerCount = 67;   //the move per count
    /// <summary>
    /// Set from each item's RefreshChatInfo result every time an item is added.
    /// </summary>
    private float _lastItemHeight = 67;    //last item height,PS 单行 用时 67
    /// <summary>
    /// Running height of the stacked items. Each new item is placed at minus this value and the
    /// value then grows by that item's height; FinishMotion uses it to pick the scroll position.
    /// </summary>
    private float _PageHeight = 0;     //page height
    private UIFont Font_24;
    public GameObject _objSelectMenu;
    public GameObject _objOtherRoleEquip; //别的角色的装备信息
    public GameObject _objChatInputUI;
    public ChatSmallUI_bw _chatSmallUI;

    public UILabel[] pageName;

    public GameObject m_btnKeyBoard;    //打开软键盘按钮
    public CHAT_ChannelType _eCurChannel = CHAT_ChannelType.WORLD;

    /// <summary>
    /// ChooseBtnMessage writes this directly when a channel is picked from the drop-down.
    /// </summary>
    public CHAT_ChannelType currentChannel
    {
        get { return _eCurChannel; }
        set { _eCurChannel = value; }
    }
    public ChatSelectChannel_bw _ChannelBtnSelect;
    #region methods
    // Use this for initialization
    void Start()
    {
        Font_24 = this._publicInputBox.font;
        InitChatPageButton();

        SetChannelData(_eCurChannel);

        _lastItemHeight = 67f;
        _PageHeight = 0;

        // Rebuilds the list for the remembered page; pages 1 to 3 also switch the input channel to
        // match.
        OnPageChange(_currentChatPage);

        if (_chatSmallUI)
        {
            _chatSmallUI.gameObject.SetActiveRecursively(false);
        }
        if (pageName != null)
        {
            // Any exception while labelling, such as pageName holding fewer than four labels, is
            // swallowed so the rest of Start still runs.
            try
            {
                pageName[0].text = ExlDataMgr.GetText(25); //私聊
                pageName[1].text = ExlDataMgr.GetText(21); //世界
                pageName[2].text = ExlDataMgr.GetText(22); //公会
                pageName[3].text = ExlDataMgr.GetText(23); //系统
            }
            catch (System.Exception)
            {
            	
            }
        }
        if (_objOtherRoleEquip != null)
        {
            _objOtherRoleEquip.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Repeats the Start setup each time the panel is shown and subscribes to three game events.
    /// OnDisable removes the same three handlers, so every subscription here needs a matching
    /// removal there.
    /// </summary>
    private void OnEnable()
    {
        if (_objOtherRoleEquip != null)
        {
            _objOtherRoleEquip.SetActiveRecursively(true);
        }

        this.Font_24 = this._publicInputBox.font;
        InitChatPageButton();
        SetChannelData(_eCurChannel);
        _lastItemHeight = 67;

        Singleton<Game>.Instance.ChatInfoEvt += OnRevChatMsg;
        Singleton<Game>.Instance.ChatPrivateContentEvt += OnPersonalChat;
        Singleton<Game>.Instance.OtherRoleEquipEvt += OtherRoleEquipUI;

        PrivateChat.gameObject.SetActiveRecursively(false);

        _PageHeight = 0;

        OnPageChange(_currentChatPage);

        if (_chatSmallUI)
        {
            _chatSmallUI.gameObject.SetActiveRecursively(false);
        }

        ResetBottomControl();

        if (_objSelectMenu != null)
        {
            _objSelectMenu.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Puts the bottom bar back to its closed state: keyboard button visible, input area and
    /// private input hidden, clip set to the tall layout (type 1) and public text cleared.
    /// </summary>
    public void ResetBottomControl()
    {
        if (m_btnKeyBoard)
        {
            m_btnKeyBoard.SetActiveRecursively(true);
        }
        if (_objChatInputUI)
        {
            _objChatInputUI.SetActiveRecursively(false);
        }
        if (PrivateChat.gameObject)
        {
            PrivateChat.gameObject.SetActiveRecursively(false);
        }
        SetMsgPageMaskSize(1);//刷新聊天面板大小
        _publicInputBox.text = string.Empty;
    }

    /// <summary>
    /// Makes each page button send OnPageChange to this object with its pageType as the argument,
    /// which is why OnPageChange takes an object and casts it to int.
    /// </summary>
    private void InitChatPageButton()
    {
        for (int i = 0; i < _channelPageBtnList.Length; i++)
        {
            ChatPageButton cb = _channelPageBtnList[i];
            cb.Button.userData = cb.pageType;
            cb.Button.userDataRecv_Order = new GameObject[1];
            cb.Button.userDataRecv_Order[0] = this.gameObject;
            cb.Button.userDataSendMessage = "OnPageChange";
        }
    }

    private void OnDisable()
    {
        Singleton<Game>.Instance.ChatPrivateContentEvt -= OnPersonalChat;
        Singleton<Game>.Instance.OtherRoleEquipEvt -= OtherRoleEquipUI;
        Singleton<Game>.Instance.ChatInfoEvt -= OnRevChatMsg;
        // The channel falls back to world, so the next OnEnable starts on the world input.
        _eCurChannel = CHAT_ChannelType.WORLD;
    }

    /// <summary>
    /// Records the channel and shows the matching input: the public box for every channel except
    /// PERSON, and the private one for PERSON, which is turned on only while the input area is
    /// open.
    /// </summary>
    private void SetChannelData(CHAT_ChannelType channel)
    {
        this._eCurChannel = channel;

        //set input label
        if (channel != CHAT_ChannelType.PERSON)
        {
            if (_objChatInputUI.active)
            {
                PrivateChat.gameObject.SetActiveRecursively(false);
            }
            _publicInputBox.gameObject.SetActiveRecursively(true);
        }
        else
        {
            _publicInputBox.gameObject.SetActiveRecursively(false);
            if (_objChatInputUI.active)
            {
                PrivateChat.gameObject.SetActiveRecursively(true);
            }
        }

        // The text id is 20 plus the channel's integer value; e.g. a channel whose value is 1
        // reads text 21, the same id Start gives page label 1.
        _ChannelBtnSelect.SetCurrentText(ExlDataMgr.GetText(20 + (int)_eCurChannel));
    }

    private void ClickPage(int page)
    {
        // Triggers the page button as if it were clicked, which routes back into OnPageChange.
        _channelPageBtnList[page].Button.SendMessage("OnClick");
    }

    public void OnChangeChannel(CHAT_ChannelType channel)
    {
        // Clears any typed public text before switching, then closes the channel drop-down.
        ClearPublicInputBox();
        //change the display mode
        SetChannelData(channel);
        _ChannelBtnSelect.CloseChannelBtn();
    }

    

    private void OnChoosePrivatePage()
    {
        OnChangeChannel(CHAT_ChannelType.PERSON);
    }

    private void OnChooseWorldPage()
    {
        OnChangeChannel(CHAT_ChannelType.WORLD);
    }

    private void OnChooseGonePage()
    {
        OnChangeChannel(CHAT_ChannelType.GANE);
    }

    //按不同的标签过滤聊天内容
    //  arguments:
    //      type  聊天标签
    private ArrayList FilterChatMsg(S2CStructTalkMessage.TalkMessageEnum type)
    {   
        // Walks Game.ChatContents from the end, so the result holds at most _MaxItemCount matches
        // ordered newest first; AppendChatMessage(ArrayList) iterates it backwards to draw the
        // oldest at the top.
        ArrayList list = new ArrayList();
        ArrayList talk = Game.ChatContents;

        // Get the chat msg from system talk list.
        for (int index = talk.Count - 1; index >= 0; index--)
        {
            if (list.Count >= _MaxItemCount)
                break;

            ChatCellData chatData = (ChatCellData)talk[index];
            if (chatData.chat.msg_type == type)
            {
                list.Add(chatData);
            }
        }

        return list;
    }

    //page changed
    private void OnPageChange(object data)
    {
        // Height, children and item count are reset before any item is added; otherwise new items
        // would be placed below the old page's height.
        _PageHeight = 0;
        NGUITools.RemoveChildImmediate(_objMsgContainer.transform);
        _nCurNodeCount = 0;
        _currentChatPage = (int)data;
        ArrayList a = new ArrayList();
        ArrayList talkChatList = Game.ChatContents;
        // Pages 1 to 3 filter by type and switch the input channel to match; any other index lists
        // the newest 20 of every type and leaves the channel unchanged.
        switch (_currentChatPage)
        {
            case 3:
                a = FilterChatMsg(S2CStructTalkMessage.TalkMessageEnum.PRIVATE);
                OnChoosePrivatePage();
                break;

            case 1:
                a = FilterChatMsg(S2CStructTalkMessage.TalkMessageEnum.WORLD);
                OnChooseWorldPage();
                break;

            case 2:
                a = FilterChatMsg(S2CStructTalkMessage.TalkMessageEnum.TRADEUNION);
                OnChooseGonePage();
                break;

            default:
                for (int index = talkChatList.Count - 1; index >= 0; index--)
                {
                    if (a.Count >= _MaxItemCount)
                        break;

                    ChatCellData chatData = (ChatCellData)talkChatList[index];
                    a.Add(chatData);
                }
                break;
        }
        
        AppendChatMessage(a);

        // Snaps without a spring, so a freshly built page appears already scrolled to its end.
        FinishMotion(true);

        if (_objSelectMenu != null)
        {
            _objSelectMenu.SetActiveRecursively(false);
        }
        if (_objOtherRoleEquip != null)
        {
            _objOtherRoleEquip.SetActiveRecursively(false);
        }
    }

    #region process messages
    //append a new chat message
    private void AppendChatMessage(string name, string info, int channel, string roleName, long roleID, string vipColor = "")
    {
        // Instantiates one item under the container and stacks it below the previous one. Example:
        // with _PageHeight 0 the first item sits at y 0; if it reports height 67, the second sits
        // at y -67. An item whose icon is on its first line gets 10 extra units added before it is
        // placed.
        GameObject objItem = (GameObject)GameObject.Instantiate(_objChatMsgItemPrefab);
        objItem.transform.parent = _objMsgContainer.transform;  //设置父节点
        
        //修正缩放
        Vector3 ls = objItem.transform.localScale;
        // Setting the parent keeps world scale, so the local scale is reset to 1 here.
        ls.Set(1, 1, 1);
        objItem.transform.localScale = ls;

        //滚动条拖动处理
        objItem.GetComponentInChildren<UIDragObject>().target = _objMsgContainer.transform;

        //消息内容
        ChatMsgMgr_bw cmMgr = objItem.GetComponentInChildren<ChatMsgMgr_bw>();
        cmMgr._main = this;

        //回传高度
        _lastItemHeight = cmMgr.RefreshChatInfo(name, info, channel, roleName, roleID, vipColor);

        // Items flagged with an icon on their first line get 10 extra units of space above them.
        if (cmMgr.m_iconInfirstline)
        {
            _PageHeight += 10;
        }

        //for tweenemotion
        objItem.transform.localPosition = new Vector3(0, -_PageHeight, 0);

        _PageHeight += _lastItemHeight;
        _nCurNodeCount++;
    }

    /// <summary>
    /// Scrolls the container so the bottom of the items lines up with the clip height once the
    /// content nearly fills it. With clip height 400: page height 600 gives y 200, 395 gives -5 (it
    /// is at or above 390), and 300 gives 0, so short pages stay at the top. bQuick sets the
    /// position at once; otherwise a spring animates to it, ignoring time scale.
    /// </summary>
    private void FinishMotion(bool bQuick)
    {
		//根据page高度计算msg container 的y方向位置
		Vector3 containerPos = _objMsgContainer.transform.localPosition;
		var row = _PageHeight - _pMsgPage.clipRange.w;
		containerPos.y = _PageHeight >= _pMsgPage.clipRange.w - 10 ? row : 0;
		if (!bQuick)
		{
			// spring the panel to this calculated position
	        SpringPosition sp = SpringPosition.Begin(_objMsgContainer, containerPos, 13f);
	        sp.ignoreTimeScale = true;
	        sp.worldSpace = false;
        }
        else
        {
            _objMsgContainer.transform.localPosition = containerPos;
        }
    }

    /// <summary>
    /// Switches the panel into private chat with the given role. It opens the input area, hides the
    /// keyboard button, public input, equipment panel and pop-up menu, fills in the target name and
    /// uses the shorter clip (type 0). Requests aimed at the player's own role id return at once.
    /// </summary>
    public void StartPrivateChannel(string rolename, long roleID)
    {
        if (roleID == Game.ClientRoleInfo.role_id)
        {
            return;
        }

        _recvRoleName = rolename;
        _recvRoleID = roleID;

        if (m_btnKeyBoard.active)
        {
            m_btnKeyBoard.SetActiveRecursively(false);
        }

        if (!_objChatInputUI.gameObject.active)
        {
            _objChatInputUI.SetActiveRecursively(true);
        }
        _objChatInputUI.SetActiveRecursively(true);
        _eCurChannel = CHAT_ChannelType.PERSON;
        //change channel btn text 修改显示消息channel btn。
        _ChannelBtnSelect.SetPersonText();
        PrivateChat.gameObject.SetActiveRecursively(true);

        //change private chat UILabel msg with greate '/'
        PrivateChat.SetChatName_bw(rolename);

        if (_objOtherRoleEquip != null)
        {
            _objOtherRoleEquip.SetActiveRecursively(false);
        }

        //change enable
        _publicInputBox.gameObject.SetActiveRecursively(false);
        if (_objSelectMenu != null)
        {
            _objSelectMenu.SetActiveRecursively(false);
        }

        SetMsgPageMaskSize(0);//刷新聊天面板大小
    }

    //接收别人私聊我的信息
    private void OnPersonalChat(S2CStructTalkPrivatePlayer msg)
    {
        // A private message from someone else opens a private reply to its sender.
        StartPrivateChannel(msg.role_name, msg.role_id);
    }

    //---------------------------------------------------------------
    /// <summary>
    /// 关闭chastUI窗口
    /// </summary>
    /// 
    public void OnCloseUI()
    {
        // Swaps the full panel for the small chat view.
        this.gameObject.SetActiveRecursively(false);
        _chatSmallUI.gameObject.SetActiveRecursively(true);
    }

    private void ClearPublicInputBox()
    {
        this._publicInputBox.text = string.Empty;
    }
    //切换输入窗口
    private void EnableChatInputUI(bool show)
    {


        // The input area and the keyboard button are shown opposite to each other; the private
        // input appears only when the input is shown on the PERSON channel.
        _objChatInputUI.SetActiveRecursively(show);
        m_btnKeyBoard.SetActiveRecursively(!show);

        if (_eCurChannel == CHAT_ChannelType.PERSON)
        {
            if (show)
            {
                PrivateChat.gameObject.SetActiveRecursively(true);
            }
            else
            {
                PrivateChat.gameObject.SetActiveRecursively(false);
            }
        }
        else
        {
            PrivateChat.gameObject.SetActiveRecursively(false);
        }

        // do clear the public input box when click the button.
        ClearPublicInputBox();
    }

    /// <summary>
    /// Toggles the input area and resizes the clip to match, reading the state after the toggle:
    /// short (type 0) while the input is open, tall (type 1) when it is closed.
    /// </summary>
    private void OnHideChatInput()
    {
        //正常
        EnableChatInputUI(!_objChatInputUI.active);

        if (_objChatInputUI.active)
        {
            SetMsgPageMaskSize(0);//刷新聊天面板大小
        }
        else
        {
            SetMsgPageMaskSize(1);
        }
    }

    public void OnResetPageMask()
    {
        // Applies the smallest clip layout (type 2).
        SetMsgPageMaskSize(2);
    }

    /// <summary>
    /// 添加聊天信息
    /// </summary>
    /// <param name="list"></param>
    private void AppendChatMessage(ArrayList list)
    {
        // Goes from the end of the list, so a newest-first list from FilterChatMsg is drawn oldest
        // first, in top-to-bottom time order.
        for(int index = list.Count - 1; index >= 0; index --)
        {         
            ChatCellData chatData = (ChatCellData)list[index];
            // On any page above 0, a message is drawn only when the integer value of its type
            // equals the page index; page 0 draws every type.
            socket_struct.S2CStructTalkMessage msg = chatData.chat;

            // For message in table.
            if (_currentChatPage > 0 && (int)msg.msg_type != _currentChatPage)
            {
                continue;
            }

            switch (msg.msg_type)
            {
                // 系统消息
                case socket_struct.S2CStructTalkMessage.TalkMessageEnum.System:
                    // System messages have no speaker, so the name is empty and the role id is -1.
                    AppendChatMessage("", msg.message,
                        0, string.Empty, -1);
                    break;

                // 私聊消息
                case socket_struct.S2CStructTalkMessage.TalkMessageEnum.PRIVATE:
                    // Shows the other party either way: the sender for received messages and the
                    // receiver for messages this player sent, each with its own text template.
                    if (msg.send_role_id != Game.ClientRoleInfo.role_id)
                    {   
                        string name = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_30), 
                            msg.send_role_name, string.Empty);
                        AppendChatMessage(name, msg.message, 3, msg.send_role_name, msg.send_role_id);
                    }
                    else
                    {
                        string name = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_31), msg.receive_role_name, string.Empty);
                        AppendChatMessage(name, msg.message, 3, msg.receive_role_name, msg.receive_role_id);
                    }
                    break;

                // 公聊，工会聊天
                case socket_struct.S2CStructTalkMessage.TalkMessageEnum.WORLD:
                case socket_struct.S2CStructTalkMessage.TalkMessageEnum.TRADEUNION:
                    string msgName = msg.send_role_name + ": ";

                    //vip调颜色
                    string vipColor = string.Empty;

                    // The VIP row index is the sender's VIP level plus one. Its Color_1 value is
                    // wrapped in brackets as an NGUI colour tag, while the value "0" means no
                    // colour.
                    ExlRow_bw vipRow = ExlDataMgr.Vip.GetRowByIndex(msg.send_role_vip + 1);
                    if (vipRow != null)
                    {
                        vipColor = vipRow.GetRowField(ExlField_Vip.Color_1).ToString();
                    }

                    if (vipColor != "0")
                    {
                        vipColor = "[" + vipColor + "]";
                    }
                    else
                    {
                        vipColor = string.Empty;
                    }

                    AppendChatMessage(msgName, msg.message, (int)msg.msg_type, msg.send_role_name, msg.send_role_id, vipColor);
                    break;
            }
        }
    }

    //调整聊天内容窗口大小
    public void SetMsgPageMaskSize(int type)
    {
        //display the edit window
        if (type == 0)
        {
            //change the clip window
            Vector4 vclip = _pMsgPage.clipRange;
            // Type 0, input open: clip 340 high centred at y -150. Type 1 uses 400 at -180 and
            // type 2 uses 160 at -65; any other type leaves the clip unchanged but still springs
            // the container.
            vclip.w = 340;
            vclip.y = -150;
            _pMsgPage.clipRange = vclip;
        }
        //close the display window
        else
            if (type == 1)
            {
                Vector4 vclip = _pMsgPage.clipRange;
                vclip.w = 400;
                vclip.y = -180;
                _pMsgPage.clipRange = vclip;
            }
            else
                if (type == 2)
                {

                    Vector4 vclip = _pMsgPage.clipRange;
                    vclip.w = 160;
                    vclip.y = -65;
                    _pMsgPage.clipRange = vclip;
                }
        // Re-aligns the content to the new clip height with a spring.
        FinishMotion(false);
    }

    //发送聊天消息
    private void OnChatSpeak()
    {
        // Sends the typed text on the current channel. The early returns for a private chat to the
        // player's own name, or with no name, skip the clearing at the end, so the typed text
        // stays.
        switch (_eCurChannel)
        {
            case CHAT_ChannelType.PERSON:
                string msg = PrivateChat.GetChatMassage_bw();
                _recvRoleName = PrivateChat.GetChatName_bw();
                if (_recvRoleName == Game.ClientRoleInfo.role_name)
                {
                    Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_28), 2);
                    return;
                }
                else
                {
                    if (_recvRoleName.Length <= 0)
                    {
                        MessageBox mb = new MessageBox();
                        mb.Show(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3241), this.gameObject);
                        return;
                    }

                    if (msg.Length > 0)
                    {
                        GameSendMsg.TransmitPrivateSpeak_bw(msg, _recvRoleName);
                        
                        // After sending, it jumps to the private page by clicking button index 3,
                        // so _channelPageBtnList must hold that page at index 3.
                        if (_currentChatPage != 3) //私聊切换页面
                        {
                            int GOPrivatePage = 3;
                            _channelPageBtnList[GOPrivatePage].Button.SendMessage("OnClick");
                        }
                    }
                }
                break;

            case CHAT_ChannelType.WORLD:
                if (_publicInputBox.text.Length > 0)
                {
                    GameSendMsg.TransmitWorldSpeak_bw(_publicInputBox.text);
                }
                break;

            case CHAT_ChannelType.GANE:
                // Trade union text is sent only when the player belongs to a union (Id above 0).
                // Without one, a prompt shows even if the box is empty; with one but no text,
                // nothing happens.
                if (_publicInputBox.text.Length > 0 && Game.TradeUnionMgr.Id > 0)
                {
                    GameSendMsg.TransmitTradeUnionSpeak_bw(_publicInputBox.text);
                }
                else if(Game.TradeUnionMgr.Id <= 0)
                {
                    Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(-400015), 2);
                }
                break;
            default:
                break;
        }

        //ms-2  输入框置空
        _publicInputBox.text = string.Empty;
        PrivateChat.ClearMessage_bw();
    }
    
    //需要显示小菜单
    public void ShowSmallMenu(GameObject obj, string name, long id)
    {
        // Opens the role pop-up next to a clicked item, except for the player's own role.
        if (_objSelectMenu != null && id != Game.ClientRoleInfo.role_id)
        {
            //回退UI  小菜单设置到指定item，要先回退
            if (_objSelectMenu.activeSelf)
            {
                // Deactivating first makes the following activation restart the menu when it is
                // already open on another item.
                _objSelectMenu.SetActive(false);
            }
            //UI 激活
            _objSelectMenu.SetActiveRecursively(true);
            
            //设置角色name人id
            ChatPopMenu_bw cpMenu = _objSelectMenu.GetComponentInChildren<ChatPopMenu_bw>();
            if (cpMenu != null)
            {
                cpMenu._objMainUI = this.gameObject;
                cpMenu.SetPlayer(name, id);
            }
            Vector3 pos = obj.transform.localPosition;
            pos.z = -20;
            // Adds the container's scroll offset and moves the menu 70 units down; e.g. item y
            // -134 with container y 200 gives -134 - 70 + 200 = -4.
            pos.y -= 70 - _objMsgContainer.transform.localPosition.y;
            _objSelectMenu.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Handler for OtherRoleEquipEvt, which answers the request sent by ShowOtherRoleEquip; it
    /// shows the panel and refreshes it.
    /// </summary>
    public void OtherRoleEquipUI()
    {
        _objOtherRoleEquip.SetActiveRecursively(true);
        _objOtherRoleEquip.GetComponent<FriendEquipMgr_bw>().OnRefreshAvatarInfo_bw();
    }
    //显示别人装备信息界面
    public void ShowOtherRoleEquip(long id)
    {
        if (_objOtherRoleEquip != null && id != Game.ClientRoleInfo.role_id)
        {
            // This only sends the request; the panel opens later in OtherRoleEquipUI.
            GameSendMsg.FriendEquipInfo_bw(id);
        }
    }

    /// <summary>
    /// Handler for ChatInfoEvt. Channel 0 text is wrapped into a new system message and added to
    /// Game.ChatContents; any other channel takes the last entry of Game.ChatContents as the new
    /// message. Either way the single item passes through the page filter and the view springs to
    /// the end.
    /// </summary>
    void OnRevChatMsg(int channal, string str, int color)
    {
        ArrayList talkChat = Game.ChatContents;
        // Nothing is drawn while the shared list is empty, even for channel 0 text.
        if (talkChat.Count == 0)
            return;

        ChatCellData chatData = (ChatCellData)talkChat[talkChat.Count - 1];
        if (channal == 0)
        {
            S2CStructTalkMessage msg = new S2CStructTalkMessage();
            msg.message = str;
            msg.msg_type = S2CStructTalkMessage.TalkMessageEnum.System;
            msg.send_role_name = string.Empty;
            ChatCellData newCellData = new ChatCellData(msg);
            Game.ChatContents.Add(newCellData);
            ArrayList list = new ArrayList();
            list.Add(newCellData);
            AppendChatMessage(list);
        }
        else
        {
            ArrayList list = new ArrayList();
            list.Add(chatData);
            AppendChatMessage(list);
        }
        
        FinishMotion(false);
    }
        #endregion
    #endregion
}
