/*
 * Groups the on-screen controls (a joystick, a normal attack button and four skill buttons) and
 * lets callers show or hide each one by switching its game object's active state recursively. Each
 * per-control property reads false and ignores writes when its reference is unassigned. Visible
 * switches the whole panel and all its children at once, independent of the per-control flags.
 */
using UnityEngine;

/// <summary>
/// 最新需求 只有角色会有,
/// </summary>
public class PlayerOperateObejctMgr_bw : MonoBehaviour
{
	/// <summary>
	/// These references are set in the inspector, and any of them may be left empty.
	/// </summary>
	public GameObject _joystick;//摇杆类
    public GameObject _normalAttack;
    public GameObject _skillAttack1;
    public GameObject _skillAttack2;
    public GameObject _skillAttack3;
    public GameObject _skillAttack4;
    
    
	

	public bool Visible 
	{
		get
		{
			// The getter reports only this object's own active flag. The setter changes it and
			// every child, including all the controls.
			return this.gameObject.active;
		}
		set
		{
            this.gameObject.SetActiveRecursively(value);
			
		}
	}

    /// <summary>
    /// 技能1图片与按钮的可用性
    /// </summary>
    public bool SkillAttack1Enable
    {
        get
        {
            // Every Enable property follows this pattern. The getter returns the control's active
            // flag, or false when the control is unassigned. The setter activates or deactivates
            // the control together with all its children, and does nothing when the control is
            // unassigned.
            if (_skillAttack1 != null)
            {
                return _skillAttack1.active;
            }
            return false;
        }
        set
        {
            if (_skillAttack1 != null)
            {
                _skillAttack1.SetActiveRecursively(value);
            }
        }
    }

    /// <summary>
    /// 技能4图片与按钮的可用性
    /// </summary>
    public bool SkillAttack4Enable
    {
        get
        {
            if (_skillAttack4 != null)
            {
                return _skillAttack4.active;
            }
            return false;
        }
        set
        {
            if (_skillAttack4 != null)
            {
                _skillAttack4.SetActiveRecursively(value);
            }
        }
    }
    
    /// <summary>
    /// 技能2图片与按钮的可用性
    /// </summary>
    public bool SkillAttack2Enable
    {
        get
        {
            if (_skillAttack2 != null)
            {
                return _skillAttack2.active;
            }
            return false;
        }
        set
        {
            if (_skillAttack2 != null)
            {
                _skillAttack2.SetActiveRecursively(value);
            }
        }
    }


    /// <summary>
    /// 通常攻击图片与按钮的可用性
    /// </summary>
    public bool NormalAttackEnable
    {
        get
        {
            if (_normalAttack != null)
            {
                return _normalAttack.active;
            }
            return false;
        }
        set 
        {
            if (_normalAttack != null)
            {
                _normalAttack.SetActiveRecursively(value);
            }
        }
    }

    /// <summary>
    /// 技能3图片与按钮的可用性
    /// </summary>
    public bool SkillAttack3Enable
    {
        get 
        {
            if (_skillAttack3 != null)
            { 
                return _skillAttack3.active;
            }
            return false;
        }
        set 
        {
            if (_skillAttack3 != null)
            {
                _skillAttack3.SetActiveRecursively(value);
            }
        }
    }

	public bool JoystickEnable
	{
		get
		{
            // The joystick is switched the same way as the buttons, so it can be hidden while the
            // attack buttons stay visible.
            if (_joystick !=null)
            {
                return _joystick.active;
            }
			return false;
		}
		set
		{
            if (_joystick != null)
            {
                _joystick.SetActiveRecursively(value);
            }
		}
	}
}
