/*
 * Shows one role slot in a role-selection list. Display_bw fills it from a StructRoleSchema (name,
 * level, profession text and color, avatar equipment). With null, it hides the role widgets and
 * shows a create button instead. Setting Selected calls Set, which records the state in _BActice
 * and tweens _Target toward _ActiveScale or _UnactiveScale over 0.1 s. Update calls Set again
 * whenever _BActice and Selected disagree. A click on a filled slot selects it and sends the slot
 * itself to _OnClickTarget by message.
 */
using socket_struct;
using UnityEngine;

public class RoleItemUI_bw : MonoBehaviour
{
    public RoleAvatar_bw _RoleAvatar;				// 角色Avatar
    public Color[] _ProfessionColor;				// 职业颜色定义
    public string _OnClickHandler;					// 点击回调方法
    public GameObject _OnClickTarget;				// 点击回调对象
	public UIImageButton _ButtonDelete;			    // 删除角色按钮
	public UIImageButton _ButtonCreate;			    // 创建按钮
	public UISlicedSprite	   _SpriteLine;				    	// 竖线
	public UISprite		   _SpiteBack;				        // 背景框
	public UITexture	   _TextRole;						// 角色头像
	public UILabel		   _LabelZhiYe;						// 职业
	public UILabel		   _LabelLevel;						// 等级
	public UILabel		   _LabelName;						// 姓名
    public Vector3 _UnactiveScale;	// 非激活缩放状态
    public Vector3 _ActiveScale;		// 激活缩放状态
    public UISprite _Target;										// 缩放目标
    public bool _Auto = true;										// 自动跟随

    /// <summary>
    /// Null marks an empty slot; such a slot can't stay selected and ignores clicks.
    /// </summary>
    private StructRoleSchema _Data;									// 角色数据
    private bool _Selected;											// 是否选择标志
    /// <summary>
    /// Mirrors the last state passed to Set; Update compares it against Selected.
    /// </summary>
    private bool _BActice = true;									// 是否激活行为
    // 角色数据
    public StructRoleSchema Data
    {
        get { return _Data; }
        set { _Data = value; }
    }

