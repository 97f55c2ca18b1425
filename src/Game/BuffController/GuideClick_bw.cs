/*
 * Runs an input overlay for beginner-guide steps, opened through the guide manager's events. Each
 * open method records the target object and step, sizes this object's BoxCollider, places the
 * overlay over the target and hands the step to the arrow icon. NGUI input messages reaching the
 * overlay are passed on to the target with SendMessage. A click sends a message chosen by the step
 * type, then asks Game.GuideMgr for the step's NextPopUp. Steps named "QuestGuideBtn" advance
 * instead when the battle map becomes active or when the city manager reports an NPC collision.
 * Awake must run before any open method, because those methods use the cached collider and
 * transform.
 */
using System;
using UnityEngine;

public class GuideClick_bw : MonoBehaviour
{
	public GameObject SkipBtn;

	public GameObject _BattleMap;

	public GuideIcon_bw _GuideIcon;

	public OnlyDestroyWhenTouchSelf_bw _ToolTips;

	public Camera _GameHallCamera;

	public Camera _NGUICamera;

	public GuidePopUp_bw _PopUp;

	/// <summary>
	/// Cached in Awake; every positioning step writes to this transform rather than looking it up
	/// again.
	/// </summary>
	private Transform _Trans;

	/// <summary>
	/// The object the current step points at. Each open method sets it, and all forwarded input
	/// goes to it.
	/// </summary>
	private GameObject _Target;

	private BoxCollider _Collider;

	private void OnDestroy()
	{
		if (this._BattleMap != null)
		{
			BattleUIMain_bw component = this._BattleMap.GetComponent<BattleUIMain_bw>();
		}
		// Removes the NPC-collision handler that Awake adds, so the city manager singleton stops
		// calling this component once it is destroyed.
		GameCityMgr_bw instance = GameCityMgr_bw.Instance;
		if (instance != null)
		{
			instance.CollisionNPC -= new GameCityMgr_bw.OnCollisionNPC(this.OnReachNPC_bw);
		}
	}

