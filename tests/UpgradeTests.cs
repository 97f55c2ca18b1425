/*
 * Checks the rune, role, training, skill and smash screens by building on EngineHost only the
 * objects each screen's scripts read. Server frames are fed through TestScene.Push, clicks go
 * through SendMessage, and requests are read back from a local Server. Items and rune holes come
 * from the same create, place and glyph frames the server sends, so the screens read them from
 * Game's managers. The constructor starts a new game and subscribes a collector of centre prompts.
 * Dispose unsubscribes it, resets the engine, closes the socket and stops the server when a test
 * connected, and fails the test if the engine logged errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// upgrade: rune refine (XiLian) and heritage buttons, role detail, training option and train, skill detail popup,
// smash-in effect. The host builds only the objects each job's code reads; requests are checked at the server stand-in.
public class UpgradeTests : IDisposable
{
    /// <summary>
    /// Stays null in tests that never call Connect; Dispose uses that to skip closing the socket
    /// and stopping a server.
    /// </summary>
    Server _server;
    /// <summary>
    /// Centre prompt texts in arrival order; tests compare the whole list, so an extra prompt also
    /// fails them.
    /// </summary>
    readonly List<string> _centre = new List<string>();
    /// <summary>
    /// Held in a field so Dispose removes the very delegate the constructor added. Game.Instance
    /// lives for the whole process, so a leftover handler would keep filling a finished test's
    /// list.
    /// </summary>
    readonly Game.DisplayPromptCenterDelegate _onCentre;

    public UpgradeTests()
    {
        // Reloads the tables and clears role and item state so that every test starts from the
        // same data.
        NewGame();
        _onCentre = (id, txt, color) => _centre.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += _onCentre;
    }

    public void Dispose()
    {
        Game.Instance.DisplayPromptCenterEvt -= _onCentre;
        // The errors are copied before Reset and asserted last. The socket and server cleanup
        // above therefore runs even when the test leaves engine errors.
        List<Exception> errors = new List<Exception>(EngineHost.Errors);
        EngineHost.Reset();
        if (_server != null)
        {
            Game.ClientNetWork.SocketClose();
            _server.Stop();
        }
        Assert.Empty(errors);
    }

    /// What the callback objects of the scene receive.
    class Receiver : MonoBehaviour
    {
        /// <summary>
        /// Records each callback name in the order SendMessage delivers it, so tests can check
        /// which handlers ran and in what order.
        /// </summary>
        public List<string> Got = new List<string>();
        void OnUnloadRuneItem_bw() { Got.Add("OnUnloadRuneItem_bw"); }
        void OnHit() { Got.Add("OnHit"); }
        void OnSmashEnd() { Got.Add("OnSmashEnd"); }
    }

    /// Connects Game's socket to a fresh server stand-in.
    void Connect()
    {
        _server = ConnectServer();
    }

    List<Server.Request> Received(int n)
    {
        // Polls up to 200 times at 10 ms, about two seconds, for at least n requests. The extra 30
        // ms lets a further request arrive, so a test can see that no more came. With n at 0 the
        // loop ends at once and only the pause remains.
        for (int i = 0; i < 200 && _server.Received().Count < n; i++)
        {
            Thread.Sleep(10);
        }
        Thread.Sleep(30);
        return _server.Received();
    }

    /// <summary>
    /// One attribute line of a rune hole: its id, lock state, effect id and value. The tests use
    /// lock states 0, 1 and 2.
    /// </summary>
    static StructGlyphsInfo Info(int infoId, int locked, int effect, int value)
    {
        return new StructGlyphsInfo { infoId = infoId, is_locked = locked, effect = effect, value = value };
    }

    /// A rune (Item 31001, quality 4) in the bag.
    static void RuneInBag(long id)
    {
        Push(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { id = id, item_id = 31001, count = 1, data = "" });
    }

    /// The server's word on one rune hole of an item: its attribute lines.
    static void Hole(int msgId, long id, int hole, params StructGlyphsInfo[] infos)
    {
        // Every hole gets rune 31001 whatever the item, so calls differ only in their lines. msgId
        // picks the frame: fill, activation, refresh or lock.
        StructGlyphsHole h = new StructGlyphsHole { hole = hole, glyphsId = 31001 };
        h.glyphs_infos.AddRange(infos);
        Push(msgId, new S2CStructGlyphsHole { equip_id = id, glyphs_hole = h });
    }

    static XiLianAttrInfo_bw AttrRow(GameObject panel, int index)
    {
        GameObject row = Child(panel, "Attr" + index);
        return Add<XiLianAttrInfo_bw>(row, a =>
        {
            a._SlotIndex = index;
            a._BtnActive = Child(row, "Active");
            a._BtnLock = Child(row, "Lock").AddComponent<UICheckbox>();
            a._DescLabel = Label(row, "Desc");
        });
    }

    /// The server creates an item and puts it into a slot of a container.
    static void Place(long id, int itemId, Enum_Container_Style bag, int slot)
    {
        Push(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { id = id, item_id = itemId, count = 1, data = "" });
        // The slot id carries the container style in the upper 16 bits and the slot below them:
        // style 1 and slot 5 give 65536 + 5 = 65541.
        Push(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new S2CStructBagPlaceItem { id = id, slot_id = ((int)bag << 16) | slot });
    }

    /// The role page's equipment part: labels, the avatar, equipment cells named in slot order and their craft cells.
    internal static RoleEquipInfo_Mgr RoleEquipPage()
    {
        GameObject ui = new GameObject("RoleEquip");
        // Only two equipment cells are made, named Equip0 and Equip1; the page is expected to fill
        // them with the weapon and the body item.
        for (int i = 0; i < 2; i++)
        {
            GameObject cell = Child(ui, "Equip" + i);
            Child(cell, "Image").AddComponent<ItemImageInfoData_bw>();
            cell.AddComponent<ItemPlus_bw>();
        }
        // The labels, avatar and craft cells go through Add, so they are in place before the
        // page's Awake and OnEnable run.
        return Add<RoleEquipInfo_Mgr>(ui, r =>
        {
            r._LevelLable = Label(ui, "Level"); r._RoleNameLable = Label(ui, "Name"); r._LifeLable = Label(ui, "Life");
            r._StrLable = Label(ui, "Str"); r._IntLable = Label(ui, "Int"); r._StuntLable = Label(ui, "Stunt");
            r._RoleNameLable.font = new GameObject("Font").AddComponent<UIFont>();
            r._RoleAvatar = new GameObject("RoleAvatar").AddComponent<RoleAvatar_bw>();
            r._CraftCells = new[] { Child(ui, "Craft0").AddComponent<EquipDeCraftCellMgr_bw>(), Child(ui, "Craft1").AddComponent<EquipDeCraftCellMgr_bw>() };
        });
    }

    [Fact] // upgrade-10
    public void RoleEquipmentPageShowsTheRoleTheWornEquipmentItsAvatarAndCraftCells()
    {
        Game.ClientRoleInfo.role_name = "安娜贝尔卡琳娜";
        Game.ClientRoleInfo.main_bag_size = 4;
        Game.ClientRoleInfo.role_level = 9;
        // The weapon and the body item go into equipment slots. Item 5001 sits in bag slot 0 and
        // must reach no equipment cell.
        Place(1, 1001, Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.WEAPON);
        Place(2, 1101, Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.BODY);
        Place(3, 5001, Enum_Container_Style.Container_Style_Bag, 0);
        RoleEquipInfo_Mgr page = RoleEquipPage();
        // One Step runs the page's first frame, where it reads role and item state.
        EngineHost.Step();
        ItemPlus_bw[] cells = page.GetComponentsInChildren<ItemPlus_bw>();
        // Level 9 is expected with the role name cut to its first five characters.
        Assert.Equal("9级 安娜贝尔卡", page._LevelLable.text + " " + page._RoleNameLable.text);
        Assert.Equal(new[] { 1001, 1101 }, Array.ConvertAll(cells, c => c.GetItem_bw().GetItemID_bw()));
        // Models are expected from items 1001 and 1101, and only the weapon's craft cell is
        // expected to show.
        Assert.Equal("sword01 cloth01", page._RoleAvatar.WeaponModel + " " + page._RoleAvatar.BodyModel);
        Assert.Equal(new[] { true, false }, Array.ConvertAll(page._CraftCells, c => c.gameObject.activeSelf));

        // Blood is expected as current over max, 1500/1500, then power, mentality and trick; the
        // level frame replaces 9 with 2.
        Push(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute { blood = 1500, power = 12, mentality = 8, trick = 3 });
        Push(S2C_ActionEnumEnum.S2C_LEVEL_RESP, new StructLong { value = 2 });
        Assert.Equal("1500/1500 12 8 3 2级", Texts(page._LifeLable, page._StrLable, page._IntLable, page._StuntLable, page._LevelLable));
        // slot_id 1 encodes container style 0, slot 1. Moving the weapon there is expected to
        // empty the first cell, set the avatar weapon to weapon_0 and hide its craft cell.
        Push(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new S2CStructBagPlaceItem { id = 1, slot_id = 1 });
        Assert.Null(cells[0].GetItem_bw());
        Assert.Equal("weapon_0", page._RoleAvatar.WeaponModel);
        Assert.False(page._CraftCells[0].gameObject.activeSelf);
    }

    /// A rune hole cell as the rune page holds it: the cell and its image.
    static RuneLayInItemInfo_bw RuneCell(GameObject parent, int slot)
    {
        GameObject cell = Child(parent, "Hole" + slot);
        Child(cell, "Image").AddComponent<ItemImageInfoData_bw>();
        RuneLayInItemInfo_bw c = cell.AddComponent<RuneLayInItemInfo_bw>();
        c._SlotId = slot;
        return c;
    }

    static bool Locked(Component cell)
    {
        // A cell counts as locked when its texture's material is the one the material manager
        // returns for that name; ConvertAll applies this to every cell.
        return cell.GetComponentInChildren<UITexture>().material == Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw("suoa", null, false);
    }

    /// The rune page: six hole cells, the stone label, the refine panel with two lines, the heritage panel (closed).
    static RunePanelUI_bw RunePanel()
    {
        GameObject ui = new GameObject("RuneUI");
        GameObject xilian = Child(ui, "XiLian");
        // The refine panel gets two rows. The heritage object is made inactive before its
        // component is added, so its Awake waits until something activates it.
        XiLianAttrInfo_bw[] rows = { AttrRow(xilian, 0), AttrRow(xilian, 1) };
        xilian.AddComponent<XiLianPanelUI_bw>()._AttrList = rows;
        GameObject heri = Child(ui, "Heritage");
        heri.SetActive(false);
        HeritageUI h = heri.AddComponent<HeritageUI>();
        h.LeftCell = RuneCell(heri, 0);
        h.lblItemName = Label(heri, "Name");
        // Three heritage attribute labels, one for each line a hole can carry in these tests.
        h.ComposeLblObj = new[] { Label(heri, "Attr0").gameObject, Label(heri, "Attr1").gameObject, Label(heri, "Attr2").gameObject };
        return Add<RunePanelUI_bw>(ui, r =>
        {
            r._SelectImgList = new[] { Child(ui, "SelBag"), Child(ui, "SelEquip") };
            // Six hole cells, slots 0 to 5, held in the page's array in slot order.
            r.ItemInfoList = new RuneLayInItemInfo_bw[6];
            for (int i = 0; i < 6; i++)
            {
                r.ItemInfoList[i] = RuneCell(ui, i);
            }
            r._RuneStone = Label(ui, "Stone");
            r._XiLianPanel = xilian.GetComponent<XiLianPanelUI_bw>();
            r._HeritagePanel = h;
        });
    }

    /// The worn weapon 7001 with a rune in hole 1: one locked line (0) and one open line (1).
    static void WeaponWithRune()
    {
        // Weapon 7001 in the weapon slot with rune 31001 filled into hole 1. Its lines carry lock
        // states 1, 0 and 2, and the middle one has no effect or value.
        Place(7001, 1001, Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.WEAPON);
        Hole(S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP, 7001, 1, Info(0, 1, 1020, 30), Info(1, 0, 0, 0), Info(2, 2, 1030, 15));
    }

    static ClientItem RuneInHole(RunePanelUI_bw page, int hole)
    {
        return (ClientItem)page.ItemInfoList[hole].GetItemProtoInfo_bw();
    }

    [Fact] // upgrade-1
    public void RunePageShowsTheWeaponsRunesLocksUnopenedHolesAndCountsTheStones()
    {
        // With three holes open, cells 0 to 2 are expected plain and 3 to 5 locked. Raising the
        // count to 4 later unlocks cell 3 as well.
        Game.ClientRoleInfo.glyphs_open_size = 3;
        Game.ClientRoleInfo.glyphs_stone = 12;
        WeaponWithRune();
        RunePanelUI_bw page = RunePanel();
        EngineHost.Step();
        // Hole 0 is empty, and hole 1 holds the rune from WeaponWithRune.
        Assert.Null(RuneInHole(page, 0));
        Assert.Equal(31001, RuneInHole(page, 1).GetItemID_bw());
        Assert.Equal(new[] { false, false, false, true, true, true }, Array.ConvertAll(page.ItemInfoList, Locked));
        Assert.Equal("符文石：12", page._RuneStone.text);

        // The stone frame updates the count, from 12 to 20.
        Push(S2C_ActionEnumEnum.S2C_GLYPHS_STONE_RESP, new StructInt { value = 20 });
        Assert.Equal("符文石：20", page._RuneStone.text);
        Push(S2C_ActionEnumEnum.S2C_GLYPHS_OPEN_SIZE_RESP, new StructInt { value = 4 });
        // The unload frame for hole 1 of weapon 7001 is expected to empty that cell.
        Push(S2C_ActionEnumEnum.S2C_GLYPHS_UNLOAD, new S2CStructGlyphsPutOff { equip_id = 7001, glyphs_hole = 1 });
        Assert.Null(RuneInHole(page, 1));
        Assert.Equal(new[] { false, false, false, false, true, true }, Array.ConvertAll(page.ItemInfoList, Locked));
    }

    [Fact] // upgrade-2 (the embed and unload requests of the rune page)
    public void RunePageEmbedsTheChosenBagRuneAndUnloadsTheRefinedOneFromTheWeapon()
    {
        Connect();
        WeaponWithRune();
        RuneInBag(9001);
        RunePanelUI_bw page = RunePanel();
        GameObject lay = new GameObject("LayInBtn");
        // The lay-in button is wired to the rune page and the refine panel, the objects its click
        // acts on.
        lay.AddComponent<LayInBtn_bw>()._RuneUI = page.gameObject;
        lay.GetComponent<LayInBtn_bw>()._XiLianUI = page._XiLianPanel.gameObject;
        EngineHost.Step();
        ClientItem bagRune;
        // Finds the bag rune's client item by id, so it can be offered for refining.
        Game.ItemPublican.LocateItemData_bw(9001, out bagRune);

        // Choosing the bag rune in bag mode and then sending OnRuneEmbItem_bw to the page should
        // produce the fill request and close the refine panel.
        Game.MonitorXiLianRune_bw(bagRune, Enum_XiLian_Type.Enum_XiLian_Bag);
        page.SendMessage("OnRuneEmbItem_bw");
        Assert.False(page._XiLianPanel.gameObject.activeSelf);
        // Choosing the worn rune in equip mode turns the button's click into an unload.
        Game.MonitorXiLianRune_bw(RuneInHole(page, 1), Enum_XiLian_Type.Enum_XiLian_Equip);
        lay.SendMessage("OnClick");

        List<Server.Request> got = Received(2);
        C2SStructGlyphsFill fill = Body<C2SStructGlyphsFill>(got[0]);
        // The fill request is expected to name weapon 7001, bag rune 9001 and hole -1, and the
        // unload request weapon 7001, hole 1 and slot -1, in that order.
        Assert.Equal(new object[] { 7001L, 9001L, -1 }, new object[] { fill.equip_id, fill.item_id, fill.hole });
        Assert.Equal(C2S_ActionEnumEnum.C2S_GLYPHS_UNLOAD_REQ, got[1].MsgId);
        C2SStructGlyphsUnload off = Body<C2SStructGlyphsUnload>(got[1]);
        Assert.Equal(new object[] { 7001L, 1, -1 }, new object[] { off.equip_id, off.hole, off.slot });
    }

    [Fact] // upgrade-3
    public void RefiningAWornRuneOpensTheRefinePanelOnItsHoleWithItsLines()
    {
        WeaponWithRune();
        RunePanelUI_bw page = RunePanel();
        EngineHost.Step();
        GameObject xilian = page._XiLianPanel.gameObject;
        Assert.False(xilian.activeSelf);

        // Choosing the worn rune in equip mode opens the panel and records item 7001, hole 1 and
        // the mode in RuneMgr.
        Game.MonitorXiLianRune_bw(RuneInHole(page, 1), Enum_XiLian_Type.Enum_XiLian_Equip);
        Assert.True(xilian.activeSelf);
        Assert.Equal(new object[] { 7001L, 1, Enum_XiLian_Type.Enum_XiLian_Equip },
            new object[] { Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, Game.RuneMgr.XiLianType });
        Assert.Equal("物攻 +30", page._XiLianPanel._AttrList[0]._DescLabel.text);
        Assert.Equal("点击锁定属性", page._XiLianPanel._AttrList[1]._DescLabel.text);

        // A null rune is expected to close the panel again.
        Game.MonitorXiLianRune_bw(null, Enum_XiLian_Type.Enum_XiLian_Bag);
        Assert.False(xilian.activeSelf);
    }

    [Fact] // upgrade-6
    public void HeritageOpensOnTheWornRuneWithItsNameAndLockedAttributes()
    {
        WeaponWithRune();
        RunePanelUI_bw page = RunePanel();
        EngineHost.Step();
        HeritageUI h = page._HeritagePanel;

        // Heritage is expected to open on the rune, store item 7001 and hole 1 in RuneMgr, and
        // show the rune in its left cell.
        Game.MonitorHeritageRune_bw(RuneInHole(page, 1));
        Assert.True(h.gameObject.activeSelf);
        Assert.Equal(new object[] { 7001L, 1 }, new object[] { Game.RuneMgr.CurHerirageItemID, Game.RuneMgr.CurHeritageSlot });
        Assert.Equal(31001, h.LeftCell.GetItemProtoInfo_bw().GetItemID_bw());
        Assert.Equal("火焰符文", h.lblItemName.text);
        Assert.Equal(RuneInHole(page, 1).GetItemQualityValueColor_bw(), h.lblItemName.color);
        Assert.Equal(new[] { true, false, true }, Array.ConvertAll(h.ComposeLblObj, o => o.activeSelf));
        Assert.Equal("物攻 +30", h.ComposeLblObj[0].GetComponent<UILabel>().text);
        Assert.Equal("法攻 +15", h.ComposeLblObj[2].GetComponent<UILabel>().text);

        // the shown rune unloaded while the panel is open
        Push(S2C_ActionEnumEnum.S2C_GLYPHS_UNLOAD, new S2CStructGlyphsPutOff { equip_id = 7001, glyphs_hole = 1 });
        // Unloading the rune the open panel shows must log no engine error.
        Assert.Empty(EngineHost.Errors);
        Assert.Null(RuneInHole(page, 1));
    }

    [Fact] // upgrade-2 (bag mode and the unload message)
    public void LayInButtonAsksToChooseInBagModeAndUnloadsInEquipMode()
    {
        GameObject runeUI = new GameObject("RuneUI");
        Receiver rune = runeUI.AddComponent<Receiver>();
        GameObject xilian = new GameObject("XiLianUI");
        GameObject btn = new GameObject("LayInBtn");
        LayInBtn_bw lay = btn.AddComponent<LayInBtn_bw>();
        lay._RuneUI = runeUI;
        lay._XiLianUI = xilian;

        // In bag mode with no rune chosen, the click is expected only to prompt, call nothing on
        // the rune page and leave the refine panel inactive.
        Game.RuneMgr.XiLianType = Enum_XiLian_Type.Enum_XiLian_Bag;
        btn.SendMessage("OnClick");
        Assert.Equal(new[] { "请先选择符文" }, _centre);
        Assert.Empty(rune.Got);
        Assert.False(xilian.activeSelf);

        // The panel is shown again so that the second click can be seen to hide it.
        xilian.SetActive(true);
        Game.RuneMgr.XiLianType = Enum_XiLian_Type.Enum_XiLian_Equip;
        btn.SendMessage("OnClick");
        Assert.Equal(new[] { "OnUnloadRuneItem_bw" }, rune.Got);
        // Equip mode adds no prompt, so the list still holds only the first one.
        Assert.Single(_centre);
        Assert.False(xilian.activeSelf);
    }

    [Fact] // upgrade-4
    public void RefineLinesShowActivateOrLockWithTheValueColouredByItsTier()
    {
        GameObject panel = new GameObject("XiLianPanel");
        panel.SetActive(false);
        // Rows and panel are added while the panel is inactive and then activated, so Awake sees
        // every field set.
        XiLianAttrInfo_bw[] rows = { AttrRow(panel, 0), AttrRow(panel, 1), AttrRow(panel, 2) };
        panel.AddComponent<XiLianPanelUI_bw>()._AttrList = rows;
        panel.SetActive(true);
        // RuneMgr is pointed at bag item 9001, hole 2 before the frames arrive, so the panel
        // follows that hole.
        Game.RuneMgr.InitSlitFlag(9001, 2, Enum_XiLian_Type.Enum_XiLian_Bag);

        RuneInBag(9001);
        // The fill creates the hole with one empty line; the activation frame then gives lines
        // with lock states 0, 1 and 2.
        Hole(S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP, 9001, 2, Info(0, 0, 0, 0));
        Hole(S2C_ActionEnumEnum.S2C_GLYPHS_ACTIVE_ATTR, 9001, 2, Info(0, 0, 0, 0), Info(1, 1, 1020, 30), Info(2, 2, 1020, 50));

        // Expected per lock state. State 0 shows the activate button, the lock prompt and the
        // disabled tint. State 1 shows an unchecked lock, the value and blue. State 2 shows a
        // checked lock, the value with a suffix, lemon and _Status 2.
        Assert.True(rows[0]._BtnActive.activeSelf);
        Assert.False(rows[0]._BtnLock.gameObject.activeSelf);
        Assert.Equal("点击锁定属性", rows[0]._DescLabel.text);
        Assert.Equal(ClientItemInfo._DisableTint, rows[0]._DescLabel.color);
        Assert.False(rows[1]._BtnActive.activeSelf);
        Assert.True(rows[1]._BtnLock.gameObject.activeSelf);
        Assert.False(rows[1]._BtnLock.isChecked);
        Assert.Equal("物攻 +30", rows[1]._DescLabel.text);
        Assert.Equal(ClientItemInfo._BlueTint, rows[1]._DescLabel.color);
        Assert.True(rows[2]._BtnLock.isChecked);
        Assert.Equal("物攻 +50(已满)", rows[2]._DescLabel.text);
        Assert.Equal(ClientItemInfo._Lemon, rows[2]._DescLabel.color);
        Assert.Equal(2, rows[2]._Status);
    }

    [Fact]
    public void RefineLinesOfAnEquippedRuneTakeTheTiersOfTheRuneInTheHole()
    {
        GameObject panel = new GameObject("XiLianPanel");
        panel.SetActive(false);
        XiLianAttrInfo_bw[] rows = { AttrRow(panel, 0), AttrRow(panel, 1) };
        panel.AddComponent<XiLianPanelUI_bw>()._AttrList = rows;
        panel.SetActive(true);
        // Item 600 is created but never placed. EquipInit and InitSlitFlag point RuneMgr at it in
        // equip mode, hole 1.
        Push(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { id = 7001, item_id = 600, count = 1, data = "" });
        Game.RuneMgr.EquipInit(7001);
        Game.RuneMgr.InitSlitFlag(7001, 1, Enum_XiLian_Type.Enum_XiLian_Equip);

        // The refresh frame carries rune 31002, and both lines have lock state 1. The colours
        // therefore come from the rune's tiers: 45 shows blue, and 80 shows lemon with the suffix.
        StructGlyphsHole h = new StructGlyphsHole { hole = 1, glyphsId = 31002 };
        h.glyphs_infos.AddRange(new[] { Info(0, 1, 1020, 45), Info(1, 1, 1020, 80) });
        Push(S2C_ActionEnumEnum.S2C_GLYPHS_REFRESH_ATTR, new S2CStructGlyphsHole { equip_id = 7001, glyphs_hole = h });

        Assert.Equal("物攻 +45", rows[0]._DescLabel.text);
        Assert.Equal(ClientItemInfo._BlueTint, rows[0]._DescLabel.color);
        Assert.Equal("物攻 +80(已满)", rows[1]._DescLabel.text);
        Assert.Equal(ClientItemInfo._Lemon, rows[1]._DescLabel.color);
    }

    [Fact] // upgrade-5
    public void ActivateLockAndRerollSendTheirRequests()
    {
        // The message box prefab must be registered before the activate button asks for
        // confirmation.
        MessageBoxPrefab();
        Connect();
        Game.RuneMgr.InitSlitFlag(9001, 2, Enum_XiLian_Type.Enum_XiLian_Bag);
        GameObject panel = new GameObject("XiLianPanel");
        XiLianAttrInfo_bw row = AttrRow(panel, 1);
        GameObject active = Child(panel, "ActiveBtn");
        active.AddComponent<XiLianActiveBtn_bw>()._Xlid = 3;
        Child(panel, "LockBtn").AddComponent<XiLianLockBtn>().Attr = row;
        Child(panel, "FreshBtn").AddComponent<XiLianFreshBtn_bw>();
        EngineHost.Step();
        // The row shows a locked line (info 1, lock 1). Its checkbox is then wired to the row's
        // OnCheckLockState_bw so that a click goes through the row.
        row.RefreshInfo_bw(Info(1, 1, 1020, 30));
        row._BtnLock.eventReceiver = row.gameObject;
        row._BtnLock.functionName = "OnCheckLockState_bw";

        // The first click only opens the box as the button's first child. Received(0) waits just
        // the pause and must find no request sent before OK.
        active.SendMessage("OnClick");
        GameObject box = active.transform.GetChild(0).gameObject;
        Assert.Equal("激活需要60钻石，是否激活？", box.GetComponent<UIMessageBoxController>().m_LabelMessage.text);
        Assert.Empty(Received(0));
        // OK, then the checkbox, the lock button and the refresh button, should give four requests
        // in that order.
        box.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
        row._BtnLock.gameObject.SendMessage("OnClick");
        panel.transform.Find("LockBtn").gameObject.SendMessage("OnClick");
        panel.transform.Find("FreshBtn").gameObject.SendMessage("OnClick");

        List<Server.Request> got = Received(4);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_GLYPHS_ACTIVE_ATTR_REQ, C2S_ActionEnumEnum.C2S_GLYPHS_LOCK_ATTR_REQ,
            C2S_ActionEnumEnum.C2S_GLYPHS_LOCK_ATTR_REQ, C2S_ActionEnumEnum.C2S_GLYPHS_REFRESH_ATTR_REQ }, got.ConvertAll(r => r.MsgId));
        C2SStructGlyphsActive open = Body<C2SStructGlyphsActive>(got[0]);
        // Activation and refresh both name item 9001, hole 2 and type 1, as set by InitSlitFlag.
        // The checkbox sends info 1 with lock state 2, and so does the lock button.
        Assert.Equal(new object[] { 9001L, 2, 1 }, new object[] { open.equip_id, open.hole, open.type });
        C2SStructGlyphsLock check = Body<C2SStructGlyphsLock>(got[1]);
        Assert.Equal(new[] { 1, 2 }, new[] { check.info_id, check.is_locked });
        Assert.Equal(2, Body<C2SStructGlyphsLock>(got[2]).is_locked);
        C2SStructGlyphsRefresh fresh = Body<C2SStructGlyphsRefresh>(got[3]);
        Assert.Equal(new object[] { 9001L, 2, 1 }, new object[] { fresh.equip_id, fresh.hole, fresh.type });
    }

    [Fact] // upgrade-7
    public void SwipingTheRuneBagSpringsToTheNextRuneAndMakesItTheHeritageTarget()
    {
        // Two runes in rune bag slots 0 and 1, each with its own hole 0 lines; the second has lock
        // states 0 and 2.
        Place(9001, 31001, Enum_Container_Style.Container_Style_Rune, 0);
        Hole(S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP, 9001, 0, Info(0, 1, 1020, 30));
        Place(9002, 31002, Enum_Container_Style.Container_Style_Rune, 1);
        Hole(S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP, 9002, 0, Info(0, 0, 0, 0), Info(1, 2, 1030, 15));
        GameObject strip = new GameObject("HeriBag");
        RuneItemInfo_bw[] cells = new RuneItemInfo_bw[4];
        for (int i = 0; i < cells.Length; i++)
        {
            GameObject cell = Child(strip, "Cell" + i);
            Child(cell, "Image").AddComponent<ItemImageInfoData_bw>();
            cells[i] = cell.AddComponent<RuneItemInfo_bw>();
        }
        // At start the controller is expected to take the first rune, 9001, as heritage target,
        // showing its name and only its first line.
        RuneHeriBagController bag = Add<RuneHeriBagController>(strip, b =>
        {
            b.ItemCells = cells;
            b.SelectLbl = Label(strip, "Select");
            b.ComposeLblObj = new[] { Label(strip, "Attr0").gameObject, Label(strip, "Attr1").gameObject };
        });
        Func<string> shown = () => Game.RuneMgr.HeritageRightItemID + " " + bag.SelectLbl.text + " " + bag.ComposeLblObj[0].activeSelf + " " + bag.ComposeLblObj[1].activeSelf;
        Assert.Equal("9001 火焰符文 True False", shown());
        Assert.Equal("物攻 +30", bag.ComposeLblObj[0].GetComponent<UILabel>().text);

        // The UI camera and the last hit and touch give the drag its reference. Moving the touch
        // from x 480 to 0 drags the strip.
        Camera cam = new GameObject("UICamera").AddComponent<Camera>();
        cam.orthographic = true;
        cam.transform.position = new Vector3(0, 0, -10);
        UICamera.lastCamera = cam;
        UICamera.lastHit = new RaycastHit { point = Vector3.zero };
        UICamera.lastTouchPosition = new Vector2(480, 320);
        DragRuneItem drag = cells[1].gameObject.AddComponent<DragRuneItem>();
        drag.BagController = bag;
        drag.target = strip.transform;
        drag.SendMessage("OnPress", true);
        UICamera.lastTouchPosition = new Vector2(0, 320);
        drag.SendMessage("OnDrag", Vector2.zero);
        // During the drag the strip is expected at x -7.5, to three decimals.
        Assert.Equal(-7.5f, strip.transform.localPosition.x, 3);
        EngineHost.Step();
        // Release is expected to make rune 9002 the target. Its second line shows and the first
        // hides, and only cell 2 stays white while cells 1 and 3 are dimmed.
        drag.SendMessage("OnPress", false);

        Assert.Equal("9002 冰霜符文 False True", shown());
        Assert.Equal("法攻 +15", bag.ComposeLblObj[1].GetComponent<UILabel>().text);
        Assert.Equal(new[] { ClientItemInfo._DisableTint, Color.white, ClientItemInfo._DisableTint },
            new[] { cells[1].GetComponentInChildren<UITexture>().color, cells[2].GetComponentInChildren<UITexture>().color, cells[3].GetComponentInChildren<UITexture>().color });
        // After 120 more frames the strip is expected to settle at x -119.
        EngineHost.Run(120);
        Assert.Equal(-119f, strip.transform.localPosition.x, 1);
    }

    [Fact] // upgrade-8
    public void HeritageNeedsEqualLockCountsThenAsksAndSendsTheLegacy()
    {
        MessageBoxPrefab();
        Connect();
        RuneInBag(9001);
        // Rune 9001 hole 3 has lines with lock states 2, 1 and 0; rune 9002 hole 0 has 1 and 0.
        Hole(S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP, 9001, 3, Info(0, 2, 1020, 30), Info(1, 1, 1020, 20), Info(2, 0, 0, 0));
        RuneInBag(9002);
        Hole(S2C_ActionEnumEnum.S2C_GLYPHS_FILL_RESP, 9002, 0, Info(0, 1, 1030, 10), Info(1, 0, 0, 0));
        // Hole 3 of 9001 is the heritage source, and 9002 is the target.
        Game.RuneMgr.GlyCarryInit(9001, 3);
        Game.RuneMgr.HeritageRightItemID = 9002;
        GameObject panel = new GameObject("HeritagePanel");
        GameObject btn = Child(panel, "HeritageBtn");
        btn.AddComponent<HeritageBtn>();

        // The first click is refused with a prompt and adds no box, so the panel keeps its one
        // child.
        btn.SendMessage("OnClick");
        Assert.Equal(new[] { "两件装备锁定的属性数量不同" }, _centre);
        Assert.Equal(1, panel.transform.childCount);

        // The lock frame changes 9002's second line from lock state 0 to 2, which lets the next
        // click open the box as the panel's second child.
        Hole(S2C_ActionEnumEnum.S2C_GLYPHS_LOCK_ATTR, 9002, 0, Info(0, 1, 1030, 10), Info(1, 2, 1010, 40));
        btn.SendMessage("OnClick");
        GameObject box = panel.transform.GetChild(1).gameObject;
        Assert.Equal("传承需要200钻石，是否传承？", box.GetComponent<UIMessageBoxController>().m_LabelMessage.text);
        box.transform.Find("OkBtn").gameObject.SendMessage("OnClick");

        // A single request is expected, the legacy request, naming source 9001, hole 3 and target
        // 9002.
        Server.Request legacy = Assert.Single(Received(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_GLYPHS_LEGACY_REQ, legacy.MsgId);
        C2SStructGlyphsLegacy body = Body<C2SStructGlyphsLegacy>(legacy);
        Assert.Equal(new object[] { 9001L, 3, 9002L }, new object[] { body.equip_id, body.hole, body.item_id });
    }

    [Fact] // upgrade-9
    public void RoleDetailShowsTheFightAttributesAndLevelAsTheyChange()
    {
        Game.ClientRoleInfo.role_level = 12;
        GameObject ui = new GameObject("RoleDetail");
        // The fields are set through Add so the page's Awake sees them. The level shows 12 at
        // once, and life stays empty until a frame arrives.
        RoleDetailUIMgr_bw d = Add<RoleDetailUIMgr_bw>(ui, m =>
        {
            m._Hit = Label(ui, "Hit"); m._Duck = Label(ui, "Duck"); m._Crit = Label(ui, "Crit");
            m._Tenacity = Label(ui, "Tenacity"); m._Brokenarmour = Label(ui, "Brokenarmour"); m._Ward = Label(ui, "Ward");
            m._Level = Label(ui, "Level"); m._Life = Label(ui, "Life");
            m._Physics_Attack = Label(ui, "PA"); m._Physics_Defence = Label(ui, "PD");
            m._Magic_Attack = Label(ui, "MA"); m._Magic_Defence = Label(ui, "MD");
            m._Stunt_Attack = Label(ui, "SA"); m._Stunt_Defence = Label(ui, "SD");
        });
        Assert.Equal("12", d._Level.text);
        Assert.True(string.IsNullOrEmpty(d._Life.text));

        // Each attribute gets a distinct value from 1 to 12, so the expected order pins which
        // field feeds which label; 13 comes from the level frame.
        Push(S2C_ActionEnumEnum.S2C_ROLE_FIGHT_ATTR_RESP, new StructFightAttribute
        {
            blood = 1500, common_fight = 1, common_defence = 2, sorcery_fight = 3, sorcery_defence = 4,
            trick_fight = 5, trick_defence = 6, hit = 7, dodge = 8, crit = 9, toughness = 10, sunder_armor = 11, parry = 12
        });
        Push(S2C_ActionEnumEnum.S2C_LEVEL_RESP, new StructLong { value = 13 });

        Assert.Equal(new[] { "1500", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13" }, new[]
        {
            d._Life.text, d._Physics_Attack.text, d._Physics_Defence.text, d._Magic_Attack.text, d._Magic_Defence.text,
            d._Stunt_Attack.text, d._Stunt_Defence.text, d._Hit.text, d._Duck.text, d._Crit.text, d._Tenacity.text,
            d._Brokenarmour.text, d._Ward.text, d._Level.text
        });
    }

    [Fact] // upgrade-12, with upgrade-11's option click
    public void TrainingTakesTheChosenOptionAndNeedsGoldForTheFirst()
    {
        Connect();
        Game.ClientRoleInfo.role_level = 35;
        Game.ClientRoleInfo.gold = 39;
        GameObject ui = new GameObject("Cultivate");
        BtnCultivateMgr_bw train = Child(ui, "CultivateBtn").AddComponent<BtnCultivateMgr_bw>();
        GameObject opt1 = Child(ui, "Option1");
        AttributeOpt_bw o1 = opt1.AddComponent<AttributeOpt_bw>();
        o1.AttributeBtn = train;
        o1.OptionID = 1;
        GameObject opt3 = Child(ui, "Option3");
        AttributeOpt_bw o3 = opt3.AddComponent<AttributeOpt_bw>();
        o3.AttributeBtn = train;
        o3.OptionID = 3;
        EngineHost.Step();
        // Nothing counts as selected until an option is clicked.
        Assert.False(train.BeSelected_bw);

        // Option 1 with gold 39 is expected to give a prompt and no request, and with gold 40 to
        // send. Option 3 with gold 0 still sends, which is how the test shows that only the first
        // option needs gold.
        opt1.SendMessage("OnClick");
        Assert.True(train.BeSelected_bw);
        train.gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { "钻石不足" }, _centre);
        Game.ClientRoleInfo.gold = 40;
        train.gameObject.SendMessage("OnClick");
        opt3.SendMessage("OnClick");
        Game.ClientRoleInfo.gold = 0;
        train.gameObject.SendMessage("OnClick");

        List<Server.Request> got = Received(2);
        Assert.Equal(2, got.Count);
        Assert.All(got, r => Assert.Equal(C2S_ActionEnumEnum.C2S_ROLE_TRAINING_REQ, r.MsgId));
        Assert.Equal(new[] { 1, 3 }, got.ConvertAll(r => Body<C2SStructRoleTraining>(r).type));
        // Two training requests, types 1 and 3, are expected, _ShowDiamond at 20, and the one
        // prompt from the first try.
        Assert.Equal(20, train._ShowDiamond);
        Assert.Single(_centre);
    }

    /// The training screen as the role page holds it: values, caps, costs, deltas, sliders, its buttons and VIP options.
    internal static CultivateFairyUI_bw TrainingScreen(GameObject ui)
    {
        // The option and train button are wired before the screen is added, so the screen can
        // select option 1 at start.
        GameObject train = Child(ui, "CultivateBtn");
        GameObject opt1 = Child(ui, "Option1");
        AttributeOpt_bw o = opt1.AddComponent<AttributeOpt_bw>();
        o.AttributeBtn = train.AddComponent<BtnCultivateMgr_bw>();
        o.OptionID = 1;
        return Add<CultivateFairyUI_bw>(ui, c =>
        {
            c._FairyDesc = Label(ui, "Cap0"); c._FairyDesc1 = Label(ui, "Cap1"); c._FairyDesc2 = Label(ui, "Cap2");
            c._OrginalAttr_Strength = Label(ui, "Str"); c._OrginalAttr_Intelligence = Label(ui, "Int"); c._OrginalAttr_Stunt = Label(ui, "Stu");
            c._NewAttr_Strength = Label(ui, "NewStr"); c._NewAttr_Intelligence = Label(ui, "NewInt"); c._NewAttr_Stunt = Label(ui, "NewStu");
            c._Primary_lbl_value = Label(ui, "Cost1"); c._intermediate_lbl_value = Label(ui, "Cost2");
            c._Senior_lbl_value = Label(ui, "Cost3"); c._Super_lbl_value = Label(ui, "Cost4");
            c._Text2d_Strength = Child(ui, "UpStr").AddComponent<UIImageButton>();
            c._Text2d_Intelligence = Child(ui, "UpInt").AddComponent<UIImageButton>();
            c._Text2d_Stunt = Child(ui, "UpStu").AddComponent<UIImageButton>();
            c._Exp_Strength = Child(ui, "ExpStr").AddComponent<UISlider>();
            c._Exp_Intelligence = Child(ui, "ExpInt").AddComponent<UISlider>();
            c._Exp_Stunt = Child(ui, "ExpStu").AddComponent<UISlider>();
            c._Tip_PanelZi = Child(ui, "Tip").transform;
            c._CultivateBtn = train; c._SaveBtn = Child(ui, "Save"); c._CancelBtn = Child(ui, "Cancel"); c._Option1Btn = opt1;
            c.objzs = new[] { Child(ui, "Opt1"), Child(ui, "Opt2"), Child(ui, "Opt3"), Child(ui, "Opt4"), Child(ui, "Opt5") };
        });
    }

    static string Texts(params UILabel[] labels)
    {
        return string.Join(" ", Array.ConvertAll(labels, l => l.text));
    }

    [Fact] // upgrade-11
    public void TrainingScreenShowsTheValuesCapsCostsAndTheOptionsOfTheVipAndPicksTheFirst()
    {
        Game.ClientRoleInfo.role_level = 35;
        Game.ClientRoleInfo.training_value = new StructRoleTraining { attr0 = 30, attr1 = 60, attr2 = 0 };
        Game.VipMgr.SetVipLevel_bw(4);
        CultivateFairyUI_bw t = TrainingScreen(new GameObject("Cultivate"));
        EngineHost.Step();

        Assert.Equal("30 60 0", Texts(t._OrginalAttr_Strength, t._OrginalAttr_Intelligence, t._OrginalAttr_Stunt));
        // Caps are 120 each, and each slider is value over cap: 30/120 = 0.25, 60/120 = 0.5, 0/120
        // = 0.
        Assert.Equal("120 120 120", Texts(t._FairyDesc, t._FairyDesc1, t._FairyDesc2));
        Assert.Equal("40 10 20 40", Texts(t._Primary_lbl_value, t._intermediate_lbl_value, t._Senior_lbl_value, t._Super_lbl_value));
        Assert.Equal(new[] { 0.25f, 0.5f, 0f }, new[] { t._Exp_Strength.sliderValue, t._Exp_Intelligence.sliderValue, t._Exp_Stunt.sliderValue });
        // VIP 4 is expected to show four of the five options, and VIP 8 all five.
        Assert.Equal(new[] { true, true, true, true, false }, Array.ConvertAll(t.objzs, o => o.activeSelf));
        Assert.True(t._CultivateBtn.GetComponent<BtnCultivateMgr_bw>().BeSelected_bw);

        Game.VipMgr.SetVipLevel_bw(8);
        t = TrainingScreen(new GameObject("Cultivate"));
        EngineHost.Step();
        Assert.All(t.objzs, o => Assert.True(o.activeSelf));
    }

    [Fact] // upgrade-11: a new role's enter-game info has no training value
    public void TrainingScreenOpensForARoleThatNeverTrained()
    {
        // The enter-game frame sets level 35 and no training value; the screen is expected to show
        // 0 for each value.
        Push(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new S2CStructEnterResp { role_info = new StructRoleInfo { role_level = 35 } });
        CultivateFairyUI_bw t = TrainingScreen(new GameObject("Cultivate"));
        EngineHost.Step();

        Assert.Equal("0 0 0", Texts(t._OrginalAttr_Strength, t._OrginalAttr_Intelligence, t._OrginalAttr_Stunt));
    }

    [Fact] // upgrade-13 (save and cancel), with upgrade-12's deltas
    public void TrainingShowsTheDeltasThenCancelClearsThemAndSaveSendsAndTakesTheNewValues()
    {
        Connect();
        // The tip prefab is a label carrying TextTip; the save step is expected to add it under
        // _Tip_PanelZi.
        EngineHost.RegisterPrefab("PrefabN/UI/TextTip", () => new GameObject("TextTip").AddComponent<UILabel>().gameObject.AddComponent<TextTip>().gameObject);
        Game.ClientRoleInfo.role_level = 35;
        Game.ClientRoleInfo.training_value = new StructRoleTraining { attr0 = 30, attr1 = 60, attr2 = 0 };
        GameObject ui = new GameObject("Cultivate");
        CultivateFairyUI_bw t = TrainingScreen(ui);
        GameObject cancel = Child(ui, "CancelBtn");
        cancel.AddComponent<CancelBtnMgr_bw>()._CultivateUI = ui;
        // The cancel button carries both the cancel handler and an AttributeBtnMgr_bw named
        // quxiao, wired to the three arrow buttons.
        AttributeBtnMgr_bw quxiao = cancel.AddComponent<AttributeBtnMgr_bw>();
        quxiao._BtnName = "quxiao";
        quxiao._StrengthTex = t._Text2d_Strength; quxiao._IntelligenceTex = t._Text2d_Intelligence; quxiao._StuntTex = t._Text2d_Stunt;
        EngineHost.Step();

        // A result of 40, 50, 5 against the stored 30, 60, 0 gives +10, -10, +5. The lowered
        // value's arrow is expected enabled and the raised one's not, with save and cancel shown
        // and train hidden.
        Push(S2C_ActionEnumEnum.S2C_ROLE_TRAINING_RESP, new StructRoleTraining { attr0 = 40, attr1 = 50, attr2 = 5 });
        Assert.Equal("+10 -10 +5", Texts(t._NewAttr_Strength, t._NewAttr_Intelligence, t._NewAttr_Stunt));
        Assert.True(t._Text2d_Intelligence.enable);
        Assert.False(t._Text2d_Strength.enable);
        Assert.Equal("True True False", t._SaveBtn.activeSelf + " " + t._CancelBtn.activeSelf + " " + t._CultivateBtn.activeSelf);
        // Cancel is expected to set isSave, clear the deltas, hide save, cancel and the arrows,
        // and show train again.
        cancel.SendMessage("OnClick");
        Assert.True(Game.AttrMgr.isSave);
        Assert.Equal("  ", Texts(t._NewAttr_Strength, t._NewAttr_Intelligence, t._NewAttr_Stunt));
        Assert.Equal("False False True", t._SaveBtn.activeSelf + " " + t._CancelBtn.activeSelf + " " + t._CultivateBtn.activeSelf);
        Assert.False(t._Text2d_Strength.gameObject.activeSelf);

        // After a second result, CreatTipPrefer_bw should send exactly one save request and show
        // the tip text.
        Push(S2C_ActionEnumEnum.S2C_ROLE_TRAINING_RESP, new StructRoleTraining { attr0 = 40, attr1 = 50, attr2 = 5 });
        ui.SendMessage("CreatTipPrefer_bw");
        Assert.Equal(C2S_ActionEnumEnum.C2S_ROLE_TRAINING_SAVE_REQ, Assert.Single(Received(1)).MsgId);
        Assert.Equal("培养成功", t._Tip_PanelZi.GetComponentInChildren<TextTip>().GetComponent<UILabel>().text);
        // The save reply makes 40, 50, 5 the stored values, so the strength slider becomes 40/120
        // = 1/3.
        Push(S2C_ActionEnumEnum.S2C_ROLE_TRAINING_SAVE_RESP, new StructRoleTraining { attr0 = 40, attr1 = 50, attr2 = 5 });
        Assert.Equal("40 50 5", Texts(t._OrginalAttr_Strength, t._OrginalAttr_Intelligence, t._OrginalAttr_Stunt));
        Assert.Equal(1f / 3, t._Exp_Strength.sliderValue, 4);
        Assert.Equal("False False True", t._SaveBtn.activeSelf + " " + t._CancelBtn.activeSelf + " " + t._CultivateBtn.activeSelf);
    }

    [Fact] // upgrade-13 (the close tip)
    public void ClosingTheTipResetsTheTrainingButtonsAndValues()
    {
        GameObject ui = new GameObject("Cultivate");
        GameObject tip = Child(ui, "AttributeTip");
        CloseTipPanel_bw close = Child(tip, "Close").AddComponent<CloseTipPanel_bw>();
        close.Strength_value = Label(ui, "Str");
        close.Intelligence_value = Label(ui, "Int");
        close.Stunt_value = Label(ui, "Stu");
        close.Strength_value.text = "+3";
        close.btn_save = Child(ui, "Save");
        close.btn_cancel = Child(ui, "Cancel");
        close.btn_peiyang = Child(ui, "Train");
        close.btn_peiyang.SetActive(false);
        close.Attribute_Tip = tip;
        close.text2d_Strength = Child(ui, "UpStr").AddComponent<UIImageButton>();
        close.text2d_Intelligence = Child(ui, "UpInt").AddComponent<UIImageButton>();
        close.text2d_Stunt = Child(ui, "UpStu").AddComponent<UIImageButton>();

        // The close click is expected to hide save, cancel and the arrows, show train, clear the
        // values and destroy the tip; the Step lets the destroy take effect.
        close.gameObject.SendMessage("OnClick");
        EngineHost.Step();

        Assert.False(close.btn_save.activeSelf);
        Assert.False(close.btn_cancel.activeSelf);
        Assert.True(close.btn_peiyang.activeSelf);
        Assert.False(close.text2d_Strength.gameObject.activeSelf);
        Assert.Equal("", close.Strength_value.text);
        Assert.True(tip == null);
    }

    /// The skill page: a row showing the learned skill and its detail button, which adds the popup prefab to the pages.
    static GameObject SkillDetailButton(GameObject pages, int skillId, int level, string side)
    {
        // The popup prefab: description, icon, level, name and three buff labels that the click
        // fills in.
        GameObject prefab = new GameObject("SkillXiangQing");
        SkillPanel p = prefab.AddComponent<SkillPanel>();
        p.Skill_JieShaoLabel = Label(prefab, "Desc");
        p.SkillSprite = Child(prefab, "Icon").AddComponent<UISprite>();
        p.Skill_levelNumber = Label(prefab, "Level");
        p.Skill_Name = Label(prefab, "Name");
        p.Skill_Dang_JiNeng_Label = Label(prefab, "Buff1");
        p.Skill_Dang_FuJia_Label = Label(prefab, "Buff2");
        p.Skill_Dang_FuJia_Label1 = Label(prefab, "Buff3");
        GameObject row = Child(pages, "SkillRow");
        // The row carries the learned skill id and level that the popup reads.
        row.AddComponent<SkillUpInfoMgr_bw>().mPlayerSkillData = new PlayerValidSkillData_bw
        {
            skill = new SkillPojo_bw { Id = skillId },
            _skillLevel = level
        };
        GameObject btn = Child(row, "Detail");
        SkillClickXiangqing click = btn.AddComponent<SkillClickXiangqing>();
        // Setting name on the component renames the button object. That name carries the side,
        // which decides where the popup is placed.
        click.name = side;
        click.SkillupPageTurnController = pages;
        click.SkillXiangQingPrefab = prefab;
        click.SKU_RT_Icon = Child(row, "Icon").AddComponent<UISprite>();
        // The icon name comes from the skill id: 101 gives jineng01.
        click.SKU_RT_Icon.spriteName = "jineng0" + (skillId - 100);
        return btn;
    }

    [Fact] // upgrade-14
    public void SkillDetailPopupShowsTheSkillAndItsLevelledBuffs()
    {
        GameObject pages = new GameObject("SkillupPageTurnController");
        GameObject btn = SkillDetailButton(pages, 101, 3, "zhudong");

        btn.SendMessage("OnClick");

        // Child 0 of pages is the skill row, so the popup is child 1.
        SkillPanel shown = pages.transform.GetChild(1).GetComponent<SkillPanel>();
        // Side zhudong is expected to place it at x 0; beidong places it at x 864, both at z -20.
        Assert.Equal(new Vector3(0, 0, -20), shown.transform.localPosition);
        Assert.Equal("挥剑旋转攻击周围敌人", shown.Skill_JieShaoLabel.text);
        Assert.Equal("jineng01", shown.SkillSprite.spriteName);
        Assert.Equal("3", shown.Skill_levelNumber.text);
        Assert.Equal("旋风斩", shown.Skill_Name.text);
        Assert.Equal("物攻[00ff00] +15", shown.Skill_Dang_JiNeng_Label.text);
        Assert.Equal("法攻[ffd205] +100", shown.Skill_Dang_FuJia_Label.text);
        Assert.Equal("生命[00ff00] +175%", shown.Skill_Dang_FuJia_Label1.text);
    }

    [Fact]
    public void PassiveSkillPopupReadsSkPassOnThePassivePageAndBlanksUnusedBuffs()
    {
        GameObject pages = new GameObject("SkillupPageTurnController");
        GameObject btn = SkillDetailButton(pages, 102, 4, "beidong");

        btn.SendMessage("OnClick");

        SkillPanel shown = pages.transform.GetChild(1).GetComponent<SkillPanel>();
        Assert.Equal(new Vector3(864, 0, -20), shown.transform.localPosition);
        Assert.Equal("坚韧", shown.Skill_Name.text);
        // Skill 102 at level 4 is expected to fill only the first buff label and blank the other
        // two.
        Assert.Equal("生命[ffd205] +200", shown.Skill_Dang_JiNeng_Label.text);
        Assert.Equal("", shown.Skill_Dang_FuJia_Label.text);
        Assert.Equal("", shown.Skill_Dang_FuJia_Label1.text);
    }

    [Fact] // upgrade-15
    public void SmashScalesInShakesAtTheWaitAndCallsTheHandlersAtTheEnd()
    {
        GameObject screen = new GameObject("Screen");
        UIShake shake = screen.AddComponent<UIShake>();
        Receiver target = new GameObject("Target").AddComponent<Receiver>();
        GameObject stamp = Child(screen, "Stamp");
        // The stamp's starting position is set so the end of the smash can be checked against it.
        stamp.transform.localPosition = new Vector3(30, 40, 0);
        GameObject end = Child(screen, "EndMark");
        UISmash smash = stamp.AddComponent<UISmash>();
        smash.m_Target = target.gameObject;
        smash.m_EndTarget = end;
        smash.m_Shake = shake;
        smash.m_FinishHandler = "OnSmashEnd";
        smash.m_WaitTime = 0.1f;
        EngineHost.Step();
        // Begin names the hit handler, and the end mark stays hidden until the smash ends.
        smash.Begin("OnHit");
        Assert.False(end.activeSelf);

        // Five frames after Begin the stamp's scale lies between 5 and 10. By 17 frames the screen
        // is shaking and no handler has run. By 27 both handlers have run in order, and scale,
        // position and shake are back.
        EngineHost.Run(5);
        Assert.InRange(stamp.transform.localScale.x, 5f, 10f);
        EngineHost.Run(12);
        Assert.NotEqual(Vector3.zero, screen.transform.localPosition);
        Assert.Empty(target.Got);
        EngineHost.Run(10);

        Assert.Equal(new[] { "OnHit", "OnSmashEnd" }, target.Got);
        Assert.Equal(Vector3.one, stamp.transform.localScale);
        Assert.Equal(new Vector3(30, 40, 0), stamp.transform.localPosition);
        Assert.Equal(Vector3.zero, screen.transform.localPosition);
        Assert.True(end.activeSelf); // the end mark shows once the smash is over
    }
}
