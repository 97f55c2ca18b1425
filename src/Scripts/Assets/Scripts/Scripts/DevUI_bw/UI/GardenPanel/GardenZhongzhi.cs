/*
 * Shows the quality tier of one flower or grass seed on a garden planting panel and offers
 * max-level and refresh actions behind confirmation dialogs. ZhongZiId picks the seed kind: 1
 * routes through Game.GardenMgr.FlowerLv and the Flower field, and 2 through GrassLV and the Grass
 * field. GardenNDB is the single entry point for a tier. Start calls it with the inspector value,
 * and while the panel is enabled GardenLvEvt also calls it, as does GardenFullLvEvt through
 * GardenFull with tier 5. It finds the Garden table row for the role's level and seed kind, then
 * PinZhi lights one of five frames and fills the labels from that row.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class GardenZhongzhi : MonoBehaviour
{
    public UISprite m_HalfRole;
    public UILabel gardenName;
    public UILabel name;
    public UILabel leve;
    public UILabel person_pinzhiName;
    public UILabel person_moneyNumber;
    public UILabel person_money;
    public UIButtonMessage zhongzhi;
    public UIButtonMessage Manji;
    public UIButtonMessage ShuaXinBt;
    /// <summary>
    /// The five frames, one per tier from 1 to 5; each carries a GardenPanelkuang whose faguang
    /// highlight PzInit and PinZhi toggle.
    /// </summary>
    public GameObject panel_kuang1;
    public GameObject panel_kuang2;
    public GameObject panel_kuang3;
    public GameObject panel_kuang4;
    public GameObject panel_kuang5;
    /// <summary>
    /// Plot object whose Gardentudi.PlantType (1 to 3) selects the text suffix that PinZhi appends
    /// to the amount.
    /// </summary>
    public GameObject DqTudi;
    /// <summary>
    /// GardenNDB treats 1 as flower and 2 as grass; any other value leaves the manager and the
    /// labels untouched. The max-level and refresh requests send this value to the server.
    /// </summary>
    public int ZhongZiId;
    /// <summary>
    /// Last tier applied; written only when GardenNDB finds a matching row, so it keeps its
    /// previous value otherwise.
    /// </summary>
    public int ZhongZiLv;
    /// <summary>
    /// Starting tiers that Start passes to GardenNDB for the flower and grass kinds respectively.
    /// </summary>
    public int Flower;
    public int Grass;
    /// <summary>
    /// Today's count of garden refreshes, read again each time ShuaXin opens its dialog.
    /// </summary>
    private int RefeshNum;

    /// <summary>
    /// Fills the portrait, name and level once. The portrait is skipped when no sprite is assigned,
    /// but the name and level labels must be assigned.
    /// </summary>
    private void Awake()
    {
        if (this.m_HalfRole != null)
        {
            this.GetTextureByOccupation(Game.ClientRoleInfo.profession);
        }
        this.name.text = Game.ClientRoleInfo.role_name;
        this.leve.text = Game.ClientRoleInfo.role_level.ToString();
    }

    private void GardenFull()
    {
        this.GardenNDB(5);
    }

    /// <summary>
    /// Applies tier Pzid (1 to 5) for the current seed kind. It reports the tier to the garden
    /// manager, hides the max-level and refresh buttons at tier 5, then scans the Garden table.
    /// </summary>
    private void GardenNDB(int Pzid)
    {
        if (this.ZhongZiId == 1)
        {
            Game.GardenMgr.FlowerLv(Pzid);
        }
        if (this.ZhongZiId == 2)
        {
            Game.GardenMgr.GrassLV(Pzid);
        }
        if (Pzid == 5)
        {
            this.Manji.gameObject.SetActiveRecursively(false);
            this.ShuaXinBt.gameObject.SetActiveRecursively(false);
        }
        // Rows are read by 1-based index from 1 to GetRowCount inclusive, and null rows are
        // skipped. A row matches when its Type equals ZhongZiId and its Level equals the role's
        // level; for example, a level 30 role with ZhongZiId 2 takes the Type 2, Level 30 row. If
        // several rows match, PinZhi runs for each and the last one stays on screen. If none
        // match, the labels keep their previous text.
        for (int i = 1; i <= ExlDataMgr.Garden.GetRowCount(); i++)
        {
            ExlRow_bw rowByIndex = ExlDataMgr.Garden.GetRowByIndex(i);
            if (rowByIndex != null)
            {
                if (((int) rowByIndex.GetRowField(ExlField_Garden.Type)) == 1)
                {
                    if ((((int) rowByIndex.GetRowField(ExlField_Garden.Level)) == Game.ClientRoleInfo.role_level) && (this.ZhongZiId == 1))
                    {
                        this.ZhongZiLv = Pzid;
                        this.PinZhi(Pzid, rowByIndex);
                    }
                }
                else if ((((int) rowByIndex.GetRowField(ExlField_Garden.Type)) == 2) && ((((int) rowByIndex.GetRowField(ExlField_Garden.Level)) == Game.ClientRoleInfo.role_level) && (this.ZhongZiId == 2)))
                {
                    this.ZhongZiLv = Pzid;
                    this.PinZhi(Pzid, rowByIndex);
                }
            }
        }
    }

    /// <summary>
    /// Professions 0, 1 and 2 each select their own portrait sprite; any other value keeps the
    /// current sprite, but depth is still set to 14.
    /// </summary>
    private void GetTextureByOccupation(int occupation)
    {
        if (occupation == 0)
        {
            this.m_HalfRole.spriteName = "role0";
        }
        else if (occupation == 1)
        {
            this.m_HalfRole.spriteName = "role1";
        }
        else if (occupation == 2)
        {
            this.m_HalfRole.spriteName = "role2";
        }
        this.m_HalfRole.depth = 14;
    }

    /// <summary>
    /// Asks for confirmation with the text formatted with 200, then sends the full-level request
    /// for this seed kind. This method changes nothing on the panel itself; GardenFull applies tier
    /// 5 when GardenFullLvEvt is raised.
    /// </summary>
    private void ManJi()
    {
        new MessageBox().Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9158), 200), base.gameObject, () => GameSendMsg.SendGardenFullLv(ZhongZiId), null);
    }

    /// <summary>
    /// Removes the same two handlers that OnEnable adds, so a disabled panel stops reacting to tier
    /// events. The two methods must stay in step, or the singleton keeps calling into the panel.
    /// </summary>
    private void OnDisable()
    {
        Singleton<Game>.Instance.GardenLvEvt -= new Game.GardenLvDelegate(this.GardenNDB);
        Singleton<Game>.Instance.GardenFullLvEvt -= new Game.GardenFullLvDelegate(this.GardenFull);
    }

    private void OnEnable()
    {
        Singleton<Game>.Instance.GardenLvEvt += new Game.GardenLvDelegate(this.GardenNDB);
        Singleton<Game>.Instance.GardenFullLvEvt += new Game.GardenFullLvDelegate(this.GardenFull);
    }

    /// <summary>
    /// Renders tier Pzid from the Garden row line. Each branch clears all five highlights through
    /// PzInit and lights the frame for that tier. It then sets the currency label and tier name by
    /// seed kind, and the amount label from the row's Lv_N column plus a suffix chosen by
    /// PlantType. Tiers 2 to 5 wrap the amount in an NGUI colour tag closed by [-], while tier 1
    /// has no tag. For example, tier 3 with PlantType 1 and a Lv_3 value of 40 gives "[0070dd]40",
    /// then text 9227, then "[-]". A Pzid outside 1 to 5 changes nothing, and a PlantType outside 1
    /// to 3 leaves the amount label as it was.
    /// </summary>
    private void PinZhi(int Pzid, ExlRow_bw line)
    {
        // DqTudi must carry a Gardentudi component; its PlantType selects the amount suffix.
        Gardentudi tudi = this.DqTudi.GetComponent<Gardentudi>();
        if (Pzid == 1)
        {
            this.PzInit();
            GardenPanelkuang component = this.panel_kuang1.GetComponent<GardenPanelkuang>();
            component.faguang.gameObject.SetActiveRecursively(true);
            if (this.ZhongZiId == 1)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9148);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227);
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228);
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229);
                }
            }
            else if (this.ZhongZiId == 2)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9153);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227);
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228);
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = line.GetRowField(ExlField_Garden.Lv_1).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229);
                }
            }
        }
        if (Pzid == 2)
        {
            this.PzInit();
            GardenPanelkuang component = this.panel_kuang2.GetComponent<GardenPanelkuang>();
            component.faguang.gameObject.SetActiveRecursively(true);
            if (this.ZhongZiId == 1)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9149);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";
                }
            }
            else if (this.ZhongZiId == 2)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9154);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = "[00ff00]" + line.GetRowField(ExlField_Garden.Lv_2).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";
                }
            }
        }
        if (Pzid == 3)
        {
            this.PzInit();
            GardenPanelkuang component = this.panel_kuang3.GetComponent<GardenPanelkuang>();
            component.faguang.gameObject.SetActiveRecursively(true);
            if (this.ZhongZiId == 1)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9150);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";
                }
            }
            else if (this.ZhongZiId == 2)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9155);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = "[0070dd]" + line.GetRowField(ExlField_Garden.Lv_3).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";
                }
            }
        }
        if (Pzid == 4)
        {
            this.PzInit();
            GardenPanelkuang component = this.panel_kuang4.GetComponent<GardenPanelkuang>();
            component.faguang.gameObject.SetActiveRecursively(true);
            if (this.ZhongZiId == 1)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9151);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";
                }
            }
            else if (this.ZhongZiId == 2)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9156);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = "[a335ee]" + line.GetRowField(ExlField_Garden.Lv_4).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";
                }
            }
        }
        if (Pzid == 5)
        {
            this.PzInit();
            GardenPanelkuang component = this.panel_kuang5.GetComponent<GardenPanelkuang>();
            component.faguang.gameObject.SetActiveRecursively(true);
            if (this.ZhongZiId == 1)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9107);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9152);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";
                }
            }
            else if (this.ZhongZiId == 2)
            {
                this.person_money.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9176);
                this.person_pinzhiName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9157);
                if (tudi.PlantType == 1)
                {
                    this.person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9227) + "[-]";
                }
                if (tudi.PlantType == 2)
                {
                    this.person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9228) + "[-]";
                }
                if (tudi.PlantType == 3)
                {
                    this.person_moneyNumber.text = "[ff9b00]" + line.GetRowField(ExlField_Garden.Lv_5).ToString() + ExlDataMgr.GetText(GCGameText_bw.GC_Text_9229) + "[-]";
                }
            }
        }
    }

    /// <summary>
    /// Switches off the highlight on all five frames so that exactly one glows after PinZhi lights
    /// its frame. Each frame needs a GardenPanelkuang with faguang assigned.
    /// </summary>
    private void PzInit()
    {
        GardenPanelkuang component = this.panel_kuang1.GetComponent<GardenPanelkuang>();
        component.faguang.gameObject.SetActiveRecursively(false);
        GardenPanelkuang kuang2 = this.panel_kuang2.GetComponent<GardenPanelkuang>();
        kuang2.faguang.gameObject.SetActiveRecursively(false);
        GardenPanelkuang kuang3 = this.panel_kuang3.GetComponent<GardenPanelkuang>();
        kuang3.faguang.gameObject.SetActiveRecursively(false);
        GardenPanelkuang kuang4 = this.panel_kuang4.GetComponent<GardenPanelkuang>();
        kuang4.faguang.gameObject.SetActiveRecursively(false);
        GardenPanelkuang kuang5 = this.panel_kuang5.GetComponent<GardenPanelkuang>();
        kuang5.faguang.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// The price shown rises by 2 for each refresh already made today, computed as 2 * (count + 1):
    /// 0 earlier refreshes show 2, and 3 show 8. This method only sends the request; GardenNDB runs
    /// when GardenLvEvt is raised.
    /// </summary>
    private void ShuaXin()
    {
        this.RefeshNum = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_GardenRefresh);
        new MessageBox().Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9181), 2 * (this.RefeshNum + 1)), base.gameObject, () => GameSendMsg.SendGardenRefresh(ZhongZiId), null);
    }

    /// <summary>
    /// VIP table rows are 1-based, so VIP level 0 reads row 1. A non-zero Function_6 in that row
    /// shows the max-level button.
    /// </summary>
    private void Start()
    {
        int level = Game.VipMgr.Vip.Level;
        ExlRow_bw rowByIndex = ExlDataMgr.Vip.GetRowByIndex(level + 1);
        if (((int) rowByIndex.GetRowField(ExlField_Vip.Function_6)) != 0)
        {
            this.Manji.gameObject.SetActiveRecursively(true);
        }
        else
        {
            this.Manji.gameObject.SetActiveRecursively(false);
        }
        // This must run after the VIP check, because GardenNDB hides the max-level button again at
        // tier 5; in the reverse order the VIP check would show the button again.
        if (this.ZhongZiId == 1)
        {
            this.GardenNDB(this.Flower);
        }
        if (this.ZhongZiId == 2)
        {
            this.GardenNDB(this.Grass);
        }
    }
}
