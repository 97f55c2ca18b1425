/*
 * Client-side state filled from server messages: activity lists and their rewards merged by id,
 * garden counters, gem and glyph slot lookups on items found through Game.ItemPublican, a capped
 * mail list, a queue of bless requests shown one popup at a time, reward text building, a panel
 * opened on network disconnect, and a holder for pet values. Several list updates replace the
 * entry with a matching id and append when none matches. The glyph colour and max-value checks
 * take their value bounds from the DevilRefresh table. When given an item id, they also depend on
 * the equip id and refine slot set earlier through EquipInit and InitSlitFlag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using socket_struct;

#region 天尊配置（服务器发数据）
public class GBNewActivity_bw
{
    public List<StructActivityInfo> GBDayLoginList = new List<StructActivityInfo>();
    public List < StructActivityInfo > GBDayOnlineAcyList = new List<StructActivityInfo>();
    public List<StructActivityReward> GBDayOnLineReward = new List<StructActivityReward>();
    public int DayLoginRewardId;
    public StructActivityInfo GBDayLoginActy;
    public StructActivityInfo GBDayOnLineActy;
    /// <summary>
    /// Records the entry as the latest one and also appends it to the history list. Nothing is
    /// deduplicated, so sending the same activity twice stores it twice.
    /// </summary>
    public void GBNewActyDayLogin(StructActivityInfo GBDaylogin)
    {
        this.GBDayLoginActy = GBDaylogin;
        this.GBDayLoginList.Add(GBDaylogin);
    }

    /// <summary>
    /// Works like GBNewActyDayLogin: the latest entry goes in GBDayOnLineActy and is appended to
    /// GBDayOnlineAcyList.
    /// </summary>
    public void GBNewActyOnline(StructActivityInfo GBDayOnLine)
    {
        this.GBDayOnLineActy = GBDayOnLine;
        this.GBDayOnlineAcyList.Add(GBDayOnLine);
    }
    public void GBNewActyReward(List<StructActivityReward> GBAwardList)
    {
        // A new list is built instead of keeping the caller's list, so later changes to the
        // argument list's membership don't show here. The reward objects themselves are shared,
        // not copied.
        this.GBDayOnLineReward = new List<StructActivityReward>();
        foreach (StructActivityReward GBAwards in GBAwardList)
        {
            GBDayOnLineReward.Add(GBAwards);
        }
    }





#endregion
}
// 日常活动
public class GBullManager_bw
{
    public List<StructActivityInfo> GBActivityListsz = new List<StructActivityInfo>();
    public List<StructActivityRewards> GBActAwardListsz = new List<StructActivityRewards>();
    public int PvaiRoleRank;
    public S2CCheckVersion CheckVersions;
    public bool CkVersion;
    public bool Version;

    /// <summary>
    /// Walks from the end so that RemoveAt doesn't shift an unvisited element into the current
    /// index. Every entry with the id is removed, not just the first.
    /// </summary>
    public void RemoveActivitys(int ActivityId)
    {
        for (int i = GBActivityListsz.Count - 1; i >= 0; i--)
        {
            if (GBActivityListsz[i].activityId == ActivityId)
            {
                GBActivityListsz.RemoveAt(i);
            }
        }
    }
    public void PvaiRank(int pvairankzs)
    {
        this.PvaiRoleRank = pvairankzs;
    }
    /// <summary>
    /// Merges a server batch into GBActivityListsz one entry at a time by activityId. Existing
    /// activities are replaced and new ones are appended in batch order.
    /// </summary>
    public void GBActivityInfo(List<StructActivityInfo> GBActList)
    {
        foreach (StructActivityInfo actinfolist in GBActList)
        {
            Activityinfo(actinfolist.activityId, actinfolist);
        }
    }

    /// <summary>
    /// Overwrites every stored entry whose id matches, counting the hits, and appends only when the
    /// count stays 0. For example, with stored ids [3, 5] and incoming id 5, index 1 is replaced.
    /// Incoming id 7 gives [3, 5, 7].
    /// </summary>
    void Activityinfo(int activityId, StructActivityInfo Actinfoss)
    {
        int IndexNumber = 0;
        for (int i = 0; i < this.GBActivityListsz.Count; i++)
        {
            if (GBActivityListsz[i].activityId == activityId)
            {
                GBActivityListsz[i] = Actinfoss;
                IndexNumber++;
            }
        }
        if (IndexNumber == 0)
        {
            this.GBActivityListsz.Add(Actinfoss);
        }
    }
    /// <summary>
    /// For each incoming activity, the reward states are merged into every stored entry with the
    /// same activityId. When none matches, the incoming object itself is appended and kept by
    /// reference.
    /// </summary>
    public void GBActivityRewards(List<StructActivityRewards> GBActAwardList)
    {
        foreach (StructActivityRewards actawardinfo in GBActAwardList)
        {
            bool found = false;
            foreach (var actAward in GBActAwardListsz)
            {
                if (actAward.activityId == actawardinfo.activityId)
                {
                    SetAwardListState(actAward.rewards, actawardinfo.rewards);
                    found = true;
                }
            }
            if (!found)
            {
                GBActAwardListsz.Add(actawardinfo);
            }
        }

    }

    /// <summary>
    /// A null incoming list is ignored, so a partial update never clears stored rewards.
    /// </summary>
    void SetAwardListState(List<StructActivityReward> rewardList, List<StructActivityReward> rewardListValue)
    {
        if (rewardListValue == null)
        {
            return;
        }
        foreach (var reward in rewardListValue)
        {
            SetAwardListState(rewardList, reward);
        }
    }

    /// <summary>
    /// Copies only rewardState onto the first stored reward with the same rewardId. Other fields of
    /// the stored reward keep their old values. A reward id not yet stored is appended as the
    /// incoming object. Null stored entries are skipped.
    /// </summary>
    void SetAwardListState(List<StructActivityReward> rewardList, StructActivityReward awardValue)
    {
        if (awardValue == null)
        {
            return;
        }
        foreach (var award in rewardList)
        {
            if (award != null && award.rewardId == awardValue.rewardId)
            {
                (award.rewardState) = awardValue.rewardState;
                return;
            }
        }
        rewardList.Add(awardValue);
    }
}

#region 果木种植（服务器发数据）
public class GardenManager
{
    public int FlowerSeeds;
    public int Flower;
    public int Grass;
    public int FirstFlowerGrowTime;
    /// <summary>
    /// Only flower_seeds is read from the message. Flower and Grass are set separately through
    /// FlowerLv and GrassLV.
    /// </summary>
    public void FlowerSeedNumber(StructGarden req)
    {
        this.FlowerSeeds = req.flower_seeds;
    }
    public void FlowerLv(int floLv)
    {
        this.Flower = floLv;
    }
    public void GrassLV(int garLv)
    {
        this.Grass = garLv;
    }

}
#endregion
public class GemManager_bw
{
    /// <summary>
    /// The item id chosen through GemSlit or CurEqipItemID.
    /// </summary>
    private long gGemPropId;
    /// <summary>
    /// Backs LayinIndex. It starts at -1, which matches no slot until a caller sets it.
    /// </summary>
    private int gSlitFlag = -1;

    private ClientItem gFoundProp3;
    private ClientItem gFoundProp2;
    private ClientItem gFoundProp1;
    private ClientItem gFoundProp;

    /// <summary>
    /// Returns _HasBeOpened of the first slot whose _SlotID equals index. It returns false when the
    /// item isn't found or no slot has that id.
    /// </summary>
    public bool GemCommon(long gproid, int index)
    {
        bool GemZs = false;
        ClientItem gemSlotProzs = null;
        Game.ItemPublican.LocateItemData_bw(gproid, out gemSlotProzs);
        if (gemSlotProzs != null)
        {
            for (int j = 0; j < gemSlotProzs.Mutable.Slots.Length; j++)
            {
                if (gemSlotProzs.Mutable.Slots[j]._SlotID == index)
                {
                    GemZs = gemSlotProzs.Mutable.Slots[j]._HasBeOpened;
                    break;
                }
            }
        }

        return GemZs;
    }
    /// <summary>
    /// Counts every opened slot on the item, whatever its id. An unknown item gives 0.
    /// </summary>
    public int GemFlogCount(long gproid)
    {
        int GemCount = 0;
        ClientItem gemCountProzs = null;
        Game.ItemPublican.LocateItemData_bw(gproid, out gemCountProzs);
        if (gemCountProzs != null)
        {
            for (int j = 0; j < gemCountProzs.Mutable.Slots.Length; j++)
            {
                if (gemCountProzs.Mutable.Slots[j]._HasBeOpened)
                {
                    GemCount += 1;
                }
            }
        }

        return GemCount;
    }
    /// <summary>
    /// Returns the _ItemID placed in the slot with the given _SlotID. It returns 0 when the item or
    /// slot is missing, so a caller can't tell an empty slot from a missing one by this value.
    /// </summary>
    public int GemPropFit(long propid, int index)
    {
        int IntValue = 0;
        ClientItem gemproFit = null;
        Game.ItemPublican.LocateItemData_bw(propid, out gemproFit);
        if (gemproFit != null)
        {
            for (int j = 0; j < gemproFit.Mutable.Slots.Length; j++)
            {
                if (gemproFit.Mutable.Slots[j]._SlotID == index)
                {
                    IntValue = gemproFit.Mutable.Slots[j]._ItemID;
                    break;
                }
            }
        }
        return IntValue;
    }
    /// <summary>
    /// A null item leaves the previous CurEqipItemID in place.
    /// </summary>
    public void GemSlit(ClientItem prop)
    {
        if (prop != null)
        {
            this.CurEqipItemID = prop._ItemID;
        }
    }
    /// <summary>
    /// Forwards to the gem UI only when the panel is currently in the scene. Otherwise the call
    /// does nothing.
    /// </summary>
    public void GemLayIn(ClientItem prop)
    {
        LoadGemStoneUI_bw gemStrongui = GemUI();
        if (gemStrongui != null)
        {
            gemStrongui.SetGemLayIn_bw(prop);
        }
    }
    public void FoundGem(ClientItem prop)
    {
        LoadGemStoneUI_bw gemStrongui = GemUI();
        if (gemStrongui != null)
        {
            gemStrongui.SetGemCompose_bw(prop);
        }
    }

    /// <summary>
    /// Finds the scene object named "StrongPanel" and searches it and its children for the
    /// component. It returns null if either is absent, so every caller must check for null.
    /// </summary>
    public static LoadGemStoneUI_bw GemUI()
    {
        LoadGemStoneUI_bw result = null;
        GameObject GemObj = GameObject.Find("StrongPanel");
        if (GemObj != null)
        {
            result = GemObj.GetComponentInChildren<LoadGemStoneUI_bw>();
        }
        return result;
    }

    public int LayinIndex
    {
        get { return gSlitFlag; }
        set
        {
            gSlitFlag = value;
        }
    }
    public ClientItem ComposeItem3
    {
        get { return gFoundProp3; }
        set
        {
            gFoundProp3 = value;
        }
    }
    public ClientItem ComposeItem2
    {
        get { return gFoundProp2; }
        set
        {
            gFoundProp2 = value;
        }
    }

    public ClientItem ComposeItem1
    {
        get { return gFoundProp1; }
        set
        {
            gFoundProp1 = value;
        }
    }

    public ClientItem ComposeItem
    {
        get { return gFoundProp; }
        set
        {
            gFoundProp = value;
        }
    }
    public long CurEqipItemID
    {
        get
        {
            return gGemPropId;
        }
        set
        {
            gGemPropId = value;
        }
    }
}
public class GlyphsManager_bw
{
    #region 怒神

    /// <summary>
    /// The refine type stored by InitSlitFlag and exposed as XiLianType.
    /// </summary>
    private Enum_XiLian_Type gslitIndex;

    long gCarryRPropid;
    int gCarryFlag;
    long gCarryPropid;

    long gSlitPropid;
    /// <summary>
    /// The refine slot index. It starts at -1, and GlyProp passes this value to GlyFlagnews as the
    /// hole to look up.
    /// </summary>
    int gSlitFlag = -1;

    /// <summary>
    /// The equip whose rune slots GlyphsEffect reads. It starts at -1 until EquipInit runs.
    /// </summary>
    long glyEquipid = -1;

    /// <summary>
    /// Picks a tint for attribute value g from the DevilRefresh row whose Buff equals ind. The min
    /// and max column pair depends on the item's quality: 4, 5 or 6. For any other quality, min and
    /// max both stay 0. The range is cut into thirds with integer division. Example: min 10 and max
    /// 40 give d = 10, so 10–20 is green, 21–30 is blue, 31–39 is purple and 40 or more is lemon.
    /// Values below min stay white.
    /// </summary>
    public UnityEngine.Color GetColor(long propid, int ind, int g)
    {
        UnityEngine.Color c = UnityEngine.Color.white;

        ClientItem gs = GlyProp(propid);
        ExlRow_bw DevilRefre = GlyphsEff(ind);
        if (DevilRefre != null && gs != null)
        {
            int max = 0, min = 0;
            if (gs.GetItemQualityValue_bw() == 4)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max);
                min = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Min);
            }
            else if (gs.GetItemQualityValue_bw() == 5)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max1);
                min = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Min1);
            }
            else if (gs.GetItemQualityValue_bw() == 6)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max2);
                min = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Min2);
            }

            int d = (max - min) / 3;
            if (g >= min && g <= min + d)
            {
                c = UnityEngine.Color.green;
            }
            else if (g > min + d && g <= min + 2 * d)
            {
                c = ClientItemInfo._BlueTint;
            }
            else if (g > min + 2 * d && g < max)
            {
                c = ClientItemInfo._PurpleTint;
            }
            else if (g >= max)
            {
                c = ClientItemInfo._Lemon;
            }
        }
        return c;
    }

    /// <summary>
    /// Same banding as the item-id overload, but the quality comes in directly as glzs. Here only g
    /// equal to max gets lemon, so a value above max stays white.
    /// </summary>
    public UnityEngine.Color GetColor(int glzs, int ind, int g)
    {
        UnityEngine.Color c = UnityEngine.Color.white;

        ExlRow_bw DevilRefre = GlyphsEff(ind);
        if (DevilRefre != null)
        {
            int max = 0, min = 0;
            if (glzs == 4)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max);
                min = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Min);
            }
            else if (glzs == 5)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max1);
                min = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Min1);
            }
            else if (glzs == 6)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max2);
                min = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Min2);
            }

            int d = (max - min) / 3;
            if (g >= min && g <= min + d)
            {
                c = UnityEngine.Color.green;
            }
            else if (g > min + d && g <= min + 2 * d)
            {
                c = ClientItemInfo._BlueTint;
            }
            else if (g > min + 2 * d && g < max)
            {
                c = ClientItemInfo._PurpleTint;
            }
            else if (g == max)
            {
                c = ClientItemInfo._Lemon;
            }
        }
        return c;
    }

    /// <summary>
    /// True only when g equals the max column for quality Glz. A missing row, or a quality other
    /// than 4, 5 or 6, gives false unless g is 0.
    /// </summary>
    public bool IsGlyMaxAttr(int Glz, int ind, int g)
    {
        bool maxPro = false;
        ExlRow_bw DevilRefre = GlyphsEff(ind);
        if (DevilRefre != null)
        {
            int max = 0;
            if (Glz == 4)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max);
            }
            else if (Glz == 5)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max1);
            }
            else if (Glz == 6)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max2);
            }

            if (max == g)
            {
                maxPro = true;
            }
        }

        return maxPro;
    }

    /// <summary>
    /// Same check as the int overload, with the quality read from the item GlyProp returns. It is
    /// false if the item or the row isn't found.
    /// </summary>
    public bool IsGlyMaxAttr(long propid, int ind, int g)
    {
        bool maxPro = false;

        ClientItem gs = GlyProp(propid);
        ExlRow_bw DevilRefre = GlyphsEff(ind);
        if (DevilRefre != null && gs != null)
        {
            int max = 0;
            if (gs.GetItemQualityValue_bw() == 4)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max);
            }
            else if (gs.GetItemQualityValue_bw() == 5)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max1);
            }
            else if (gs.GetItemQualityValue_bw() == 6)
            {
                max = (int)DevilRefre.GetRowField(ExlField_DevilRefresh.Rise_Max2);
            }

            if (max == g)
            {
                maxPro = true;
            }
        }

        return maxPro;
    }

    /// <summary>
    /// Linear scan of DevilRefresh for the first row whose Buff column equals ind. It returns null
    /// when none matches.
    /// </summary>
    private ExlRow_bw GlyphsEff(int ind)
    {
        ExlRow_bw DevilRefre = null;
        for (int i = 0; i < ExlDataMgr.DevilRefresh.GetRowCount(); i++)
        {
            ExlRow_bw row = ExlDataMgr.DevilRefresh.GetRowByNum(i);
            if (row != null)
            {
                int buff = (int)row.GetRowField(ExlField_DevilRefresh.Buff);
                if (buff == ind)
                {
                    DevilRefre = row;
                    break;
                }
            }
        }
        return DevilRefre;
    }

    /// <summary>
    /// For the current equip, this builds a fresh item from the glyph in the hole CurXiLianSlot. So
    /// the result depends on EquipInit and InitSlitFlag having run first, and it is null if that
    /// hole is empty. Any other id is looked up and cloned, so callers can't change the stored item
    /// through it.
    /// </summary>
    public ClientItem GlyProp(long propid)
    {
        ClientItem prop = null;
        if (propid == this.CurEqipID)
        {
            StructGlyphsHole gsHole = GlyFlagnews(this.CurEqipID, this.CurXiLianSlot);
            if (gsHole != null)
            {
                ClientItem cp = new ClientItem();
                cp.Init(gsHole.glyphsId, 0, 0, string.Empty, true);
                prop = cp;
            }
        }
        else
        {
            ClientItem cp = null;
            Game.ItemPublican.LocateItemData_bw(propid, out cp);
            if (cp != null)
            {
                prop = cp.Clone_bw();
            }
        }
        return prop;
    }

    /// <summary>
    /// Counts the distinct Devil ID values among the equip's rune slots that share the DevilId of
    /// row flag. Example: if slots hold glyphs with IDs 11, 11 and 12, all with the same DevilId,
    /// the result is 2. It returns 0, not -1, when the row, the equip or its slots are missing.
    /// </summary>
    public int GlyphsEffect(int flag)
    {
        int effCount = -1;
        ArrayList list = new ArrayList();
        ExlRow_bw row = ExlDataMgr.Devil.GetRowByIndex(flag);
        if (row != null)
        {
            int devil = (int)row.GetRowField(ExlField_Devil.DevilId);
            ClientItem cp = GlyphsEquipProp();
            if (cp != null && cp._RuneSlotList != null)
            {
                for (int i = 0; i < cp._RuneSlotList.Count; i++)
                {
                    StructGlyphsHole gsHole = cp._RuneSlotList[i];
                    ExlRow_bw row2 = ExlDataMgr.Devil.GetRowByIndex(gsHole.glyphsId);
                    if (row2 != null)
                    {
                        int runeIndex = (int)row2.GetRowField(ExlField_Devil.ID);
                        int runeDevil = (int)row2.GetRowField(ExlField_Devil.DevilId);
                        if (devil == runeDevil && !list.Contains(runeIndex))
                        {
                            list.Add(runeIndex);
                        }
                    }
                }
            }
        }
        effCount = list.Count;
        return effCount;
    }

    /// <summary>
    /// Returns the DevilId column of row flag, or -1 when the table has no such row.
    /// </summary>
    public int GlyFlagid(int flag)
    {
        int s = -1;
        ExlRow_bw row = ExlDataMgr.Devil.GetRowByIndex(flag);
        if (row != null)
        {
            s = (int)row.GetRowField(ExlField_Devil.DevilId);
        }
        return s;
    }

    /// <summary>
    /// Applies a server slot update to the item's rune slots. It replaces the first slot with the
    /// same hole number, appends when none matches, and creates the list when it is null. It does
    /// nothing if the item isn't found.
    /// </summary>
    public void FlagUp(S2CStructGlyphsHole GlyphsHole)
    {
        ClientItem cp = null;
        Game.ItemPublican.LocateItemData_bw(GlyphsHole.equip_id, out cp);
        if (cp != null)
        {
            if (cp._RuneSlotList != null)
            {
                bool isExit = false;
                for (int i = 0; i < cp._RuneSlotList.Count; i++)
                {
                    if (cp._RuneSlotList[i].hole == GlyphsHole.glyphs_hole.hole)
                    {
                        isExit = true;
                        cp._RuneSlotList[i] = GlyphsHole.glyphs_hole;
                        break;
                    }
                }

                if (!isExit)
                {
                    cp._RuneSlotList.Add(GlyphsHole.glyphs_hole);
                }
            }
            else
            {
                cp._RuneSlotList = new List<StructGlyphsHole>();
                cp._RuneSlotList.Add(GlyphsHole.glyphs_hole);
            }
        }
    }

    /// <summary>
    /// Returns the first slot on the item whose hole equals index. It returns null when the item,
    /// its slot list or that hole is missing.
    /// </summary>
    public StructGlyphsHole GlyFlagnews(long propid, int index)
    {
        StructGlyphsHole gsHole = null;
        ClientItem cp = null;
        Game.ItemPublican.LocateItemData_bw(propid, out cp);
        if (cp == null || cp._RuneSlotList == null)
        {
            return gsHole;
        }
        for (int i = 0; i < cp._RuneSlotList.Count; i++)
        {
            if (cp._RuneSlotList[i].hole == index)
            {
                gsHole = cp._RuneSlotList[i];
                break;
            }
        }
        return gsHole;
    }

    /// <summary>
    /// Removes only the first slot with that hole number. An unknown item or hole is ignored.
    /// </summary>
    public void GoFlagup(long propid, int index)
    {
        ClientItem cp = null;
        Game.ItemPublican.LocateItemData_bw(propid, out cp);
        if (cp != null && cp._RuneSlotList != null)
        {
            for (int i = 0; i < cp._RuneSlotList.Count; i++)
            {
                if (cp._RuneSlotList[i].hole == index)
                {
                    cp._RuneSlotList.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Reads the weapon slot of the player's equipment bag and passes its id to
    /// Game.RuneMgr.EquipInit. It passes -1 when no weapon is equipped.
    /// </summary>
    public void Init()
    {
        ClientItem mw = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
        if (mw != null)
        {
            Game.RuneMgr.EquipInit(mw._ItemID);
        }
        else
        {
            Game.RuneMgr.EquipInit(-1);
        }
    }

    /// <summary>
    /// Sets the same fields that CurHerirageItemID and CurHeritageSlot expose.
    /// </summary>
    public void GlyCarryInit(long propid, int index)
    {
        this.gCarryPropid = propid;
        this.gCarryFlag = index;
    }

    public long HeritageRightItemID
    {
        get { return gCarryRPropid; }
        set
        {
            gCarryRPropid = value;
        }
    }
    public int CurHeritageSlot
    {
        get { return gCarryFlag; }
        set
        {
            gCarryFlag = value;
        }
    }
    public long CurHerirageItemID
    {
        get
        {
            return gCarryPropid;
        }
        set
        {
            gCarryPropid = value;
        }
    }
    #endregion
    #region 洗炼
    /// <summary>
    /// Sets item, slot and type together. GlyProp and the colour checks then read CurXiLianSlot
    /// from this.
    /// </summary>
    public void InitSlitFlag(long propid, int index, Enum_XiLian_Type t)
    {
        this.CurXiLianItemID = propid;
        gSlitFlag = index;
        gslitIndex = t;
    }
    public Enum_XiLian_Type XiLianType
    {
        get { return gslitIndex; }
        set
        {
            gslitIndex = value;
        }
    }
    public int CurXiLianSlot
    {
        get { return gSlitFlag; }
        set
        {
            gSlitFlag = value;
        }
    }
    public long CurXiLianItemID
    {
        get { return gSlitPropid; }
        set
        {
            gSlitPropid = value;
        }
    }
    #endregion
    #region 怒神

    public void EquipInit(long e_id)
    {
        glyEquipid = e_id;
    }
    /// <summary>
    /// Looks up the item for glyEquipid on each call. With the initial -1, the lookup finds
    /// whatever the item store returns for that id.
    /// </summary>
    public ClientItem GlyphsEquipProp()
    {
        ClientItem cp = null;
        Game.ItemPublican.LocateItemData_bw(glyEquipid, out cp);
        return cp;
    }
    public long CurEqipID
    {
        get
        {
            return glyEquipid;
        }
        set
        {
            glyEquipid = value;
        }
    }
    #endregion
}
// 邮件
public class InforManager_bw
{
    public List<socket_struct.StructMail> InforListzs = new List<socket_struct.StructMail>();

    /// <summary>
    /// Adds mails from a batch whose mailId isn't stored yet. Mails already present are kept as
    /// they are and are not replaced by the new copy.
    /// </summary>
    public void InfoerEMail(List<StructMail> infoerList)
    {
        foreach (StructMail actinfolist in infoerList)
        {
            this.Email_info(actinfolist.mailId, actinfolist);
        }
    }
    /// <summary>
    /// Counts matches only to decide whether to append. New mails go to the end of the list, unlike
    /// InfoerNewEMail, which puts them in front.
    /// </summary>
    void Email_info(int mailId, socket_struct.StructMail emailfoss)
    {
        int IndexNumber = 0;
        foreach (var infoItem in InforListzs)
        {
            if (infoItem.mailId == mailId)
            {
                IndexNumber++;
            }
        }
        if (IndexNumber == 0)
        {
            this.InforListzs.Add(emailfoss);
        }
    }
    /// <summary>
    /// Always puts the new mail first. At 10 or more entries it first drops the one at index 9.
    /// Example: with 10 mails, index 9 goes and the new one is inserted at 0, so the count stays
    /// 10. A list grown past 10 by InfoerEMail keeps its size rather than shrinking to 10.
    /// </summary>
    public void InfoerNewEMail(StructMail newEmail)
    {
        if (InforListzs.Count >= 10)
        {
            InforListzs.RemoveAt(9);
            InforListzs.Insert(0, newEmail);
        }
        else
        {
            InforListzs.Insert(0, newEmail);
        }
    }
}
public class CLamp
{
    /// <summary>
    /// Raised by DoUpdateLampExp with the raw string it receives. The string is not parsed here.
    /// </summary>
    public delegate void OnUpdateLampExp(string data);
    public event OnUpdateLampExp UpdateLampExp;

    public delegate void OnAchieveMoney(int moneys);
    public event OnAchieveMoney AchieveMoney;

    public delegate void OnLampLeftTime(float time);
    public event OnLampLeftTime LampLeftTime;

    private int m_lampExp; // 清池值(当前清池值中的数值 经过清池后会掉回为0)
    private float m_leftCDTime; // 清池CD剩余时间, 客户端只用作显示
    private int m_canWishCount; // 充值后可许愿次数 客户端只用作显示
    private int m_money; // 铜钱
    private bool m_bBlessMsgShow;
    public int Money
    {
        get { return m_money; }
        set { m_money = value; }
    }

    /// <summary>
    /// Clears the lamp value, CD time and wish count. Money and the bless request queue are left
    /// unchanged.
    /// </summary>
    public void Reset()
    {
        m_lampExp = 0;
        m_leftCDTime = 0f;
        m_canWishCount = 0;
    }

    public int LampExp1
    {
        get { return m_lampExp; }
        set { m_lampExp = value; }
    }

    // 清池CD剩余时间, 客户端只用作显示
    public float LeftCDTime
    {
        get { return m_leftCDTime; }
        set { m_leftCDTime = value; }
    }

    // 充值后可许愿次数 客户端只用作显示
    public int CanWishCount
    {
        get { return m_canWishCount; }
        set { m_canWishCount = value; }
    }

    public void DoUpdateLampExp(string data)
    {
        if (this.UpdateLampExp != null)
        {
            this.UpdateLampExp(data);
        }
    }

    /// <summary>
    /// Stores the amount before raising the event, so handlers that read Money see the new value.
    /// </summary>
    public void DoAchieveMoney(int moneys)
    {
        this.Money = moneys;
        if (this.AchieveMoney != null)
        {
            this.AchieveMoney(moneys);
        }
    }

    /// <summary>
    /// Updates the stored CD time first, then notifies listeners with the same value.
    /// </summary>
    public void DoLampLeftTime(float time)
    {
        m_leftCDTime = time;
        if (this.LampLeftTime != null)
        {
            this.LampLeftTime(time);
        }

    }
    /// <summary>
    /// Queue of names waiting to be shown, oldest first. It is created on the first request.
    /// </summary>
    public List<string> _BlessReqList;
    /// <summary>
    /// Queues the name and tries to show it. If a popup is already open, the name waits until that
    /// popup closes.
    /// </summary>
    public void RecGodLampBlessReq(string name)
    {
        if (_BlessReqList == null)
        {
            _BlessReqList = new List<string>();
        }
        _BlessReqList.Add(name);
        this.ShowBlessReqMessageBox();
    }

    /// <summary>
    /// Shows at most one popup at a time, using m_bBlessMsgShow, for the front of the queue. If
    /// "MainUIPanel" isn't in the scene, nothing opens and the flag stays false, so the queue is
    /// kept for the next call. Each button clears the flag and calls this method again, which walks
    /// through the queue one popup after another.
    /// </summary>
    public void ShowBlessReqMessageBox()
    {
        if (_BlessReqList != null && _BlessReqList.Count > 0)
        {
            if (!m_bBlessMsgShow)
            {
                MessageBox msgBox = new MessageBox();
                string curname = _BlessReqList[0];
                string msg = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9201), curname);
                GameObject win = GameObject.Find("MainUIPanel");
                if (win != null)
                {
                    m_bBlessMsgShow = true;
                    msgBox.Show(msg, win, delegate
                    {
                        // Removes by name, which drops the first entry equal to curname. Accepting
                        // also sends a bless to that friend.
                        _BlessReqList.Remove(curname);
                        m_bBlessMsgShow = false;
                        GameSendMsg.SendBlessToFriend(curname);
                        ShowBlessReqMessageBox();
                    },
                    delegate
                    {
                        // Cancel drops the front entry without sending anything.
                        _BlessReqList.RemoveAt(0);
                        m_bBlessMsgShow = false;
                        ShowBlessReqMessageBox();
                    }
                    );
                }
            }
        }
    }


    /// <summary>
    /// Shows the text for table entry 9122 followed by the reward list in an auto-closing box on
    /// the main UI panel.
    /// </summary>
    public void OnGetLampAward(List<StructReward> pbawards)
    {
        string data = ExlDataMgr.GetText(9122) + " ";
        data += CLamp.BuildStrByPBAward(pbawards) + "\n";
        GameObject win = GameObject.Find("MainUIPanel");
        AutoMessageBox msgBox = new AutoMessageBox();
        msgBox.Show(data, string.Empty, win, win, -200);
    }

    /// <summary>
    /// Joins each reward's text with commas and strips the final comma. An empty list gives an
    /// empty string. A reward of unknown type adds an empty piece, so its comma stays.
    /// </summary>
    public static string BuildStrByPBAward(List<StructReward> pbawards)
    {
        string str = string.Empty;

        foreach (StructReward aw in pbawards)
        {
            str += CLamp.BuildStrByAAward(aw);
            str += ",";
        }
        if (str.Length == 0)
        {
            return str;
        }
        return str.Substring(0, str.Length - 1);
    }

    /// <summary>
    /// Types 1, 2 and 4–8 give table text wrapped in a fixed colour tag pair followed by "x" and
    /// arg1. Type 3 builds a temporary item from arg1, uses its coloured name, and shows arg2 as
    /// the count. Any other type returns an empty string.
    /// </summary>
    public static string BuildStrByAAward(StructReward aw)
    {
        string str = string.Empty;
        if (aw.type == 1)
            str += ("[aaaa00]" + ExlDataMgr.GetText(3003) + "[-]" + string.Format("x{0:d}", aw.arg1));
        else if (aw.type == 2)
            str += ("[aaaa00]" + ExlDataMgr.GetText(3004) + "[-]" + string.Format("x{0:d}", aw.arg1));
        else if (aw.type == 4)
            str += ("[aaaa00]" + ExlDataMgr.GetText(3005) + "[-]" + string.Format("x{0:d}", aw.arg1));
        else if (aw.type == 3)
        {
            ClientItem cp = new ClientItem();
            cp.InitData_bw((int)aw.arg1);
            str += (cp.GetItemNameDoColored_bw() + "x" + aw.arg2);
        }
        else if (aw.type == 5) // 仙丹
        {
            str += ("[aaaa00]" + ExlDataMgr.GetText(4031) + "[-]" + string.Format("x{0:d}", aw.arg1));
        }
        else if (aw.type == 6)  // 银两
        {
            str += ("[aaaa00]" + ExlDataMgr.GetText(7006) + "[-]" + string.Format("x{0:d}", aw.arg1));
        }
        else if (aw.type == 7)  // 贡献
        {
            str += ("[aaaa00]" + ExlDataMgr.GetText(6005) + "[-]" + string.Format("x{0:d}", aw.arg1));
        }
        else if (aw.type == 8)	// 仙缘
        {
            str += ("[aaaa00]" + ExlDataMgr.GetText(43) + "[-]" + string.Format("x{0:d}", aw.arg1));
        }

        return str;
    }
}
#region 断开连接
public class Disconnect : UnityEngine.MonoBehaviour
{
    void Update()
    {
    }
    /// <summary>
    /// The handler is added on enable and removed on disable, so the panel opens only while this
    /// component is active. Removing a newly built delegate works because delegates compare equal
    /// by target and method.
    /// </summary>
    void OnEnable()
    {
        Singleton<Game>.Instance.NetDisconnectEvt += new Game.DisconnectDelegate(CloseOnDisconnect);
    }
    void OnDisable()
    {
        Singleton<Game>.Instance.NetDisconnectEvt -= new Game.DisconnectDelegate(CloseOnDisconnect);
    }
    /// <summary>
    /// Opens the "disconnect" UI panel, then frees assets that are no longer referenced.
    /// </summary>
    void CloseOnDisconnect()
    {
        Game.MonitorOpenUIPanel_bw(null, "disconnect");
        Resources.UnloadUnusedAssets();
    }
}
#endregion
#region 宠物
// 宠物
public class PetanimalManager
{
    /// <summary>
    /// Plain public fields. This class has no methods that read or change them.
    /// </summary>
    public int petState;
    public int petJie;
    public int petBlessing;
    public int petBlessingOil;
    public int petDanYao;
    public float petMing = 0.06f;
    public float petLiliang = 0.014f;
    public float petZhili = 0.008f;
    public float petJueji = 0.011f;
    public float petShanghai = 0.006f;
    public string[] modifyList;
    public string PanelPrefabPath;


}
#endregion
