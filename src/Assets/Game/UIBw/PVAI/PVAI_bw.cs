/*
 * Drives the arena screen. On enable it subscribes to arena and account events, fills the player's
 * labels, hides opponent slots and record rows, and sends the open request. When the opponent list
 * arrives, the player's own entry sets the rank text and the CompetReward summary, and the other
 * players fill the _Roles slots. Cached battle records fill the _BattleInfos rows whenever they
 * change or a battle ends. Extra attempts are bought through a confirmation box whose cost rises
 * with each purchase.
 */
using System.Collections.Generic;
using System;

using UnityEngine;

public class PVAI_bw : MonoBehaviour
{
    #region [成员属性]
    //******************************
    //角色信息
    //******************************
    public PVAIRoleInfo_bw[] _Roles;

    public GameObject[] _BattleInfos;

    public UILabel _TitleLabel;

    public UILabel _AwardLabel;

    public UILabel _DesignationLabel;

    public UITexture _HalfRole;

    public UILabel _NameLabel;

    public UILabel _DiamondLabel;

    public UILabel _RankLabel;

    public UILabel _RankEXLabel;

    public UILabel _StarStoneLabel;

    public UILabel _StarStoneEXLabel;

    public UILabel _PKCountLabel;

    public UILabel _AddBtLabel;

    public GameObject _VipAddNumBtn;

    private int _RoleOrder = 0;

    private string _StrArenaAward = string.Empty;

    private string _SOrder = string.Empty;
    #endregion

    #region [MonoBehaviour回调]
    /// <summary>
    /// Loads the portrait only when _HalfRole is assigned, and requests the battle record once if
    /// none is cached yet.
    /// </summary>
    void Awake()
    {
        if (_HalfRole != null)
        {
            GetTextureByOccupation_bw(Game.ClientRoleInfo.profession);
        }
        _NameLabel.text = Game.ClientRoleInfo.role_name;
        _TitleLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4043);

