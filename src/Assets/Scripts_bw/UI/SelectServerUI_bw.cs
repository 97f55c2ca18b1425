/*
 * Builds a two-level server picker: one radio item per gate in Game._GateInfoList under
 * _Serverlist, and one item per server of the chosen gate under _GateInfoList. Choosing a server
 * splits its "ip:port" text into GameIpConfig_bw.LogicServerIP and LogicServerPort and sets
 * Game._ServerID. The choices are stored in PlayerPrefs under "CurrServerId" (gate) and
 * "ChildServerId" (server), and SelectGate_bw uses them to preselect. Rebuilds run at Start and on
 * Game's GetGateListEvt while enabled. The radio items call back through user_data_send_name with
 * their user_data.
 */
using socket_struct;
using UnityEngine;

public class SelectServerUI_bw : UITweenPosition
{
    public GameObject[] _SeList;
	public Transform _Serverlist;
	public GameObject _ServerListPrefeb;				// 区服列表项预制体
	public Transform _GateInfoList;						// 获取区服信息GridID
	public GameObject _ServerInfoPrefab;				// 服务器信息项预制体
	public UIImageButton _DelRole;                      // 删除角色
	
	public TipsMgr_bw _TipsCentre;
	
	
	
	private UIGrid _UiGrid;
	private UIGrid _InfoGrid;
    private GameObject[] _ServerInfoList;
	/// <summary>
	/// Indexed like Game._GateInfoList; SelectGate_bw looks up gate items by that shared index.
	/// </summary>
	private GameObject[] _ServerGateList;

    public PanelController_bw _ParentPanel;
    // 初始化
	void Start ()
	{
		if(_Serverlist!=null)
		{
			_UiGrid=_Serverlist.gameObject.GetComponent<UIGrid>();
		}

		if(_GateInfoList!=null)
		{
			_InfoGrid=_GateInfoList.gameObject.GetComponent<UIGrid>();
		}

        if (_DelRole != null)
		{
		    // The delete-role button starts disabled on this screen.
		    _DelRole.enable=false;		// 禁用按钮
		}

        OnGetServerList_bw();
 	}

	// 激活
	void OnEnable()
	{
        Singleton<Game>.Instance.GetGateListEvt += OnGetServerList_bw;
	}
	// 禁用
	void OnDisable()
	{
        Singleton<Game>.Instance.GetGateListEvt -= OnGetServerList_bw;
	}
    void EnterSceneHandler()
    {
        SelectGate_bw();
    }

	// 显示区服信息
	void OnGetServerList_bw()
	{
		// Old gate items are removed first. An empty gate list rebuilds nothing and skips
		// SelectGate_bw.
		NGUITools.RemoveChildImmediate(_UiGrid.transform);		// 清除当前的所有子对象
        if (Singleton<Game>.Instance._GateInfoList.Count>0)
        {
            _ServerGateList = new GameObject[Singleton<Game>.Instance._GateInfoList.Count];
            _SeList = new GameObject[Singleton<Game>.Instance._GateInfoList.Count];
			for(int gateCount=0; gateCount < Singleton<Game>.Instance._GateInfoList.Count; gateCount++)
			{
							StructGateInfo gateInfo = Singleton<Game>.Instance._GateInfoList[gateCount];		// 区服信息
							_ServerGateList[gateCount]= AddServerInfo_bw(gateInfo, gateCount);									// 添加新的区服信息
			}
                SelectGate_bw();
		}
	}
	