    // 是否激活
    public bool Selected
    {
        get
        {
            return _Selected;
        }
        set
        {
            _Selected = value;
            // On an empty slot, Selected = true stores false, and Set(false) still runs, so the
            // target shrinks.
            if (value && Data == null)
                _Selected = false;
            Set(_Selected);
        }
    }
	// 是否可见比如场景切换
	public bool Visible
	{
		get	{
			return gameObject.active;
		}
		set	{
			gameObject.SetActiveRecursively(value);
		}
	}
    // 点击响应
    void OnClick()
    {
        if (Data == null)
            return;
        Selected = true;
        // 通知外面点击事件
        if (_OnClickTarget != null && !string.IsNullOrEmpty(_OnClickHandler))
        {
            // The slot passes itself as the argument so the receiver can read Data.
            // DontRequireReceiver avoids an error when no handler exists.
            _OnClickTarget.SendMessage(_OnClickHandler, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    // 动画响应
    void TweenScaleCallback()
    {
        // Acts only after a shrink: it deactivates the target once the tween ends. Growing already
        // activated the target in Set.
        if (_Target != null && _Target.gameObject.active != _BActice)
            _Target.gameObject.SetActiveRecursively(_BActice);
    }

    // 缩放动画
    void Set(bool state)
    {
        if (_Target != null)
        {
            _BActice = state;
            // Activating before the tween starts keeps the grow animation visible.
            if (_BActice && _Target.gameObject.active != _BActice)
                _Target.gameObject.SetActiveRecursively(_BActice);
            TweenScale ts = TweenScale.Begin(_Target.gameObject, 0.1f, state ? _ActiveScale : _UnactiveScale);
            ts.method = UITweener.Method.EaseInOut;
            ts.eventReceiver = this.gameObject;
            ts.callWhenFinished = "TweenScaleCallback";
        }
    }
	    // 设置职业颜色
    void SetSpriteColor_bw(int profession, UISprite uiSprite)
    {
        // The profession indexes the color array. Out of range, it leaves the color unchanged;
        // with 3 colors, profession 3 keeps the current color.
        if (uiSprite != null && _ProfessionColor != null && profession >= 0 && profession < _ProfessionColor.Length)
            uiSprite.color = _ProfessionColor[profession];
    }
	// 显示角色
    public void Display_bw(StructRoleSchema data)
    {
        // Deselects before the new data lands, so a refilled slot always starts unselected.
        Selected = false;
        Data = data;
        if (Data != null)
        {
			if(_LabelName!=null)
			{
			   _LabelName.text=Data.role_name;	
			}
			if(_LabelLevel!=null)
			{
				  // The NGUI color tag [ffffff] renders the level number after it in white.
				  _LabelLevel.text=ExlDataMgr.GetText(4027)+":[ffffff]"+data.role_level.ToString();  
			}
			if(_LabelZhiYe!=null)
			{
			   _LabelZhiYe.text=ExlDataMgr.GetText(50)+":[ffffff]"+GetOccupationLabel_bw(data.profession);
			}
			Visible=true;
			if(_ButtonCreate!=null)
			{
				  _ButtonCreate.gameObject.SetActiveRecursively(false);
			}
			if(_ButtonDelete!=null)
			{
				_ButtonDelete.gameObject.SetActiveRecursively(true);
			}
            SetSpriteColor_bw(Data.profession, _SpiteBack);				// 设置角色背景颜色
            if (_RoleAvatar != null)
            {
                _RoleAvatar.gameObject.SetActiveRecursively(true);
				_RoleAvatar.SetProfession_bw(Data.profession);
                string equipAvatar1 = ExlField_GameEquip.GetEquipName_bw(data.body);
                string equipAvatar2 = ExlField_GameEquip.GetEquipName_bw(data.weapon);
				// A fashion id above zero replaces the body look and takes its weapon from the
				// fashion table. If that lookup gives no name, it falls back to the normal weapon.
				// A null name skips its setter, so the avatar keeps its previous equipment.
				if(data.fashion>0)
				{
					equipAvatar1 = ExlField_GameEquip.GetEquipName_bw(data.fashion);
					int weaponId = ExlField_Fashion.GetFashionWeapon(data.fashion);
					equipAvatar2 = ExlField_GameEquip.GetEquipName_bw(weaponId);
					if(equipAvatar2==null)
					{
						equipAvatar2=ExlField_GameEquip.GetEquipName_bw(data.weapon);
					}
				}
                if (equipAvatar1 != null)
                    _RoleAvatar.SetBodyEquip_bw(equipAvatar1);
                if (equipAvatar2 != null)
                    _RoleAvatar.SetWeaponEquip_bw(equipAvatar2);
            }
        }
        else
        {
            if (_RoleAvatar != null)
            {
                _RoleAvatar.gameObject.SetActiveRecursively(false);
            }
			// An empty slot stays visible so its create button can be used.
			Visible=true;
			if(_TextRole!=null)
			{
				_TextRole.gameObject.SetActiveRecursively(false);
			}
			if(_LabelName!=null)
			{
				_LabelName.gameObject.SetActiveRecursively(false);
			}
			if(_LabelLevel!=null)
			{
				_LabelLevel.gameObject.SetActiveRecursively(false);
			}
			if(_LabelZhiYe!=null)
			{
				_LabelZhiYe.gameObject.SetActiveRecursively(false);
			}
			if(_SpiteBack)
			{
				_SpiteBack.gameObject.SetActiveRecursively(false);
			}
			if(_SpriteLine)
			{
				_SpriteLine.gameObject.SetActiveRecursively(false);
			}
			if(_ButtonDelete != null)
			{
			    _ButtonDelete.gameObject.SetActiveRecursively(false);
			}
			if(_ButtonCreate!=null)
			{
				 _ButtonCreate.gameObject.SetActiveRecursively(true);
			}
        }
    }
    //点击删除角色按钮
    void OnClickDelRole_bw()
    {
        if (null != Data)
        {
            MessageBox msgbox = new MessageBox();
			// Deletion is only sent from the confirm callback. The role id is read from Data when
			// the user confirms.
			msgbox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_314),
				Data.role_name), this.gameObject, () =>
            {
                GameSendMsg.TransmitDeleteRole_bw(Data.role_id);
            }, null);
         }
    }
	// 获取职业名称
	public string GetOccupationLabel_bw(int profession)
	{
		// Professions 0, 1 and 2 map to text ids; any other value yields an empty string.
		if(profession==0)	// 剑
		{
				return ExlDataMgr.GetText(1006);
		}
		else if(profession==1)	// 刀
		{
				return ExlDataMgr.GetText(1007);
		}
		else if(profession==2)	// 扇
		{
				return ExlDataMgr.GetText(1008);
		}
		else
		{
			return string.Empty;
		}
	}
	// 逻辑更新
	void Update()
	{
        // This check makes later Selected changes and Start's Set take effect smoothly.
        if (_Target != null && _BActice != Selected)
			Set(Selected);
	}
	// 启动
	void Start()
	{
        // With _Auto set, Start grows the target. If the slot is unselected, the next Update sees
        // _BActice true against Selected false and shrinks it again.
        if (_Auto)
			Set(_Auto);
	}
}
