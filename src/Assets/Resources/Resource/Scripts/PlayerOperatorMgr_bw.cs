/*
 * Turns on-screen joystick and button input into movement, normal attacks and skills for the actor
 * it sits on. Start puts the icons of the first four skills on the four skill buttons of
 * BattleMgr_bw's operate UI. Update runs only while operation is enabled and the battle, its UI
 * and the main player all exist. Each frame the joystick restarts a move toward a point ahead of
 * the actor, and releasing it stops the move once. Held buttons fire a normal attack or skills.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家操作控制(摇杆与按键)
/// </summary>
public class PlayerOperatorMgr_bw : MonoBehaviour
{
    /// <summary>
    /// 是否由玩家控制角色
    /// </summary>
    public bool Role;
    /// <summary>
    /// 是否接受操作(进入战斗即接受, 剧情移动与自动战斗时不接受)
    /// </summary>
    public bool OperateEnable_bw = true;
    /// <summary>
    /// 地图的可走范围
    /// </summary>
    public MoveArea_bw _moveArea;
    private bool _joystickMove;

    /// <summary>
    /// 退出战斗时清理
    /// </summary>
    public void DestoryAll_bw()
    {
        Role = false;
        OperateEnable_bw = false;
    }

    /// <summary>
    /// 技能按钮显示技能栏上技能的图标
    /// </summary>
    void Start()
    {
        PlayerOperateObejctMgr_bw ui = BattleMgr_bw.Instance._playerOperateUI;
        if (ui == null)
        {
            return;
        }
        List<SkillPojo_bw> skills = GetComponent<SkillAttackMgr_bw>()._skillList;
        for (int i = 0; i < skills.Count && i < 4; i++)
        {
            SkillButton_bw(ui, i).SetMainTexture_bw(skills[i].Icon);
        }
    }

    /// <summary>
    /// 摇杆推动时沿摇杆方向行走, 松开停下; 按下普攻键出下一招普攻, 按下技能键释放对应技能
    /// </summary>
    void Update()
    {
        BattleMgr_bw battle = BattleMgr_bw.Instance;
        if (!OperateEnable_bw || battle == null || battle._playerOperateUI == null || battle._mainPlayerObject == null)
        {
            return;
        }
        PlayerOperateObejctMgr_bw ui = battle._playerOperateUI;
        Joystick_bw joystick = ui._joystick.GetComponent<Joystick_bw>();
        MoveMgr_bw moveMgr = GetComponent<MoveMgr_bw>();
        if (joystick.Force > 0)
        {
            // The target is the current position plus the joystick offset times the action speed:
            // offset (0.5, 0) with speed 4 aims 2 units to the right. BeginMove_bw gets speed 0,
            // so the mover's default speed applies.
            Vector3 p = transform.position + new Vector3(joystick.Position.x, joystick.Position.y, 0) * moveMgr._actionMgr.Speed;
            // x is only kept at or to the right of LeftMax; y is held between BottomMax and
            // TopMax.
            p.x = Mathf.Max(p.x, _moveArea.LeftMax);
            p.y = Mathf.Clamp(p.y, _moveArea.BottomMax, _moveArea.TopMax);
            moveMgr.BeginMove_bw(0, p, Vector3.zero, null);
            _joystickMove = true;
        }
        else if (_joystickMove)
        {
            // _joystickMove makes the stop happen once on release, not on every idle frame.
            moveMgr.StopMove_bw(Vector3.zero);
            _joystickMove = false;
        }

        NormalAttackMgr_bw normalAttackMgr = GetComponent<NormalAttackMgr_bw>();
        if (ui._normalAttack.GetComponent<AttackBtn_bw>().Down && normalAttackMgr._attackList.Count > 0)
        {
            // The index is taken modulo the list size, so an index past the end still picks one of
            // the attacks.
            normalAttackMgr.NormalAttackBegin_bw(normalAttackMgr._attackList[normalAttackMgr._currenNormalAttackIndex % normalAttackMgr._attackList.Count], transform.position);
        }

        SkillAttackMgr_bw skillAttackMgr = GetComponent<SkillAttackMgr_bw>();
        for (int i = 0; i < skillAttackMgr._skillList.Count && i < 4; i++)
        {
            if (SkillButton_bw(ui, i).Down)
            {
                skillAttackMgr.BeginSkillAttack_bw(skillAttackMgr._skillList[i], transform.position);
            }
        }
    }

    /// <summary>
    /// 第 index 个技能按钮
    /// </summary>
    private static AttackBtn_bw SkillButton_bw(PlayerOperateObejctMgr_bw ui, int index)
    {
        // Index 0 to 3 maps to the four buttons in order; both callers stop below 4.
        GameObject[] buttons = { ui._skillAttack1, ui._skillAttack2, ui._skillAttack3, ui._skillAttack4 };
        return buttons[index].GetComponent<AttackBtn_bw>();
    }
}