	/// <summary>
	/// Returns null, leaving that array entry null, when the list root, the prefab or the gate is
	/// missing.
	/// </summary>
	private GameObject AddServerInfo_bw(StructGateInfo gate, int i)
	{
		if (_Serverlist != null && _ServerListPrefeb != null && gate != null)
		{

            #region ToSort
            UnityEngine.Transform objTransform = _ServerListPrefeb.transform;
            // The clone takes the prefab's position and this object's rotation, then gets
            // reparented and rescaled to the prefab's local scale.
            GameObject obj = (GameObject)Object.Instantiate(_ServerListPrefeb
			                                                , objTransform.position
			                                                , base.transform.rotation);
			
            _SeList[i] = obj;

			UIDragObject objDrag = obj.GetComponent<UIDragObject>();
			objDrag.target = _Serverlist;
			obj.transform.parent=_Serverlist;
			obj.transform.localScale = objTransform.localScale;
			if (_UiGrid != null)
			{
				// Asks the grid to lay its children out again.
				_UiGrid.repositionNow = true;
			}
			UIRadioButton btn = obj.GetComponent<UIRadioButton>();
			obj.GetComponentInChildren<ServerItemUI_bw>().Init_bw(gate.gate_name, gate.newServer);
            obj.GetComponentInChildren<ServerItemUI_bw>().QufuId = gate.newServer;
			// This key is overwritten for every gate, so after the loop it holds the last gate's
			// value.
			PlayerPrefs.SetInt("AddnewServer",gate.newServer);
			// The radio button delivers this gate to OnChooseGate_bw on this object.
			btn.user_data = gate;
			btn.user_data_recvs = new GameObject[1] { this.gameObject };
            btn.user_data_send_name = "OnChooseGate_bw";
            #endregion

            return obj;

		}
        return null;
	}
	
