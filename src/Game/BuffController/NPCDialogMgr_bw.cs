/*
 * Fills an NPC dialog panel from the NPC table: the name label gets NpcName, and the head texture
 * is loaded from the Tex_2 resource path.
 */
using UnityEngine;

/// <summary>
/// 主城NPC对话面板: 显示NPC的名字和头像
/// </summary>
public class NPCDialogMgr_bw : MonoBehaviour
{
    public UILabel _NameLbl;

    public UITexture _NpcHeadTex;

    public void OnShowDialog_bw(int npcId)
    {
        this._NameLbl.text = (string)ExlDataMgr.NPC.GetField(npcId, ExlField_Npc.NpcName);
        this._NpcHeadTex.material.mainTexture = Resources.Load((string)ExlDataMgr.NPC.GetField(npcId, ExlField_Npc.Tex_2)) as Texture;
        this._NpcHeadTex.MakePixelPerfect();
    }
}
