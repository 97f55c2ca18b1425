/*
 * Drives one panel of the login and server-select flow. It links to a return panel, a next panel
 * and an extend panel. Leaving a panel starts a position-tween exit and then either shows the
 * target at once or plays the _Stage color tween, whose callback hides this panel and shows the
 * target. Update plays the entry animation once after _WaitTime and runs a five-second connection
 * timeout armed by OnClickEnter_bw. The role-list event, subscribed while enabled, cancels that
 * timeout, chooses the next panel by whether any role exists, and advances. Several transitions
 * also refresh every server item under "SelectServerlist".
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;
public class PanelController_bw : MonoBehaviour
{
	public PanelController_bw _ExtendPanel;
	public PanelController_bw _ReturnPanel;
	public PanelController_bw _NextPanel;
	/// <summary>
	/// Keeps the configured _NextPanel while it is temporarily replaced by _ExtendPanel, so it can
	/// be restored later.
	/// </summary>
	private PanelController_bw _OrginPanel;
	/// <summary>
	/// Decides whether the end of an exit tween hides this panel (true) or forces it visible
	/// (false).
	/// </summary>
	public bool _OutSceneClear = true;
	public float _WaitTime;
	public UITweenPosition _UITweenPosition;
	public GameObject[] _NextGObjNoVisList;
	public GameObject[] _VisibleList;
	public UITweenColor _Stage;
	public UITweenColor[] _TweenColor;
	public EEnterScene _EnterScene;
	private float _BeginTime;
	private bool _Begined;
	private bool _TryConnectServer;
	/// <summary>
	/// Counts down the seconds left in the current connection attempt; it is reset to 5 when a new
	/// attempt starts.
	/// </summary>
	private float _MaxTryTime = 5f;
	public bool Visible
	{
		get
		{
			return base.gameObject.active;
		}
		// Any assignment, even one to the current value, re-arms the entry delay. Update then
		// replays the entry animation once _WaitTime has passed again.
		set
		{
			this._BeginTime = 0f;
			this._Begined = false;
			base.gameObject.SetActiveRecursively(value);
			if (this._UITweenPosition != null)
			{
				// The position tween object is hidden so the entry animation starts from a hidden
				// state.
				this._UITweenPosition.Visible = false;
				this._UITweenPosition.gameObject.SetActive(false);
			}
			this.VisibleList(value);
		}
	}
	public void OnClickReturnTweenColor_bw()
	{
		// Sends a logout before leaving. OnClickReturnTweenColorNoLogOut_bw does the same steps
		// without it.
		GameSendMsg.TransmitLogout_bw();
		this.OutSceneRight_bw();
		if (this._Stage != null)
		{
			// With a stage tween, the return panel appears only from the tween callback. Without
			// one, it is shown immediately.
			this._Stage.StartPaintColor_bw(new UITweenColor.CallBack(this.OnClickReturnEndHandler_bw));
		}
		else if (this._ReturnPanel)
		{
			this._ReturnPanel.Visible = true;
		}
	}
	public void OnClickReturnTweenColorNoLogOut_bw()
	{
		this.OutSceneRight_bw();
		if (this._Stage != null)
		{
			this._Stage.StartPaintColor_bw(new UITweenColor.CallBack(this.OnClickReturnEndHandler_bw));
		}
		else if (this._ReturnPanel)
		{
			this._ReturnPanel.Visible = true;
		}
	}
	private void OnClickReturnEndHandler_bw(int count)
	{
		this.Visible = false;
		// The target panel is shown only when the tween callback reports a count of 1. This panel
		// is hidden regardless.
		if (count == 1 && this._ReturnPanel)
		{
			this._ReturnPanel.Visible = true;
		}
		// GameObject.Find only finds active objects, so this refresh is skipped while the server
		// list is hidden. Each item is passed its own QufuId through Skip_bw.
		GameObject gameObject = GameObject.Find("SelectServerlist");
		if (gameObject != null)
		{
			SelectServerUI_bw component = gameObject.GetComponent<SelectServerUI_bw>();
			for (int i = 0; i < component._SeList.Length; i++)
			{
				int qufuId = component._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				component._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(qufuId);
			}
		}
	}
	/// <summary>
	/// Advances without a color tween, so the next panel is shown in the same call as the exit
	/// starts.
	/// </summary>
	public void OnClickNext_bw()
	{
		this.OutSceneLeft_bw();
		if (this._NextPanel)
		{
			this._NextPanel.Visible = true;
		}
		GameObject gameObject = GameObject.Find("SelectServerlist");
		if (gameObject != null)
		{
			SelectServerUI_bw component = gameObject.GetComponent<SelectServerUI_bw>();
			for (int i = 0; i < component._SeList.Length; i++)
			{
				int qufuId = component._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				component._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(qufuId);
			}
		}
	}
	public void OnClickNextTweenColor_bw()
	{
		this.OutSceneLeft_bw();
		if (this._Stage != null)
		{
			this._Stage.StartPaintColor_bw(new UITweenColor.CallBack(this.OnClickNextEndHandler_bw));
		}
		else if (this._NextPanel)
		{
			this._NextPanel.Visible = true;
		}
		GameObject gameObject = GameObject.Find("SelectServerlist");
		if (gameObject != null)
		{
			SelectServerUI_bw component = gameObject.GetComponent<SelectServerUI_bw>();
			for (int i = 0; i < component._SeList.Length; i++)
			{
				int qufuId = component._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				component._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(qufuId);
			}
		}
	}
	private void OnClickNextEndHandler_bw(int count)
	{
		this.Visible = false;
		if (count == 1 && this._NextPanel)
		{
			this._NextPanel.Visible = true;
		}
		GameObject gameObject = GameObject.Find("SelectServerlist");
		if (gameObject != null)
		{
			SelectServerUI_bw component = gameObject.GetComponent<SelectServerUI_bw>();
			for (int i = 0; i < component._SeList.Length; i++)
			{
				int qufuId = component._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				component._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(qufuId);
			}
		}
	}
	/// <summary>
	/// Deactivates this panel's follow-up objects, then replaces the whole scene with "LoginUI".
	/// </summary>
	public void OnClickBeginGame_bw()
	{
		this.OutScene_bw();
		Application.LoadLevel("LoginUI");
	}
	public void OnClickLand_bw()
	{
		GameSendMsg.TransmitAuth_bw();
	}
	public void VisibleList(bool visible)
	{
		if (this._VisibleList != null)
		{
			GameObject[] visibleList = this._VisibleList;
			for (int i = 0; i < visibleList.Length; i++)
			{
				GameObject gameObject = visibleList[i];
				if (gameObject != null)
				{
					if (gameObject.active != visible)
					{
						gameObject.SetActiveRecursively(visible);
					}
				}
			}
		}
	}
	/// <summary>
	/// Runs as the position tween's exit callback. OutSceneLeft_bw and OutSceneRight_bw assign it
	/// just before starting their exit.
	/// </summary>
	public void OutSceneHandler()
	{
		if (this._OutSceneClear)
		{
			this.Visible = false;
		}
		else if (!this.Visible)
		{
			this.Visible = true;
		}
		GameObject gameObject = GameObject.Find("SelectServerlist");
		if (gameObject != null)
		{
			SelectServerUI_bw component = gameObject.GetComponent<SelectServerUI_bw>();
			for (int i = 0; i < component._SeList.Length; i++)
			{
				int qufuId = component._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				component._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(qufuId);
			}
		}
	}
	public void OutSceneLeft_bw()
	{
		if (this._UITweenPosition != null)
		{
			this._UITweenPosition._OutSceneHandler = new UITweenPosition.DHandler_bw(this.OutSceneHandler);
			this._UITweenPosition.OutSceneLeft();
		}
		// Leaving to the left drops the role-list subscription, so a late role-list update cannot
		// trigger a second advance from this panel.
		Singleton<Game>.Instance.UpdateRoleListEvt -= new Game.UpdateRoleListDelegate(this.ConnectServerHandler_bw);
		this.OutScene_bw();
	}
	public void OutSceneRight_bw()
	{
		if (this._UITweenPosition != null)
		{
			this._UITweenPosition._OutSceneHandler = new UITweenPosition.DHandler_bw(this.OutSceneHandler);
			this._UITweenPosition.OutSceneRight();
		}
		this.OutScene_bw();
	}
	/// <summary>
	/// Every entry in _NextGObjNoVisList is deactivated, and entries are not null-checked.
	/// </summary>
	public void OutScene_bw()
	{
		if (this._NextGObjNoVisList != null)
		{
			GameObject[] nextGObjNoVisList = this._NextGObjNoVisList;
			for (int i = 0; i < nextGObjNoVisList.Length; i++)
			{
				GameObject gameObject = nextGObjNoVisList[i];
				gameObject.SetActiveRecursively(false);
			}
		}
	}
	public void EnterTweenColor_bw()
	{
		if (this._TweenColor != null)
		{
			UITweenColor[] tweenColor = this._TweenColor;
			for (int i = 0; i < tweenColor.Length; i++)
			{
				UITweenColor uITweenColor = tweenColor[i];
				if (uITweenColor != null)
				{
					uITweenColor.StartPaintColor_bw(null);
				}
			}
		}
	}
	/// <summary>
	/// Reopens the logic-server socket behind a 10-second loading overlay. The timeout is only
	/// armed when not already running, so repeated clicks do not restart the 5-second countdown.
	/// </summary>
	private void OnClickEnter_bw()
	{
		LittleLoading.Open(10f);
		Game.ClientNetWork.SocketClose();
		Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LogicServerIP, GameIpConfig_bw.LogicServerPort, null);
		if (!this._TryConnectServer)
		{
			this._TryConnectServer = true;
			this._MaxTryTime = 5f;
		}
	}
	private void Update()
	{
		if (!this._Begined)
		{
			this._BeginTime += Time.deltaTime;
			// For example, with _WaitTime 0.5 the entry runs on the first frame after more than
			// 0.5 s have accumulated. It then does not run again until Visible is set.
			if (this._BeginTime > this._WaitTime)
			{
				if (this._EnterScene == EEnterScene.EMove)
				{
					if (this._UITweenPosition != null)
					{
						this._UITweenPosition.EnterScene();
					}
				}
				else if (this._EnterScene == EEnterScene.EColor)
				{
					this.EnterTweenColor_bw();
				}
				this._Begined = true;
			}
		}
		if (this._TryConnectServer)
		{
			this._MaxTryTime -= Time.deltaTime;
			// After 5 s without a role-list update, a single-button message is shown on "Main". If
			// "Main" is not found, the timeout ends without any message.
			if (this._MaxTryTime <= 0f)
			{
				this._TryConnectServer = false;
				MessageBox messageBox = new MessageBox();
				GameObject box = null;
				if (GameObject.Find("Main") != null)
				{
					box = GameObject.Find("Main");
					messageBox.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_36), box);
				}
			}
		}
	}
	private void ConnectServerHandler_bw(bool init)
	{
		if (this._TryConnectServer)
		{
			this._TryConnectServer = false;
		}
		// The login status is set to 3 whenever a role list arrives, whichever panel handles the
		// event.
		Game.LoginGameStatus = 3;
		if (base.gameObject.name == "SelectServer")
		{
			// The flag stays true when the list is empty or every entry is null, meaning no role
			// exists.
			bool flag = true;
			List<StructRoleSchema> roleDataList = Game.RoleDataList;
			for (int i = 0; i < roleDataList.Count; i++)
			{
				StructRoleSchema structRoleSchema = roleDataList[i];
				if (structRoleSchema != null)
				{
					flag = false;
				}
			}
			if (flag)
			{
				// The original next panel is saved only once, so repeated empty lists do not
				// overwrite it with _ExtendPanel.
				if (this._OrginPanel == null)
				{
					this._OrginPanel = this._NextPanel;
				}
				this._NextPanel = this._ExtendPanel;
			}
			else if (this._OrginPanel != null)
			{
				this._NextPanel = this._OrginPanel;
			}
		}
		// The panel named "SelectRole" updates its routing but never auto-advances on a role-list
		// update.
		if (base.gameObject.name != "SelectRole")
		{
			this.OnClickNextTweenColor_bw();
		}
	}
	private void OnEnable()
	{
		Singleton<Game>.Instance.UpdateRoleListEvt += new Game.UpdateRoleListDelegate(this.ConnectServerHandler_bw);
	}
	private void OnDisable()
	{
		// Disabling the panel cancels any running connection timeout, so no message appears for a
		// panel that is gone.
		this._TryConnectServer = false;
		Singleton<Game>.Instance.UpdateRoleListEvt -= new Game.UpdateRoleListDelegate(this.ConnectServerHandler_bw);
	}
	public void OnClickExit_bw()
	{
		Application.Quit();
	}
	/// <summary>
	/// Clears the role list, the local data and the guide data before reconnecting, so the next
	/// role-list update starts from empty state.
	/// </summary>
	private void DoAutoConnect_bw()
	{
		if (Game.RoleDataList != null)
		{
			Game.RoleDataList.Clear();
		}
		Game.RoleDataList = null;
		Game.ClientNetWork.SocketClose();
		Singleton<Game>.Instance.ClearLocalData_bw();
		Game.GuideMgr.InitData_bw();
		Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LogicServerIP, GameIpConfig_bw.LogicServerPort, null);
	}
	/// <summary>
	/// Returns without a color tween, showing the return panel immediately and without any logout
	/// message.
	/// </summary>
	public void OnClickReturn_bw()
	{
		this.OutSceneRight_bw();
		if (this._ReturnPanel)
		{
			this._ReturnPanel.Visible = true;
		}
		GameObject gameObject = GameObject.Find("SelectServerlist");
		if (gameObject != null)
		{
			SelectServerUI_bw component = gameObject.GetComponent<SelectServerUI_bw>();
			for (int i = 0; i < component._SeList.Length; i++)
			{
				int qufuId = component._SeList[i].GetComponent<ServerItemUI_bw>().QufuId;
				component._SeList[i].GetComponent<ServerItemUI_bw>().Skip_bw(qufuId);
			}
		}
	}
}