	private void OnPress(object obj)
	{
		if (this._Target != null)
		{
			// DontRequireReceiver means a target without an OnPress handler is skipped without an
			// error. The drag, drop, select and hover forwarders below work the same way.
			this._Target.SendMessage("OnPress", obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnSelect(object obj)
	{
		if (this._Target != null)
		{
			this._Target.SendMessage("OnSelect", obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnDrop(object obj)
	{
		if (this._Target != null)
		{
			this._Target.SendMessage("OnDrop", obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnDrag(object obj)
	{
		if (this._Target != null)
		{
			this._Target.SendMessage("OnDrag", obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnHover(object obj)
	{
		if (this._Target != null)
		{
			this._Target.SendMessage("OnHover", obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnClick()
	{
		// Texture steps pass the target itself as the message argument. NPC steps return right
		// away, which skips the tooltip and advance steps below.
		switch (this._PopUp.Type)
		{
		case Enum_GuidePopUp_Type.PopUp_Type_Texture:
			this._Target.SendMessage("OnClick", this._Target, SendMessageOptions.DontRequireReceiver);
			break;
		case Enum_GuidePopUp_Type.PopUp_Type_NPC:
			this._Target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			return;
		case Enum_GuidePopUp_Type.PopUp_Type_PVP:
			// Only these two window names send a message. Any other PVP step still falls through
			// to the advance step.
			if (this._PopUp.WindowName == "PvpAsyncPage")
			{
				this._Target.SendMessage("OpenPvpAsync", SendMessageOptions.DontRequireReceiver);
			}
			else if (this._PopUp.WindowName == "PvpPage")
			{
				this._Target.SendMessage("OpenPvpHall", SendMessageOptions.DontRequireReceiver);
			}
			break;
		}
		if (this._ToolTips != null)
		{
			// Turns tooltips back on after Open_bw turned them off.
			this._ToolTips.enabled = true;
		}
		// "QuestGuideBtn" steps do not advance on a click. They wait for OnBattleMapActive_bw or
		// OnReachNPC_bw.
		if (this._PopUp.WindowName != "QuestGuideBtn")
		{
			this._GuideIcon.HideArrow_bw();
			this.PopUp_bw(this._PopUp.NextPopUp);
		}
	}

	private void OnBattleMapActive_bw()
	{
		if (this._PopUp.WindowName == "QuestGuideBtn")
		{
			this._GuideIcon.gameObject.SetActiveRecursively(false);
			this.PopUp_bw(this._PopUp.NextPopUp);
		}
	}

	private void OnReachNPC_bw()
	{
		// _PopUp can be null here because the collision event can still fire after
		// OnGuideSectionOver_bw has cleared it.
		if (this._PopUp != null && this._PopUp.WindowName == "QuestGuideBtn")
		{
			this._GuideIcon.HideArrow_bw();
			this.PopUp_bw(this._PopUp.NextPopUp);
		}
	}

	public void OnGuideSectionOver_bw()
	{
		this._GuideIcon.gameObject.SetActiveRecursively(false);
		base.gameObject.SetActiveRecursively(false);
		// After this, _PopUp stays null until an open method sets it again.
		this._PopUp = null;
		if (this.SkipBtn != null)
		{
			this.SkipBtn.SetActive(false);
		}
	}

	public void OpenPVPMainUI_bw(GuidePopUp_bw pop)
	{
		// GameObject.Find returns only active objects. If "PVPMain" is not found, nothing changes
		// and the previous step stays in place.
		this._Target = GameObject.Find("PVPMain");
		if (this._Target != null)
		{
			this._PopUp = pop;
			base.gameObject.SetActiveRecursively(true);
			// Uses a fixed 400x300 hit area. The position depends on the window name, and other
			// names keep whatever position the overlay had before.
			this._Collider.size = new Vector3(400f, 300f, 0f);
			if (this._PopUp.WindowName == "PvpAsyncPage")
			{
				this._Trans.localPosition = new Vector3(-240f, 160f, 0f);
			}
			else if (this._PopUp.WindowName == "PvpPage")
			{
				this._Trans.localPosition = new Vector3(250f, -160f, 0f);
			}
			this._GuideIcon.Open_bw(pop, this._Trans);
		}
	}

	public void OpenGameHallBG_bw(GuidePopUp_bw pop, CityHallBtn_bw btn)
	{
		this._Target = btn._Tar;
		this._PopUp = pop;
		base.gameObject.SetActiveRecursively(true);
		this._Collider.size = new Vector3(btn._BtnCollider.width, btn._BtnCollider.height, 0f);
		Vector3 position = this._Target.transform.localPosition;
		// Moves from the target's position to the centre of the button rectangle. For example,
		// with a target at (100,50) and a rect of x=10, y=30, width 80 and height 40, x becomes
		// 100+10+40=150 and y becomes 50+30-20=60.
		position.x += btn._BtnCollider.x + btn._BtnCollider.width * 0.5f;
		position.y += btn._BtnCollider.y - btn._BtnCollider.height * 0.5f;
		// Projects the point through the game-hall camera to the screen, then back through the
		// NGUI camera, and zeroes the local z so the overlay stays on the UI plane.
		Vector3 vector = this._GameHallCamera.WorldToScreenPoint(position);
		Vector3 position2 = this._NGUICamera.ScreenToWorldPoint(vector);
		this._Trans.position = position2;
		position2 = this._Trans.localPosition;
		position2.z = 0f;
		this._Trans.localPosition = position2;
		this._GuideIcon.Open_bw(pop, this._Trans);
	}

	public void Open_bw(GuidePopUp_bw pop)
	{
		this._Target = GameObject.Find(pop.WindowName);
		if (this._Target != null)
		{
			this._PopUp = pop;
			base.gameObject.SetActiveRecursively(true);
			BoxCollider component = this._Target.GetComponent<BoxCollider>();
			if (component != null)
			{
				// Matches the target's scaled hit area. For example, size (100,40,0) at scale
				// (2,2,1) becomes (200,80,0). If the target has no collider, the old size is kept.
				this._Collider.size = Vector3.Scale(component.size, this._Target.transform.localScale);
			}
			this._GuideIcon.Open_bw(pop, this._Target.transform);
			if (this._ToolTips != null)
			{
				this._ToolTips.enabled = false;
			}
			// The skip button appears only when the manager allows skipping and no guide dialog is
			// showing.
			if (this.SkipBtn != null && Game.GuideMgr.SkipPopUp > 0 && !Game.GuideMgr.ShowGuideDialog)
			{
				this.SkipBtn.SetActive(true);
			}
		}
	}

	public void OnSkipClick()
	{
		// Passes -1 to the manager in place of a step's NextPopUp.
		Game.GuideMgr.PopUp(-1);
	}

	private void PopUp_bw(int nextPopUp)
	{
		Game.GuideMgr.PopUp(nextPopUp);
	}

	private void LateUpdate()
	{
		// Only texture and NPC steps follow the target every frame. PVP and game-hall placements
		// are fixed when the step opens.
		if (this._PopUp.Type == Enum_GuidePopUp_Type.PopUp_Type_Texture || this._PopUp.Type == Enum_GuidePopUp_Type.PopUp_Type_NPC)
		{
			if (this._Target == null)
			{
				return;
			}
			Vector3 position = this._Target.transform.position;
			this._Trans.position = position;
			position = this._Trans.localPosition;
			position.z = 0f;
			this._Trans.localPosition = position;
		}
	}

	private void Awake()
	{
		this._Collider = base.GetComponent<BoxCollider>();
		this._Trans = base.transform;
		if (this._BattleMap != null)
		{
			BattleUIMain_bw component = this._BattleMap.GetComponent<BattleUIMain_bw>();
		}
		GameCityMgr_bw instance = GameCityMgr_bw.Instance;
		if (instance != null)
		{
			GameCityMgr_bw.Instance.CollisionNPC += new GameCityMgr_bw.OnCollisionNPC(this.OnReachNPC_bw);
		}
	}
}
