/*
 * Connects the beginner-guide manager's events to the click overlay and the NPC dialog, and ticks
 * Game.GuideMgr and Game.PVAIRevengeMgr every frame while active. It also starts hall actions by
 * switching on a hidden trigger object, sending it a message and switching it off again. The three
 * button managers are read from a child CityHallMgr_bw in OnEnable, and again on demand when one
 * is missing. Handlers are added in Awake and removed in OnDestroy, so both lists have to stay in
 * step.
 */
using UnityEngine;

public class GuideGlobalMgr_bw : MonoBehaviour
{
	public GuideNpcDialog_bw _GuideNpcDialog;

	public GuideClick_bw _GuideBtnClick;

	public GameObject _DiscussCenter;

	public MainCrossBtnMgr_bw _HorizontalCrossBtn;

	public MainCrossBtnMgr_bw _VerticalCrossBtn;

	public SimpleBtnMgr_bw _HorizontalSimpleBtn;

	public GameObject _GHDiscuss;

	public GameObject _GHOut;

	public GameObject _Battle;

	public NPCDialogMgr_bw _NPCDialog;

	private void OpenBottomVertical(string strBtn)
	{
		// Looks the managers up lazily when they were not available at OnEnable. If they are still
		// missing, the call does nothing.
		if (this._VerticalCrossBtn == null)
		{
			this.TryGetGameHallMgr_bw();
		}
		if (this._VerticalCrossBtn != null)
		{
			this._VerticalCrossBtn.OnGuideOpen(strBtn);
		}
	}

	public void OpenDiscussCenter(int npcId)
	{
		if (this._DiscussCenter == null)
		{
			return;
		}
		// When the discuss centre is already showing, the NPC dialog opens directly. Otherwise
		// _GHDiscuss is switched on so it can receive the message below.
		if (this._DiscussCenter.active)
		{
			this._NPCDialog.OnShowDialog_bw(npcId);
		}
		else
		{
			this._GHDiscuss.active = true;
		}
		// SendMessage without options logs an error if no receiver exists. _GHDiscuss is switched
		// off afterwards in either case.
		this._GHDiscuss.SendMessage("OnClickWithData", npcId);
		this._GHDiscuss.active = false;
	}

	private void OpenTopRightHorizontal(string strBtn)
	{
		if (this._HorizontalSimpleBtn == null)
		{
			this.TryGetGameHallMgr_bw();
		}
		if (this._HorizontalSimpleBtn != null)
		{
			this._HorizontalSimpleBtn.OnGuideOpen(strBtn);
		}
	}

	private void OpenBottomHorizontal(string strBtn)
	{
		if (this._HorizontalCrossBtn == null)
		{
			this.TryGetGameHallMgr_bw();
		}
		if (this._HorizontalCrossBtn != null)
		{
			this._HorizontalCrossBtn.OnGuideOpen(strBtn);
		}
	}

	private void TryGetGameHallMgr_bw()
	{
		CityHallMgr_bw componentInChildren = base.gameObject.GetComponentInChildren<CityHallMgr_bw>();
		if (componentInChildren != null)
		{
			this._HorizontalCrossBtn = componentInChildren._BottomH;
			this._VerticalCrossBtn = componentInChildren._BottomV;
			this._HorizontalSimpleBtn = componentInChildren._RightTopH;
		}
	}

	public void EnterBattle_bw(int sceneId)
	{
		if (this._GHOut == null)
		{
			return;
		}
		// Records the scene and guide type before the click, so whatever the click starts can read
		// them.
		Game.BattleSysMgr.GuideCopy = sceneId;
		Game.BattleSysMgr.GuideType = CopyGuideType.Mission;
		this._GHOut.active = true;
		// Switches on, sends the click, then switches off again, so the hidden exit trigger only
		// acts for this one call.
		this._GHOut.SendMessage("OnClick");
		this._GHOut.active = false;
	}

	private void OnDestroy()
	{
		// Each removal has to match a handler added in Awake, because delegates are compared by
		// target and method.
		Game.GuideMgr.ShowBeginnerGuideTex -= new BeginnerGuideMgr.OnShowBeginnerGuideTex(this._GuideBtnClick.Open_bw);
		Game.GuideMgr.ShowBeginnerGuidePVPTex -= new BeginnerGuideMgr.OnShowBeginnerGuidePVPTex(this._GuideBtnClick.OpenPVPMainUI_bw);
		Game.GuideMgr.BeginnerGuideStepOver -= new BeginnerGuideMgr.OnBeginnerGuideStepOver(this._GuideBtnClick.OnGuideSectionOver_bw);
		Game.GuideMgr.ShowBeginnerGuideDialog -= new BeginnerGuideMgr.OnShowBeginnerGuideDialog(this._GuideNpcDialog.OnShow_bw);
		Game.GuideMgr.ShowBeginnerGuideDialog -= new BeginnerGuideMgr.OnShowBeginnerGuideDialog(this._GuideBtnClick.Open_bw);
	}

	private void Update()
	{
		// Ticks both managers only while this component is enabled.
		Game.GuideMgr.Update();
		Game.PVAIRevengeMgr.Update();
	}

	private void OnEnable()
	{
		CityHallMgr_bw componentInChildren = base.gameObject.GetComponentInChildren<CityHallMgr_bw>();
		if (componentInChildren != null)
		{
			this._HorizontalCrossBtn = componentInChildren._BottomH;
			this._VerticalCrossBtn = componentInChildren._BottomV;
			this._HorizontalSimpleBtn = componentInChildren._RightTopH;
		}
	}

	private void Start()
	{
		// Runs after Awake has subscribed the handlers, so setting up the opened buttons can
		// already use them.
		Game.GuideMgr.InitOpenedButton();
	}

	private void Awake()
	{
		if (this._GuideBtnClick != null)
		{
			Game.GuideMgr.ShowBeginnerGuideTex += new BeginnerGuideMgr.OnShowBeginnerGuideTex(this._GuideBtnClick.Open_bw);
			Game.GuideMgr.ShowBeginnerGuidePVPTex += new BeginnerGuideMgr.OnShowBeginnerGuidePVPTex(this._GuideBtnClick.OpenPVPMainUI_bw);
			Game.GuideMgr.BeginnerGuideStepOver += new BeginnerGuideMgr.OnBeginnerGuideStepOver(this._GuideBtnClick.OnGuideSectionOver_bw);
		}
		if (this._GuideNpcDialog != null)
		{
			Game.GuideMgr.ShowBeginnerGuideDialog += new BeginnerGuideMgr.OnShowBeginnerGuideDialog(this._GuideNpcDialog.OnShow_bw);
			// Dialog events also reach the click overlay's Open_bw, so the overlay opens for the
			// step's window name as well.
			Game.GuideMgr.ShowBeginnerGuideDialog += new BeginnerGuideMgr.OnShowBeginnerGuideDialog(this._GuideBtnClick.Open_bw);
		}
	}
}
