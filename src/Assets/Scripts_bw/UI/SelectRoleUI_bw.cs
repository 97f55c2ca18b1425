/*
 * Lays out Game.RoleDataList over a fixed array of RoleItemUI_bw slots and keeps exactly one slot
 * selected. The choice is remembered in PlayerPrefs under "lastRoleId". While enabled, it listens
 * to Game's UpdateRoleListEvt. LateUpdate retries Init_bw every frame until a non-null list has
 * been laid out. The selected slot's role is kept in _OldRole, which the begin-game and delete
 * actions use.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

public class SelectRoleUI_bw : UITweenPosition
{

    public RoleItemUI_bw[] _RoleItemList;		// 角色信息组件
    public UIImageButton _ButtonCreate;			// 创建按钮
	public UIImageButton _DeleteCreate;
	
    private float _BeginTime;					// 初始化时间
    private bool _Inited;						// 是否初始化
    private StructRoleSchema _OldRole;			// 旧角色
	
	void OnEnable()	// 加入语义UpdateRoleListEvt 事件
	{
        Singleton<Game>.Instance.UpdateRoleListEvt += Init_bw;
		_BeginTime = 0;
        _OldRole = null;
				
		// Clearing the flag makes LateUpdate rebuild the list on the first frame after each
		// enable.
		_Inited=false;
	}

	// 禁用
	void OnDisable()
	{
        Singleton<Game>.Instance.UpdateRoleListEvt -= Init_bw;
        _OldRole = null;
		_Inited=false;
	}
	// 每帧逻辑
	void LateUpdate()
	{
		if (!_Inited)
        	Init_bw(true);
	}
	// 显示角色队列
	public void Init_bw(bool init)
	{
		List<StructRoleSchema> roleList = Game.RoleDataList;		// 角色队列
        // A null list hides every slot and leaves _Inited false, so the next LateUpdate tries
        // again.
        if (roleList == null)								// 角色队列是空时 ,把角色组件设置成不可见
        {
            if (_RoleItemList != null)
            {
                foreach (RoleItemUI_bw item in _RoleItemList)
                {
                    if (item != null)
                        item.Visible = false;
                }
            }
            return;
        }

		
        if (_RoleItemList != null)
		{
		    int i = 0;
		    if(roleList!=null)
						{
							// Roles beyond the slot count are dropped. With 2 roles and 4 slots,
							// slots 2 and 3 get Display_bw(null) in the loop below.
							for (i = 0; i < roleList.Count; i++)			// 设置角色组件
							{				
									if (i < _RoleItemList.Length)			// 小于当前玩家角色信息组件
										 _RoleItemList[i].Display_bw(roleList[i]);
							}
							_Inited=true;
						}

			for (; i < _RoleItemList.Length; i++)
					_RoleItemList[i].Display_bw(null);		//多余的组件显示为空位

			SetOldSelectRole_bw();
		}


	}
    // 设置旧角色
    private void SetOldSelectRole_bw()
    {
        // Returns 0 when nothing is stored. If no slot matches, slot 0 is selected. If that slot
        // is empty, its Selected stays false and _OldRole becomes null.
        int roleId = PlayerPrefs.GetInt("lastRoleId");
        if (_RoleItemList != null)
        {
            foreach (RoleItemUI_bw item in _RoleItemList)
            {
                if (item != null && item.Data != null && item.Data.role_id == roleId)
                {
                    item.Selected = true;
                    OnClickRoleItem_bw(item);
                    return;
                }
            }
            _RoleItemList[0].Selected = true;
            OnClickRoleItem_bw(_RoleItemList[0]);
        }
    }
    // 角色项响应
	void OnClickRoleItem_bw(object param)	// 传入RoleItemUI_bw 组件
	{
        RoleItemUI_bw roleItem = param as RoleItemUI_bw;			// 造型一下RoleItemUI_bw组件
	    if (roleItem != null)
		{
            _OldRole = roleItem.Data;
			if(_RoleItemList!=null)
			{
				foreach(RoleItemUI_bw item in _RoleItemList)													// 遍历所有角色组件 
				{
					// Deselecting every other slot keeps a single selection; each of them shrinks
					// through its own Set.
					if(item!=null&&item!=roleItem)
										{
											item.Selected=false;																	// 除玩家选中的角色外全部设为未选中状态
										}
				}
			}
			if (_OldRole != null)
                PlayerPrefs.SetInt("lastRoleId", (int)_OldRole.role_id);
		}
	}

    // 开始
    void OnClickBeginGame_bw()
    {
        if (_OldRole != null)
        {
            GameSendMsg.TransmitEnterGame_bw(_OldRole.role_id);			// 发送数据到Zone服,
			// The loading overlay opens after the enter request is sent, with 25 as its argument.
			LittleLoading.Open(25f);
        }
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
    // 点击删除角色按钮
    void OnClickDelRole_bw()
    {
        if (null != _OldRole)
        {
            MessageBox msgbox = new MessageBox();
			// The delete request is sent only when the user confirms the box.
			msgbox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_314),
				_OldRole.role_name), this.gameObject, () =>
            {
                GameSendMsg.TransmitDeleteRole_bw(_OldRole.role_id);
            }, null);
         }
    }
}
