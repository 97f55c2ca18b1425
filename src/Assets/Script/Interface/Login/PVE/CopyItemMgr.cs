/*
 * Shows one copy in the multiplayer copy list and turns a click on it into a room-create request.
 * InitData fills the money, prestige and name labels, loads the icon material, and stores the
 * scene id and the owning PVEMoreMgr_bw. On click, the copy info is looked up through that
 * manager. If the local role is below the copy's LvLock, a prompt is shown; otherwise a create
 * request is sent for the scene id.
 */
using UnityEngine;
//副本多人副本，副本信息子项
public class CopyItemMgr : MonoBehaviour
{
    public UILabel _CopyName;			//UI副本名
    public UITexture _CopyTex;			//UI副本图片
    public UILabel _Money;                //UI副本所得金币
    public UILabel _Prestige;                //UI副本所得声望
    private PVEMoreMgr_bw _PVEMgr;     //多人副本父物体
    private int _SceneId = -1;      //副本ID
    //初始化数据
    public void InitData(int money, int Prestige, string copyName, string Icon, int sceneId, PVEMoreMgr_bw ctrl)
    {
        //金币    声望    副本名称
        _Money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + ":"+money.ToString();
        _Prestige.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003) + ":" + Prestige.ToString();
        _CopyName.text =copyName;
        //显示副本图片
        _CopyTex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(Icon, _CopyTex, true);
        _SceneId = sceneId;
        _PVEMgr = ctrl;
    }

    //子项综合点击
    private void OnCreateRoomBtn()
    {
        //传副本ID生成副本房间
        if (_SceneId > 0 && _PVEMgr != null)
        {
            GameScenePojo gsp = _PVEMgr.GetMGameScene(_SceneId);

            // Example: with LvLock 20 and role level 18, the prompt shows 20 and no request is
            // sent.
            if (Game.ClientRoleInfo.role_level < gsp.LvLock)
            {
                Game.MonitorPromptCenter_bw(0, string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2018), gsp.LvLock), (int)TipsMgr_bw.E_TEXT_STYLE.GENERAL);
                return;
            }
            GameSendMsg.MutiplePveRoomCreate(_SceneId);
        }
    }
}
