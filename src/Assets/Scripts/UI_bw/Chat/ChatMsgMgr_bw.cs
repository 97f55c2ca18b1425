/*
 * Renders one chat entry: a coloured sender label, a grid of message lines placed just after it,
 * and face icons drawn over the space gaps that ChatConfig_bw leaves. RefreshChatInfo is the entry
 * point. An empty name means a system message, which fills only the channel label. Otherwise it
 * sizes the grid from the label width, wraps the message and adds one line object per line,
 * growing _cellHeight. In multi-line mode the box collider is then resized to that height.
 */
using UnityEngine;


public class ChatMsgMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Sum of per-line heights added by AddMsgInfo since the last RefreshChatInfo reset it.
    /// </summary>
    private float _cellHeight = 0f;
    public bool m_iconInfirstline = false;
    private bool m_bMiltiline = true;


    public UILabel labelrole;               // 聊天人
    public UILabel channelLabel;            // 聊天频道，聊天内容   

    private int _curChannel;                //当前聊天的频道

    private string _playerName;
    private long _playerID;


    public ChatUI_bw _main;
    public GameObject m_FacePrefab;
    public GameObject m_MsgInfoPrefab;
    public UIFont m_Font24;
    public UIGrid _infoGrid;

    private BoxCollider _MsgCollider;

    void OnClickName()
    {
        // Channel 0 is the system channel, with no player to open a menu for.
        if (channel == 0)
        {
        	return;
        }

        _main.ShowSmallMenu(gameObject, _playerName, _playerID);

    }

    /// <summary>
    /// 重新放置网格内的坐标
    /// </summary>
    public float ReposCell(int channel)
    {
        // Places the grid 3 units past the printed name and returns the width left up to x = 370.
        // Example: a label at x 10 with a name width of 100 puts the grid at 113 and leaves 257.
        float tempWidth = labelrole.font.MakePrintedSize(labelrole.text, 0, true).x * labelrole.transform.localScale.x;
        Vector3 pos = _infoGrid.transform.localPosition;
        pos.x = labelrole.transform.localPosition.x + tempWidth + 3;
        _infoGrid.transform.localPosition = pos;
         return 370f - pos.x;
    }

    public void clear()
    {
        // Removes the previous lines immediately, before new ones are added.
        NGUITools.RemoveChildImmediate(_infoGrid.transform);
        labelrole.text = string.Empty;
        channelLabel.text = string.Empty;
        
    }

    /// <summary>
    /// Adds one line object. It formats faces into gaps, adds the optional VIP colour tag and then
    /// the channel colour, scales the line, adds its height, and places one icon per recorded face.
    /// </summary>
    private void AddMsgInfo(string str,int channel,int index,string color = "")
    {
        GameObject tempObj = (GameObject)GameObject.Instantiate(m_MsgInfoPrefab);
        tempObj.transform.parent = _infoGrid.transform;

        _infoGrid.cellHeight = 35;
        _infoGrid.cellWidth = 700;
       
       


        string faceEndString = string.Empty;
        if(color != string.Empty)
        {
			faceEndString = "[-]";
        }
        // FormatFaceString fills FacePosList here, and the loop below reads it; no other face
        // formatting may run in between.
        string strTemp = color + Singleton<ChatConfig_bw>.Instance.FormatFaceString(str) + faceEndString;
        tempObj.GetComponentInChildren<UILabel>().text = Singleton<ChatConfig_bw>.Instance.SetChatInfoColor(strTemp, channel + 1);
        Vector3 tempScale = tempObj.transform.localScale;
        tempScale.Set(25,25,1);
        tempObj.transform.localScale = tempScale;



        // Line heights: 35 for a line with no face, 40 for a first line with a face, and 25 for a
        // later line with a face.
        int subhigh = 25;
        
        if (index == 0)
        {
            if (Singleton<ChatConfig_bw>.Instance.FacePosList.Count == 0)
            {
                m_iconInfirstline = false;
            }
            else
            {
                subhigh = 40;
                m_iconInfirstline = true;
            }

        }

        if (Singleton<ChatConfig_bw>.Instance.FacePosList.Count == 0)
        {
            subhigh = 35;
        }
        
        _cellHeight += subhigh;

        for (int faceIndex = 0; faceIndex < Singleton<ChatConfig_bw>.Instance.FacePosList.Count; ++faceIndex)
        {
            FacePosIndex faceInfo = (FacePosIndex)Singleton<ChatConfig_bw>.Instance.FacePosList[faceIndex];

            // Face indices are relative to the untagged text, while strTemp starts with colour
            // tags; GetWordPosByIndex strips those tags first, so the offsets line up.
            Vector3 posAdd = GetWordPosByIndex(strTemp, faceInfo.index);

            SetFaceIcon(faceInfo.spriteName, posAdd, tempObj.transform);

        }
        _infoGrid.Reposition();
    }


    /// <summary>
    /// Returns 35 per wrapped line (or per newline-split line of a system message) as the entry's
    /// height; this is kept apart from _cellHeight.
    /// </summary>
    public float RefreshChatInfo(string name,string info,int channel, string playerName, long playerID,string vipColor="")
    {
         
        float retHeight = 0;

        this.channel = channel;
        _playerName = playerName;
        _playerID = playerID;

        labelrole.gameObject.SetActiveRecursively(false);
        _infoGrid.gameObject.SetActiveRecursively(false);

        _cellHeight = 0;
        // An empty name marks a system message: only the channel label shows, wrapped at 740.
        if (name.Length == 0)
        {
            channelLabel.multiLine = true;
            channelLabel.lineWidth = 740;
            channelLabel.text = Singleton<ChatConfig_bw>.Instance.SetChannelColor(Singleton<ChatConfig_bw>.Instance.FormatChannelText(channel,info), channel + 1);
            float tempH = channelLabel.text.Split(new char[] { '\n' }).Length * 35;
            return tempH ;
        }

        labelrole.gameObject.SetActiveRecursively(true);
        _infoGrid.gameObject.SetActiveRecursively(true);

        string bStr = name;
        if (vipColor != string.Empty)
        {
            labelrole.text = vipColor + bStr + "[-]";
        }
        else
        {
            // Without a VIP colour, the name takes the channel colour, at index channel + 1.
            labelrole.text = Singleton<ChatConfig_bw>.Instance.SetNameColor(bStr, channel + 1);
        }

        float tempWidth = ReposCell(channel);
        
        // Wrapping uses labelrole's font, which GetWordPosByIndex also uses to measure face
        // offsets.
        string[] _arrLines = Singleton<ChatConfig_bw>.Instance.MakeChatMsgToLines(info, tempWidth / 24, labelrole.font);

        if (m_bMiltiline)
        {
            for (int i = 0; i < (_arrLines.Length); ++i)
            {
                string str = _arrLines[i];
                AddMsgInfo(str, channel, i, vipColor);
            }
            Debug.Log("chat msg _cellHeight=" + _cellHeight); 

            // The collider grows to the summed height plus 20, and its centre moves so its top
            // stays at y = 5. Example: 70 of line height gives size 90 and centre -40.
            Vector3 size = _MsgCollider.size;
            size.y = _cellHeight + 20;
            Vector3 pos = _MsgCollider.center;
            pos.y = -(size.y / 2) + 5;
            _MsgCollider.center = pos;
            _MsgCollider.size = size;
        }
        else
        {
            // Single-line mode shows only the first wrapped line and leaves the collider as it is.
            for (int i = 0; i < 1; ++i)
            {
                string str = _arrLines[i];
                AddMsgInfo(str, channel, i, vipColor);
            }
        }

        _infoGrid.Reposition();


        // For player messages the channel label shows only the channel prefix text.
        channelLabel.text = Singleton<ChatConfig_bw>.Instance.SetChannelColor(Singleton<ChatConfig_bw>.Instance.FormatChannelText(channel, string.Empty), channel + 1);
        retHeight = _arrLines.Length * 35;
        return retHeight;
    }

    public float getCellHeight()
    {
        return _cellHeight;
    }

    public void SetMiltiline(bool b) {
        m_bMiltiline = b;    
    }


    // 获取占位符的位置 （字符被替换成图片的 5个空格占位的）
    public Vector3 GetWordPosByIndex(string msg, int index)
    {
        msg = NGUITools.StripSymbols(msg);
        string temp = msg.Substring(0, index);
        Vector2 v = labelrole.font.MakePrintedSize(temp, 0, true);
        Vector3 pos = new Vector3(0, 0, 0);
        pos.x = v.x ;
        pos.y += 0.5f;
        return pos;
    }

    // 画表情
    private void SetFaceIcon(string imgName, Vector3 pos, Transform mFather)
    {
        // Each icon is a new instance parented to its line, so clear removes it along with the
        // line.
        GameObject faceImg = (GameObject)GameObject.Instantiate(m_FacePrefab);
        faceImg.transform.parent = mFather;
        faceImg.GetComponentInChildren<UISprite>().spriteName = imgName;

        Vector3 scale = faceImg.transform.localScale;
        scale.Set(1.5f, 1.5f, 1);
        faceImg.transform.localScale = scale;

        faceImg.transform.localPosition = pos;
    }

    private void MakeStringToImg(string info)
    {
        string[] arrLines = info.Split(new char[] {'\n'});
        for (int i = 0; i < arrLines.Length; ++i)
        {
        }
        string ua;
    }

    /// <summary>
    /// Current channel, set by RefreshChatInfo and read by OnClickName.
    /// </summary>
    public int channel
    {
        set { _curChannel = value; }
        get { return _curChannel; }
    }

    void OnEnable()
    {
        // Fetched on enable; multi-line RefreshChatInfo resizes this collider.
        _MsgCollider = gameObject.GetComponent("BoxCollider") as BoxCollider;
    }
}
