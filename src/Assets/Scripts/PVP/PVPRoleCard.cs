/*
 * Shows one seat of a PVP room, either empty or with a player's portrait, level, name, frame,
 * ready mark and room-owner mark. UpdateRoleData_bw fills the seat from server data, Reset_bw
 * empties it on every enable, and Set copies another card's state. Each frame Update hides the
 * kick button and shows it again only when the local player owns the room and this seat holds
 * someone else. Clicking an empty seat asks the server to move the player there.
 */
using UnityEngine;
using socket_struct;

public class PVPRoleCard_bw : MonoBehaviour
{
	private bool _BSelect = false;
	public Transform _TweenTarget; // What should be tweened, for when we're not working off of scripts
	public Vector3 _Hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 _Pressed = new Vector3(1.1f, 1.1f, 1.1f);
	public float _Duration = 0.2f;
	private Vector3 _Scale = new Vector3(1, 1, 1);
	private bool _InitDone = false;
	/// <summary>
	/// 邻座角色
	/// </summary>
	public PVPRoleCard_bw[] _RoleList;
	public UISprite _SpriteRole;

	/// <summary>
	/// 底框
	/// </summary>
	public UISprite _Frame;

	public Transform _LevelPanel;
	public UILabel  _LevelLabel;

	/// <summary>
	/// 延时面板--显示网络延时信息
	/// </summary>
	public Transform _NetSpeed;

	public UILabel _Name;

	/// <summary>
	/// 是否准备开始得标志
	/// </summary>
	public UISprite _ReadyImg;

	/// <summary>
	/// 是否是房主
	/// </summary>
	public GameObject _RoomMaster;

	public StructPlayerInfo _PlayerAttr;

	public bool _BReady = false;
	public bool _BEmpty = true;

	public bool _BMaster = false;

	/// <summary>
	/// Seat index sent to the server when this card is clicked while empty.
	/// </summary>
	public int _Seat;

	void Awake()
	{
		SetActive_bw(false);
		Init_bw();
	}

	void Start()
	{
	}

	void Update()
	{
		// Because the kick button is worked out again every frame, visibility set by other methods
		// lasts only until the next Update.
		_ButtonClose.gameObject.SetActiveRecursively(false);
		if ( _BMaster )
		{
			SetMaster_bw();
			_ButtonClose.gameObject.SetActiveRecursively(false);
		}
		else if ( Game.BattleVSPlayer.bRoomMaster && !_BEmpty )
		{
			_ButtonClose.gameObject.SetActiveRecursively(true);
		}
	}

	void OnDisable()
	{
		if (_TweenTarget != null)
		{
			_TweenTarget.localScale = _Scale;
			// Remove the tween script
			Destroy(gameObject.GetComponent<TweenScale>());
		}
	}
	
	void OnEnable()
	{
		Reset_bw();
	}

	public UISprite _SpriteMaster;

	public UIImageButton _ButtonClose;

	void OnClick()
	{
		OnSeatClick_bw();
	}

	void OnSeatClick_bw()
	{
		if (_BEmpty)
		{
			GameSendMsg.PvpRoomSeatChange_bw(_Seat);
		}
	}

	void OnPress(bool isPressed)
	{
		// Pressing a card deselects and un-hovers every other card in _RoleList.
		foreach (PVPRoleCard_bw seat in _RoleList)
		{
			if (seat != this)
			{
				seat.Seleced_bw(false);
				seat.OnHover_bw(false);
			}
		}
	}

	public void OnHover_bw(bool isOver)
	{
	}

	/// <summary>
	/// 修改准备得标志
	/// </summary>
	/// <param name="bReady"></param>
	public void SetReady_bw(bool bReady)
	{
		_BReady = bReady;
		// An owner seat never shows the ready mark, though _BReady is still stored.
		if (_BMaster)
		{
			return;
		}

		if (bReady)
		{
			_ReadyImg.gameObject.SetActiveRecursively(true);
			_RoomMaster.active = false;
		}
		else
		{
			_ReadyImg.gameObject.SetActiveRecursively(false);
			_RoomMaster.active = false;
		}
	}

	/// <summary>
	/// 修改为本房主得标志
	/// </summary>
	public void SetMaster_bw()
	{
		_BMaster = true;
		_ReadyImg.gameObject.SetActiveRecursively(false);
		_RoomMaster.SetActiveRecursively(true);
		_ButtonClose.gameObject.SetActiveRecursively(false);
	}

