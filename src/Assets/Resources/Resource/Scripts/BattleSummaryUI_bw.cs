/*
 * Fills in and shows the dungeon result panel, then waits for a click that leaves the battle
 * through BattleMgr_bw. Open activates the panel before it writes the labels. Any label not wired
 * in the inspector is skipped.
 */
using System.Collections.Generic;
using socket_struct;
using UnityEngine;

/// <summary>
/// 副本结算界面
/// </summary>
public class BattleSummaryUI_bw : MonoBehaviour
{
    public UILabel _timeLabel;
    public UILabel _comboLabel;
    public UILabel _killLabel;
    public UILabel _scoreLabel;
    public bool Win;

    /// <summary>
    /// 打开结算: 胜负、用时、最大连击、杀怪数、得分(星级)
    /// </summary>
    public void Open(bool win, int time, int maxCombo, int kills, int score, List<StructMonsterCount> monsters)
    {
        Win = win;
        gameObject.SetActive(true);
        // Each number is shown as its plain ToString text; the time is not formatted.
        if (_timeLabel != null) { _timeLabel.text = time.ToString(); }
        if (_comboLabel != null) { _comboLabel.text = maxCombo.ToString(); }
        if (_killLabel != null) { _killLabel.text = kills.ToString(); }
        if (_scoreLabel != null) { _scoreLabel.text = score.ToString(); }
    }

    /// <summary>
    /// 点击结算界面: 离开战斗回主城
    /// </summary>
    void OnClick()
    {
        // Called through the click message of the NGUI UI this panel uses; any click on the panel
        // leaves the battle.
        BattleMgr_bw.Instance.ExitBattleScene_bw();
    }
}