        if (Game.BattleVSPlayer.RecordInfo == null)
        {
            GameSendMsg.PvAIRecordGet_bw();
        }
    }

    /// <summary>
    /// Every handler added here is removed in OnDisable. The two lists must stay matched, or a
    /// disabled panel keeps receiving events.
    /// </summary>
    void OnEnable()
    {
        Game.BattleVSPlayer.StartArena += OnArenaOpened_bw;
        Game.BattleVSPlayer.ArenaRecord += OnArenaRecord_bw;
        Game.BattleVSPlayer.OverOfArena += OnArenaEnded_bw;
        Game.BattleVSPlayer.ArenaChangedNumber += OnArenaCountChanged_bw;
        Singleton<Game>.Instance.ChangeDiamondEvt += OnDiamondChanged_bw;
        Singleton<Game>.Instance.NetDisconnectEvt += CloseOnDisconnect_bw;
        _VipAddNumBtn.gameObject.SetActiveRecursively(true);
        // The buy button stays visible but is clickable only while the VIP manager allows another
        // purchase.
        if (Game.VipMgr.CanBuyPve())
        {
            _VipAddNumBtn.GetComponentInChildren<UIImageButton>().enable = true;
        }
        else
        {
            _VipAddNumBtn.GetComponentInChildren<UIImageButton>().enable = false;
        }
        _StarStoneLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4031);
        _StarStoneEXLabel.text = Game.ClientRoleInfo.fine_stone.ToString();

        _PKCountLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4007), Game.BattleVSPlayer.ArenaNumber);
        if (Game.ClientRoleInfo.crystal < 0)
        {
            _DiamondLabel.text = "0";
        }
        else
        {
            _DiamondLabel.text = Game.ClientRoleInfo.crystal.ToString();
        }

        _AddBtLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4008);

        _DesignationLabel.text = ExlField_Title.GetTitle(Game.ClientRoleInfo.honor);

        GameSendMsg.PvAIOpen_bw();

        // Slots and rows start hidden; OnArenaOpened_bw and RefreshRecord_bw reveal only those
        // that get data.
        foreach (PVAIRoleInfo_bw role in _Roles)
        {
            role.gameObject.SetActiveRecursively(false);
        }

        foreach (GameObject obj in _BattleInfos)
        {
            obj.SetActiveRecursively(false);
        }
        RefreshRecord_bw();
    }

    void OnDisable()
    {
        Game.BattleVSPlayer.StartArena -= OnArenaOpened_bw;
        Game.BattleVSPlayer.ArenaRecord -= OnArenaRecord_bw;
        Game.BattleVSPlayer.OverOfArena -= OnArenaEnded_bw;
        Game.BattleVSPlayer.ArenaChangedNumber -= OnArenaCountChanged_bw;
        Singleton<Game>.Instance.ChangeDiamondEvt -= OnDiamondChanged_bw;
        Singleton<Game>.Instance.NetDisconnectEvt -= CloseOnDisconnect_bw;
    }

    #endregion
    #region [网络断开回调]
    void CloseOnDisconnect_bw()
    {
        Game.MonitorOpenUIPanel_bw(null, "disconnect");

        Resources.UnloadUnusedAssets();
    }
    #endregion
    #region [绑定钻石改变回调方法]
    void OnDiamondChanged_bw()
    {
        _DiamondLabel.text = Game.ClientRoleInfo.crystal.ToString();
    }
    #endregion
    #region [根据职业选择半身头像]
    /// <summary>
    /// Occupations 0, 1 and 2 map to textures l_half_01, l_half_03 and l_half_02; any other value
    /// assigns a null texture.
    /// </summary>
    void GetTextureByOccupation_bw(int occupation)
    {
        Texture2D tex = null;
        if (occupation == 0)
        {
            tex = Resources.Load("Textures/NPC/half/l_half_01") as Texture2D;
        }
        else if (occupation == 1)
        {
            tex = Resources.Load("Textures/NPC/half/l_half_03") as Texture2D;
        }
        else if (occupation == 2)
        {
            tex = Resources.Load("Textures/NPC/half/l_half_02") as Texture2D;
        }

        _HalfRole.material.mainTexture = tex;
        _HalfRole.MakePixelPerfect();
        _HalfRole.depth = 1;
    }
    #endregion
    #region [竞技场开启时回调方法]
    /// <summary>
    /// Sorts by rank descending, so ranks 3, 7, 5 become 7, 5, 3. Equal ranks also return 1, never
    /// 0.
    /// </summary>
    int PlayerSort(socket_struct.StructPvaiPlayer player1,socket_struct.StructPvaiPlayer player2)
    {
        if (player1.rank > player2.rank)
        {
            return -1;
        }
        return 1;
    }
    /// <summary>
    /// The player's own entry is handled first. OnOrderChanged_bw sets _SOrder and the award text
    /// that the rank label and SetTitle_bw then read. The entry is removed from the caller's list
    /// in place, and the loop breaks right after RemoveAt, so the shifted indices are never used.
    /// </summary>
    public void OnArenaOpened_bw(List<socket_struct.StructPvaiPlayer> players)
    {        
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i].playerInfo.role_id == Game.ClientRoleInfo.role_id)
            {
                OnOrderChanged_bw(players[i].rank);

                _RankLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4030);

                _RankEXLabel.text = _SOrder;

                players.RemoveAt(i);

                SetTitle_bw();

                break;
            }
        }

        // Remaining players, highest rank value first, fill _Roles from slot 0 onward.
        players.Sort(PlayerSort);

        int otherrole = 0;
        foreach (socket_struct.StructPvaiPlayer player in players)
        {
            PVAIRoleInfo_bw role = _Roles[otherrole];
            role.gameObject.SetActiveRecursively(true);
            role.Init_bw(player);


            ++otherrole;
        }
    }

    /// <summary>
    /// Records one more bought attempt, then redraws the count from ArenaNumber; the count argument
    /// is not read.
    /// </summary>
    public void OnArenaCountChanged_bw(int count)
    {
        Game.VipMgr.AddBuyPveNum();
        _PKCountLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4007), Game.BattleVSPlayer.ArenaNumber);
    }

    /// <summary>
    /// Redraws from the cached RecordInfo rather than from the records argument.
    /// </summary>
    public void OnArenaRecord_bw(List<socket_struct.StructPvaiLog> records)
    {
        RefreshRecord_bw();
    }

    /// <summary>
    /// Results 1 and 4 also resend the open request that OnEnable sends.
    /// </summary>
    public void OnArenaEnded_bw(socket_struct.S2CStructPvaiEnd end)
    {
        RefreshRecord_bw();
        if (end.result == 1 || end.result == 4)
        {
            GameSendMsg.PvAIOpen_bw();
        }
    }

    /// <summary>
    /// Does nothing while the panel is inactive or no record is cached. Each record fills the next
    /// row: type 1 uses one text for an unchanged rank and another with the new rank otherwise.
    /// Types 2 and 3 show only the opponent, and type 4 with a negative rank shows fixed text in
    /// place of the rank. Other types show the row with its label unchanged.
    /// </summary>
    private void RefreshRecord_bw()
    {
        if (this.gameObject == null || !this.gameObject.active)
        {
            return;
        }

        if (Game.BattleVSPlayer.RecordInfo == null)
        {
            return;
        }

        int index = 0;
        foreach (socket_struct.StructPvaiLog record in Game.BattleVSPlayer.RecordInfo)
        {
            GameObject obj = _BattleInfos[index];
            obj.SetActiveRecursively(true);
            UILabel label = obj.GetComponentInChildren<UILabel>();

            if (record.type == 1)
            {
                if (record.before_rank == record.rank)
                {
                    label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4037), record.opponent);
                }
                else
                {
                    label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4022), record.opponent, record.rank);
                }
            }
            else if (record.type == 2)
            {
                label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4023), record.opponent);
            }
            else if (record.type == 3)
            {
                label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4024), record.opponent);
            }
            else if (record.type == 4)
            {
                if (record.rank < 0)
                {
                    label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4040), record.opponent, ExlDataMgr.GetText(GCGameText_bw.GC_Text_4038));
                }
                else
                {
                    label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4025), record.opponent, record.rank);
                }
            }

            ++index;
        }
    }

    private void AddArenaCount_bw()
    {
        if (Game.VipMgr.CanBuyPve())
        {
            // Cost rises by 5 per attempt bought today and caps at 200. With 3 bought it is
            // (3+1)*5 = 20; with 50 bought it would be 255, so it is capped at 200.
            int cost = (Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyPvaiCount) + 1) * 5;
            cost = cost > 200 ? 200 : cost;

            MessageBox mesbox = new MessageBox();
            // The purchase request is sent only from the box's confirm callback.
            mesbox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_6004), cost), base.gameObject, () =>
            {
                GameSendMsg.PvAICountAddition_bw();
            }, null);
        }
        else
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9441);
        }
    }

    /// <summary>
    /// Each piece ends with two spaces so several rewards can be concatenated; types outside the
    /// switch add nothing.
    /// </summary>
    private string GetArenaAward_bw(Encourage_bw awardType, string param1, int param2)
    {

        string arenaAward = string.Empty;

        string[] itemIDs;
        int itemID = 0;
        int equipment = 0;
        switch (awardType)
        {
            case Encourage_bw.Experience:
                arenaAward += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3003) + " " + param1 + "  ";
                break;
            case Encourage_bw.Gold:
                arenaAward += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + " " + param1 + "  ";
                break;
            case Encourage_bw.Item:
                // param1 holds comma-separated item ids, and entries that do not parse are
                // skipped. An item is listed only when its UseRole_1 is -1 or equals the bit for
                // the player's profession; for example, profession 2 needs 4. Each item shows its
                // name and xparam2 inside an NGUI colour tag.
                itemIDs = param1.Split(',');
                foreach (string id in itemIDs)
                {
                    itemID = 0;
                    if (int.TryParse(id, out itemID))
                    {
                        equipment = (int)ExlDataMgr.Item.GetField(itemID, ExlField_Item.UseRole_1);
                        if (equipment == -1 || equipment == (1 << Game.ClientRoleInfo.profession))
                        {
                            arenaAward += string.Format("{0}[6fff20]x{1:D}[-]  ", (string)ExlDataMgr.Item.GetField(itemID, ExlField_Item.ItemName), param2);
                        }
                    }
                }
                break;
            case Encourage_bw.RongYu:
                arenaAward += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005) + " " + param1 + "  ";
                break;
            case Encourage_bw.Stone:
                arenaAward += ExlDataMgr.GetText(GCGameText_bw.GC_Text_3006) + " " + param1 + "  ";
                break;

        }

        return arenaAward;
    }

    /// <summary>
    /// Stores the rank and its text, using fixed text when the rank is negative. It then uses the
    /// first CompetReward row whose LvMin..LvMax holds the rank, or the last row if none does, and
    /// concatenates that row's RewardNum rewards. Rank 15 with a row spanning 11 to 20 uses that
    /// row; a rank matching no row falls to the last one.
    /// </summary>
    private void OnOrderChanged_bw(int order)
    {
        _RoleOrder = order;

        _SOrder = order.ToString();

        if (order < 0)
        {
            _SOrder = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4039);
        }

        _StrArenaAward = string.Empty;
        for (int i = 0; i < ExlDataMgr.CompetReward.GetRowCount(); i++)
        {
            int lvMin = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.LvMin);
            int lvMax = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.LvMax);
            if (i == ExlDataMgr.CompetReward.GetRowCount() - 1 || (order >= lvMin && order <= lvMax))
            {
                for (int j = 0; j < ExlField_CompetReward.RewardNum; j++)
                {
                    int type = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.RewardType[j]);

                    string param1 = (string)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Reward_Param1[j]);

                    int num = (int)ExlDataMgr.CompetReward.GetFieldByRowAndNum(i, ExlField_CompetReward.Reward_Param2[j]);

                    _StrArenaAward += GetArenaAward_bw((Encourage_bw)type, param1, num);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Must follow OnOrderChanged_bw, since it reads _SOrder and _StrArenaAward.
    /// </summary>
    private void SetTitle_bw()
    {
        _AwardLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4032), _SOrder, _StrArenaAward);

    }
    #endregion
}