	public void Reset_bw()
	{
		// SetReady_bw runs before _BMaster is cleared, so for an owner seat it returns early. The
		// ready mark there was already hidden by SetMaster_bw.
		_PlayerAttr = null;
		_BReady = false;
		SetReady_bw(false);
		_BMaster = false;

		SetActive_bw(false);

		_BEmpty = true;
		if (_RoomMaster)
		{
			_RoomMaster.SetActiveRecursively(false);
		}
		if ( _ButtonClose )
		{
			_ButtonClose.gameObject.SetActiveRecursively(false);
		}
		// An empty seat uses the frame that ExlField_Title gives for honor 0.
		_Frame.spriteName = ExlField_Title.GetPane(0);
	}

	void Init_bw()
	{
		_InitDone = true;
		if (_TweenTarget == null)
		{
			_TweenTarget = transform;
		}
		// The scale captured here is restored in OnDisable, which also removes any TweenScale.
		_Scale = _TweenTarget.localScale;

		_Frame.spriteName = "yinkuang-1";
		_ReadyImg.gameObject.SetActiveRecursively(false);
		if (_ButtonClose)
		{
			_ButtonClose.gameObject.SetActiveRecursively(true);
		}
	}

	public void Init_bw(StructPlayerInfo Attr, bool ready, bool master)
	{
		UpdateRoleData_bw(Attr, ready, master);
	}

	private void SetActive_bw(bool b)
	{
		_SpriteRole.gameObject.SetActiveRecursively(b);
		_LevelPanel.gameObject.SetActiveRecursively(b);
		_NetSpeed.gameObject.SetActiveRecursively(b);
		_Name.gameObject.SetActiveRecursively(b);
	}

	public void UpdateRoleData_bw(StructPlayerInfo Attr, bool ready, bool master)
	{
		// Marks the seat occupied. The frame comes from the player's honor, and the portrait
		// sprite is "role" plus the profession number, so profession 2 gives "role2".
		SetActive_bw(true);
		_BEmpty = false;

		_PlayerAttr = Attr;
		_Name.text = Attr.role_name;

		_BMaster = master;
		_LevelLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4027) + ":" + Attr.role_level.ToString();
		_Frame.spriteName = ExlField_Title.GetPane(Attr.honor);
		_SpriteRole.spriteName = "role" + Attr.profession;

		// The owner's seat shows the owner mark and no kick button. Other seats offer the kick
		// button only when the local player owns the room.
		if (master)
		{
			SetMaster_bw();
			_ButtonClose.gameObject.SetActiveRecursively(false);
		}
		else if ( Game.BattleVSPlayer.bRoomMaster)
		{
			_ButtonClose.gameObject.SetActiveRecursively(true);
		}

		// Ready is applied last; for an owner seat it stores the flag but changes no marks.
		SetReady_bw(ready);
	}

	/// <summary>
	/// 是否被选中
	/// </summary>
	/// <param name="choose"></param>
	public void Seleced_bw(bool choose)
	{
		_BSelect = choose;
	}

	public void Set(PVPRoleCard_bw player)
	{
		// Copies the role data, owner and ready state and the portrait from the other card. It
		// does not copy the name, level or frame labels, and it leaves _BEmpty unchanged.
		SetActive_bw(true); 
		_PlayerAttr = player._PlayerAttr;
		_BMaster = player._BMaster;
		_BReady = player._BReady;
		if (_BMaster)
		{
			SetMaster_bw();
		}
		else
		{
			SetReady_bw(player._BReady);
		}

		_SpriteRole.spriteName = player._SpriteRole.spriteName;
		_SpriteRole.MakePixelPerfect();
	}

	void OnKickRole_bw()
	{
		// Only the room owner can kick, and never from the owner's own seat.
		if (Game.BattleVSPlayer.bRoomMaster
			&& !_BMaster)
		{
			GameSendMsg.PvpPlayerKickOut_bw(_PlayerAttr.role_id);
		}
	}

	void OnMessageBoxClickOK()
	{
		GameSendMsg.PvpPlayerKickOut_bw(_PlayerAttr.role_id);
	}
}
