/*
 * Shows one arena opponent. Init_bw fills rank, name, level and a profession sprite and keeps the
 * player info. onTouch_bw then starts a challenge against that role id while attempts remain, and
 * shows a prompt otherwise.
 */
using UnityEngine;

public class PVAIRoleInfo_bw : MonoBehaviour
{
    public UILabel _Rank;

    public UILabel _NameLabel;

    public UILabel _Level;

    public UISprite _RoleSprite;

    private socket_struct.StructPlayerInfo _Player;

    //------------------------------------
    public void Init_bw(socket_struct.StructPvaiPlayer player)
    {
        _Player = player.playerInfo;

        _Rank.text = player.rank.ToString();

        _NameLabel.text = player.playerInfo.role_name;

        _Level.text = "Lv" + player.playerInfo.role_level.ToString();

        _RoleSprite.spriteName = GetTextureNameByOccupation_bw(player.playerInfo.profession);

        // Deactivates the sprite's whole subtree, then reactivates only its own object, so its
        // children stay hidden.
        _RoleSprite.gameObject.SetActiveRecursively(false);

        _RoleSprite.gameObject.active = true;
    }

    private string GetTextureNameByOccupation_bw(int occupation)
    {
        string textureName = string.Empty;

        // Professions other than 0, 1 and 2 give an empty sprite name.
        if (occupation == 0)
        {
            textureName = "zhanshi-1";
        }
        else if (occupation == 1)
        {
            textureName = "yemanren-1";
        }
        else if (occupation == 2)
        {
            textureName = "nvqiang-2";
        }
        return textureName;
    }

    private void onTouch_bw()
    {
        if (Game.BattleVSPlayer.ArenaNumber > 0)
        {
            Game.PlayerInfoList.Clear();
            GameSendMsg.PvAIStart_bw(_Player.role_id, 1);
        }
        else
        {
            Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_4042), 0);
        }
    }
}
