using socket_struct;
using UnityEngine;

public class ServerItemUI_bw : MonoBehaviour
{
	public UILabel _ServerName;				// 区服名称
	public UISprite _NewServer;			// 新服标识
	public int QufuId;
    void Awake()
    {
        // The name is cleared and the new-server badge hidden until Init_bw fills them.
        _ServerName.text = string.Empty;		//初始化 将  名称 与新服标识隐藏
		_NewServer.gameObject.SetActive(false);
    }
    public void Init_bw(string name,int isNew)			// 区服sever初始化
    {
		_ServerName.text = name;						// 设置区服名称
			// Init_bw only ever shows the badge. Skip_bw can also hide it.
			if(	isNew>0)
			{
				_NewServer.gameObject.SetActive(true);		//是这个区服为新开区服 需要显示
			}
    }
	  public void Skip_bw(int isNew)
    {
        if(	isNew>0)
			{
				_NewServer.gameObject.SetActive(true);		//是这个区服为新开区服 需要显示
			}
		else 
		{
			_NewServer.gameObject.SetActive(false);		//是这个区服非新开区服 需要隐藏
		}
    }
}