	/// <summary>
	/// Looks up the stored ChildServerId inside this gate and rebuilds the server list. It marks
	/// the matching server, or the first server when none matches, as preselected, then applies
	/// that server's address. For example, a stored id 7 not in this gate leaves the ip empty. The
	/// first server is then taken, and its "host:8000" splits into IP "host" and port 8000.
	/// </summary>
	private void OnChooseGate_bw(StructGateInfo data)
	{	
		string diqufinalIp=string.Empty;
		int diqudFinalID=PlayerPrefs.GetInt("ChildServerId",0);
		for(int i=0;i<data.servers.Count;i++)
		{
			if(data.servers[i].server_id==diqudFinalID)
			{
				diqufinalIp=data.servers[i].server_ip;
				break;
			}	 
		}
		NGUITools.RemoveChildImmediate(_GateInfoList);
		for (int i = 0; i < data.servers.Count; i++)
		{
			StructServerInfo server = data.servers[i];
			GameObject info = NGUITools.AddChild(_InfoGrid.gameObject, _ServerInfoPrefab);
			UIDragObject objDrag = info.GetComponent<UIDragObject>();
			objDrag.target = _GateInfoList;
			info.GetComponent<NewsItemUI_bw>().InitData_bw(server.server_name, server.roles, server.desc, server.state, server.recommend);
			if (_InfoGrid != null)
			{
				_InfoGrid.repositionNow = true;
			}
			UIRadioButton btn = info.GetComponent<UIRadioButton>();
			btn.user_data = server;
			btn.user_data_recvs = new GameObject[1] { this.gameObject };
			btn.user_data_send_name = "OnChooseServer_bw";
			if (diqufinalIp == server.server_ip )
			{
				btn = info.GetComponent<UIRadioButton>();
				btn.Startstate= true;
			}	
			else  if (diqufinalIp==string.Empty)
			{
				btn = info.GetComponent<UIRadioButton>();
				btn.Startstate= true;
				diqufinalIp=server.server_ip;
                diqudFinalID = server.server_id;
			}
		}
		char[] delimiter1 = new char[] { ':'};
		string[] aryIpPort;
		aryIpPort = diqufinalIp.Split(delimiter1, System.StringSplitOptions.RemoveEmptyEntries);	// 截断IP 
		// Applied only when the text splits into exactly two parts; otherwise the previous IP,
		// port and server id stay. ushort.Parse throws on a port that isn't a number from 0 to
		// 65535.
		if (aryIpPort != null && aryIpPort.Length == 2)
		{
			GameIpConfig_bw.LogicServerIP = aryIpPort[0];
			GameIpConfig_bw.LogicServerPort = ushort.Parse(aryIpPort[1]);	// 解析端口
            Singleton<Game>.Instance._ServerID = diqudFinalID;
		}
		// The gate id and server id are stored even when no address was applied.
		PlayerPrefs.SetInt("CurrServerId",data.gate_id);
		PlayerPrefs.SetInt("ChildServerId",diqudFinalID);	
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Finds the gate item whose id matches the stored CurrServerId (0 if unset) and sends it
	/// OnChooseButton, then returns. If none matches, it sends OnChooseButton to the first item and
	/// also builds the first gate's server list here, preselecting its first server.
	/// </summary>
	public void SelectGate_bw()
    {
        string useServer = string.Empty;
		int ss = 0;
		int currId= PlayerPrefs.GetInt("CurrServerId");			// 获取 服务器ID
        for (int child = 0; child < Singleton<Game>.Instance._GateInfoList.Count; child++)				//玩家主服务器数统
		{
		    if (Singleton<Game>.Instance._GateInfoList[child].gate_id == currId)					// 玩家主服务器列表ID 当前ID相同
			{
			    UIRadioButton childBtn = _ServerGateList[child].GetComponent<UIRadioButton>();
                // Refreshes the button's payload with the current gate data before triggering it.
                childBtn.user_data = Singleton<Game>.Instance._GateInfoList[child];
				_ServerGateList[child].SendMessage("OnChooseButton",SendMessageOptions.DontRequireReceiver);
                return;
			}	
		}
        _ServerGateList[0].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);		//引用顺序 得到 玩家的当前服务器IP

        /**************显示第一个区域的服务器**********/
		
		NGUITools.RemoveChildImmediate(_GateInfoList);
        for (int i = 0; i < Singleton<Game>.Instance._GateInfoList[0].servers.Count; i++)
		{
            StructServerInfo server = Singleton<Game>.Instance._GateInfoList[0].servers[i];
			GameObject info = NGUITools.AddChild(_InfoGrid.gameObject, _ServerInfoPrefab);
			UIDragObject objDrag = info.GetComponent<UIDragObject>();
			objDrag.target = _GateInfoList;
			info.GetComponent<NewsItemUI_bw>().InitData_bw(server.server_name, server.roles, server.desc, server.state, server.recommend);
			if (_InfoGrid != null)
			{
				_InfoGrid.repositionNow = true;
			}
			UIRadioButton btn = info.GetComponent<UIRadioButton>();
			btn.user_data = server;
			btn.user_data_recvs = new GameObject[1] { this.gameObject };
			btn.user_data_send_name = "OnChooseServer_bw";
			// Only the first server of the first gate gets the preselected start state.
			if (useServer == string.Empty)
			{
			    btn.Startstate = true;
                useServer = server.server_ip;
                ss = server.server_id;
			}
		}
	}
	
	
	
	private void OnChooseServer_bw(object data)
	{	
		// A null payload returns before anything changes.
		StructServerInfo server = (StructServerInfo)data;
		if (server == null)
		{
			return;
		}
		
		char[] delimiter1 = new char[] { ':'};
		string[] aryIpPort;
		aryIpPort = server.server_ip.Split(delimiter1, System.StringSplitOptions.RemoveEmptyEntries);	// 截取IP
		if (aryIpPort != null && aryIpPort.Length == 2)
		{
			GameIpConfig_bw.LogicServerIP = aryIpPort[0];
			GameIpConfig_bw.LogicServerPort = ushort.Parse(aryIpPort[1]);	// 解析端口
            Singleton<Game>.Instance._ServerID = server.server_id;
		}
		
		// Stored even if the address didn't split into host and port.
		PlayerPrefs.SetInt("ChildServerId",server.server_id);	
		PlayerPrefs.Save();
	}
	
	// 可见
	public bool Visible
	{
		get	{
			return gameObject.active;
		}
		set	{
			gameObject.SetActiveRecursively(value);
		}
	}
	
	
}
