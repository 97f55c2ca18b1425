/*
 * Shows a battle broadcast message and makes the object visible. Visible mirrors the object's
 * active flag and calls SetActiveRecursively only when the state changes.
 */
using UnityEngine;

public class BattlePlayMessage_bw : MonoBehaviour
{
    #region [成员属性]

    /// <summary>
    /// 战斗播报信息
    /// </summary>
    public UILabel _battlePlayMsg;
    #endregion


    #region [成员方法]
    /// <summary>
    /// 可视
    /// </summary>
    public bool Visible
    {
        get { return this.gameObject.active; }
        set
        {
            if (value != this.gameObject.active)
            {
                this.gameObject.SetActiveRecursively(value);
            }
        }
    }

    /// <summary>
    /// 战斗播报
    /// </summary>
    public void BattlePlayMsgDisplay(string msg)
    {
        // With no label assigned, the message is dropped and visibility is left as it was.
        if (_battlePlayMsg != null)
        {
            _battlePlayMsg.text = msg;
            this.Visible = true;
        }
    }
    #endregion
}
