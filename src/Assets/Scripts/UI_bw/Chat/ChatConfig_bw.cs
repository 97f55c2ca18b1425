/*
 * Shared chat helpers that other chat scripts reach through the singleton. They build a face-code
 * table from an atlas and swap face codes in a message for five-space gaps, recording where each
 * gap starts. They also wrap lines so a face code is not split across two lines, and add NGUI
 * colour tags around text. InitFaceKeyDictList must run before FormatFaceString or
 * MakeChatMsgToLines can match any face. The key table and key list are static, so every instance
 * shares them; FormatFaceString leaves its matches in FacePosList for the caller to read straight
 * away.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine;

public class ChatConfig_bw : Singleton<ChatConfig_bw>
{
    /// <summary>
    /// Filled by FormatFaceString with one FacePosIndex per face found, in scan order; cleared at
    /// the start of each call, so read it before formatting again.
    /// </summary>
    public System.Collections.ArrayList FacePosList = new System.Collections.ArrayList();


    public static readonly Color[] _commonColor = new Color[6];
    /// <summary>
    /// Indexed by a ChatColor_bw value cast to int; the Set...Color methods receive this index as
    /// their color argument.
    /// </summary>
    public static readonly string[] _commonColorString = new string[7];

    public static readonly string[] NameColorString = new string[7];
    public static readonly string[] InfoColorString = new string[7];
    /// <summary>
    /// Character length of a face code such as /F007 (slash, F, three digits), and also the number
    /// of spaces that replace one.
    /// </summary>
    public static readonly int m_iconWidth = 5;


    static ChatConfig_bw()
    {
        _commonColor[(int)ChatColor_bw.White] = Color.white;
        _commonColor[(int)ChatColor_bw.Yellow] = new Color(1f,0.608f,0f);
        _commonColor[(int)ChatColor_bw.Red] = Color.red;
        _commonColor[(int)ChatColor_bw.Orange] = Color.yellow;

		_commonColorString[(int)ChatColor_bw.White] = "ffffff";
		_commonColorString[(int)ChatColor_bw.Yellow] = "ffff66";
		_commonColorString[(int)ChatColor_bw.Red] = "ff6600";
		_commonColorString[(int)ChatColor_bw.Orange] = "00ff00";
		_commonColorString[(int)ChatColor_bw.Light] = "a0bcfc";
		_commonColorString[(int)ChatColor_bw.TQ] = "ff0000";
		_commonColorString[(int)ChatColor_bw.Channel] = "ffffff";

		NameColorString[(int)ChatColor_bw.White] = "ffffff";
		NameColorString[(int)ChatColor_bw.Yellow] = "ffff66";
		NameColorString[(int)ChatColor_bw.Red] = "ff6600";
		NameColorString[(int)ChatColor_bw.Orange] = "00ff00";
		NameColorString[(int)ChatColor_bw.Light] = "a0bcfc";
		NameColorString[(int)ChatColor_bw.TQ] = "ff0000";
		NameColorString[(int)ChatColor_bw.Channel] = "ffffff";

		InfoColorString[(int)ChatColor_bw.White] = "ffffff";
		InfoColorString[(int)ChatColor_bw.Yellow] = "ffff66";
		InfoColorString[(int)ChatColor_bw.Red] = "ff6600";
		InfoColorString[(int)ChatColor_bw.Orange] = "00ff00";
		InfoColorString[(int)ChatColor_bw.Light] = "a0bcfc";
		InfoColorString[(int)ChatColor_bw.TQ] = "ff0000";
		InfoColorString[(int)ChatColor_bw.Channel] = "ffffff";
        m_iconWidth = 5;
    }
    /// <summary>
    /// Maps each face code to the atlas sprite drawn for it.
    /// </summary>
    public static Dictionary<string,string> FaceKeyDict=new Dictionary<string, string>();

    private static string mChatFacePrefab = "Textures_New/UI/chat/chatFace";

    /// <summary>
    /// Face codes in atlas order; the face picker lays out one button per entry.
    /// </summary>
    public static List<string> mKeyList = new List<string>();


    /// <summary>
    /// Empties both tables; InitFaceKeyDictList calls this first so a rebuild does not re-add
    /// existing keys.
    /// </summary>
    public void ClearFaceKeyList()
    {
        FaceKeyDict.Clear();
        mKeyList.Clear();
    }

    public void FaceKeyAppend(string key,string txtName)
    {
        // Dictionary.Add throws on a key already present, which is why the tables are cleared
        // before a rebuild.
        FaceKeyDict.Add(key, txtName);
    }

    public bool FindFaceKey(string keyStr)
    {
        return FaceKeyDict.ContainsKey(keyStr);
    }

    /// <summary>
    /// Strips NGUI symbols, then checks each '/' in turn. If the five characters starting there
    /// form a known code, it overwrites them with five spaces and records the start index and
    /// sprite. Example: "hi/F003!" becomes "hi     !" with one entry at index 2. The replacement
    /// keeps the length the same, so indices in str and retstr stay aligned.
    /// </summary>
    public string FormatFaceString(string str)
    {
        FacePosList.Clear();
        str = NGUITools.StripSymbols(str);
        string retstr = str;
        int offset = 0;
        int FaceStrLength = m_iconWidth;
        
        while (offset <= retstr.Length)
        {
            // Searches str rather than retstr; the positions still match because each replacement
            // keeps the string length.
            int idx = str.IndexOf("/",offset);

            // The match needs all five characters to fit before the end of the string.
            if(idx>=0 && idx<=retstr.Length-FaceStrLength)
            {               
                string faceKey = retstr.Substring(idx, FaceStrLength);
                if (FindFaceKey(faceKey))
                {
                    retstr = retstr.Remove(idx, m_iconWidth);
                    retstr = retstr.Insert(idx, "     ");

					FacePosIndex t = new FacePosIndex(idx,FaceKeyDict[faceKey]);
					FacePosList.Add(t);
                    // Jumps past the matched code so its characters are not scanned again; an
                    // unmatched slash only advances by one.
                    offset = idx + m_iconWidth;  
                    continue;
                }               
            }
            ++offset;               
        }
        return retstr;
    }

    /// <summary>
    /// Returns the printed width of the stripped text before index as the x offset, with y and z
    /// left at zero.
    /// </summary>
    public Vector3 GetWordPosByIndex(string msg,int index,UIFont font)
    {
        msg = NGUITools.StripSymbols(msg);
        string temp = msg.Substring(0, index);
        Vector2 v = font.MakePrintedSize(temp, 0, true);
        Vector3 pos = new Vector3(0,0,0);
        pos.x = v.x ;
        return pos;
    }

    


    public void SetFaceIcon(string imgName,Vector3 pos,Transform mFather,GameObject faceImg)
    {        
        // The parent is set before localPosition, so pos is measured in the parent's space.
        faceImg.transform.parent = mFather;
        faceImg.GetComponent<UISprite>().spriteName = imgName;

        Vector3 scale = faceImg.transform.localScale;
        scale.Set(1.5f, 1.5f, 1);
        faceImg.transform.localScale = scale;

        faceImg.transform.localPosition = pos;
    }

	//前置字符 代表系统
	public string FormatChannelText(int channel,string data) {

        // The text-table id is 6 plus the channel, so channel 0 reads entry 6 and channel 3 reads
        // entry 9.
        string result = ExlDataMgr.GetText(6 + channel);
		result += data;

		return result;
	}

	/// <summary>
	/// Wraps data in [rrggbb]...[-] NGUI colour tags. Callers pass channel + 1 as color, and an
	/// index outside the array returns data untagged.
	/// </summary>
	public string SetChannelColor(string data,int color) {
		if(color >= 0 && color < _commonColorString.Length) {
			string result = string.Format("[{0}]",_commonColorString[color]);
			result += data;
			result += "[-]";
			return result;				
		}
		return data;
	}

	public string SetNameColor(string data,int color) {
		if(color >= 0 && color < NameColorString.Length) {
			string result = string.Format("[{0}]",NameColorString[color]);
			result += data;
			result += "[-]";
			return result;				
		}
		return data;
	}

	public string SetChatInfoColor(string data,int color) {
		if(color >= 0 && color < InfoColorString.Length) {
			string result = string.Format("[{0}]",InfoColorString[color]);
			result += data;
			result += "[-]";
			return result;				
		}
		return data;
	}


	/// <summary>
	/// Wraps the stripped message at the given width and splits it on newlines. For each line but
	/// the last, it checks whether a face code was cut at the line end. Example: "ab/F0" followed
	/// by "07ok" becomes "ab/F007" and "  ok". The code is moved whole onto the current line, and
	/// the next line gets leading spaces so later characters keep their positions.
	/// </summary>
	public string[] MakeChatMsgToLines(string str,float width,UIFont font) {
		str = NGUITools.StripSymbols(str);
		string[] arrLines = font.GetPrintText(str,width,true,true).Split(new char[]{'\n'});

		for(int i = 0,iLength = arrLines.Length;i < iLength - 1;++i) {
			//后面是 /f111   最后一位代表/
			int offset = arrLines[i].LastIndexOf('/');
			if(offset == -1) {
				continue;
			}		
			//剩余长度
			int subLineRemainLength = arrLines[i].Length - offset;
			//后面是 /f111   最后一位代表/
			if(subLineRemainLength < m_iconWidth) {
                //判断是否是小于5
				//缺失的小于下一行的字符个数
				if(arrLines[i+1].Length < m_iconWidth - subLineRemainLength) {
					if(i+1 == iLength) {
						break;
					}	
				}
				else {
					// Joins the tail of this line with just enough characters from the next line
					// to make five, then checks the result against the face table.
					string chat = arrLines[i].Substring(offset,subLineRemainLength) + arrLines[i+1].Substring(0,m_iconWidth - subLineRemainLength);
					//  /f11

                    if (FindFaceKey(chat))
                    {
						//去除之前的字符
						arrLines[i] = arrLines[i].Remove(offset,subLineRemainLength);
						arrLines[i] = arrLines[i].Insert(offset,chat);
						arrLines[i+1] = arrLines[i+1].Remove(0,m_iconWidth - subLineRemainLength);
                        //去掉字符宽度
						string retChat = string.Empty;
						for(int j = 0; j < m_iconWidth - subLineRemainLength; ++j) {
							retChat += " ";
						}

						arrLines[i+1] = arrLines[i+1].Insert(0,retChat);
					}
				}
			}		
		}
		return arrLines;
	}



    /// <summary>
    /// Assigns codes in atlas order: sprite i gets /F plus i zero-padded to three digits, so index
    /// 7 gives /F007 and 42 gives /F042. Codes stay five characters long only up to index 999.
    /// </summary>
    public void InitFaceKeyDictList(UIAtlas faceAtlas)
    {
        ClearFaceKeyList();
        int nSize = faceAtlas.spriteList.Count;
        List<UIAtlas.Sprite> lists = faceAtlas.spriteList;
        for (int i = 0; i < nSize; ++i )
        {
            string num = i.ToString();
            if(i<10)
            {
                num = "00" + i.ToString();
            }else if(i>=10 && i<100 )
            {
                num = "0" + i.ToString();
            }
            mKeyList.Add("/F" + num);
            FaceKeyAppend("/F" + num, lists[i].name);
        }
        
    }


	
}


/// <summary>
/// The start character of a replaced face code in the formatted text, and the sprite to draw there.
/// </summary>
public struct FacePosIndex 
{
    public int index;
    public string spriteName;

    public FacePosIndex(int id,string k)
    {
        index = id;
        spriteName = k;
    }
}
