/*
 * Shows a revenge prompt with the target's name. The revenge button starts a PvAI fight against
 * the stored role id while ArenaNumber is above 0, and otherwise shows text 4042. Closing sends
 * the un-revenge message, clears the revenge manager and destroys the dialog.
 */
using UnityEngine;

public class RevengeUI : MonoBehaviour
{

    public UILabel infoLbl;

    private string targetName;

    private long targetId;

    public void InitData(string name, long roleId)
    {
        this.targetName = name;
        this.targetId = roleId;

        infoLbl.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3700), name);
    }

    void OnClickRevenge()
    {
        if (Game.BattleVSPlayer.ArenaNumber > 0)
        {
            GameSendMsg.SendCancelOnlineHangBegin();
            // Cancels the online hang before starting the fight, passing the target id with 2.
            GameSendMsg.PvAIStart_bw(targetId, 2);
        }
        else
        {
            Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_4042), 0);
        }
    }

    void OnClickClose()
    {
        GameSendMsg.PvAIUnRevenge_bw();
        Game.PVAIRevengeMgr.Clear();
        Destroy(this.gameObject);
    }
}
