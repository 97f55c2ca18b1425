/*
 * Shows one server entry in a list: the name, the description, the role count in brackets, a
 * status text, and the hot and recommended badges.
 */
using UnityEngine;

public class NewsItemUI_bw : MonoBehaviour
{
    public UILabel _ServerName; //服务器名称
    public UILabel _RoleNum;    //角色数
    public UILabel _Describe;   //服务器描述
    public UILabel _ServerState;    //服务器状态
    public UISprite _Hot; //是否是热点服务器
    public UISprite _Recommond;   //是否是推荐服务器

    /// <summary>
    /// Clears the status and hides both badges, because `InitData_bw` only ever turns badges on.
    /// </summary>
    void Awake()
    {
        //状态显示为空
        _ServerState.text = string.Empty;

        _Hot.gameObject.SetActive(false);
        _Recommond.gameObject.SetActive(false);
    }

    /// <summary>
    /// 为UI的 显示 赋值
    /// </summary>
    /// <param name="name"></param>
    /// <param name="roleNum"></param>
    /// <param name="desc"></param>
    /// <param name="state"></param>
    /// <param name="recommond"></param>
    public void InitData_bw(string name ,int roleNum,string desc , int state , int recommond)
    {
        _ServerName.text = name;
        _Describe.text = desc;

        // A positive count is shown in brackets, so 5 becomes "(5)". Zero or a negative count
        // leaves the label empty.
        if (roleNum > 0)
        {
            _RoleNum.text = "(" + roleNum.ToString() + ")";
        }
        else
        {
            _RoleNum.text = string.Empty;
        }
      

        // States 0 to 2 each pick a localized status text. Any other state shows the hot badge and
        // leaves the status text unchanged.
        if (state == 0)//服务器火爆
        {
            _ServerState.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9433);
        }
        else if (state == 1)//服务器维护中
        {
            _ServerState.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9434);
        }
        else if (state == 2)//服务器爆满
        {
            _ServerState.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9435);
        }
        else
        {
            _Hot.gameObject.SetActive(true);
        }

        if (recommond > 0)//服务器推荐
        {
            _Recommond.gameObject.SetActive(true);
        }


    }
}
