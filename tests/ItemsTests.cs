/*
 * Tests the bag side of the client: item cells, bag and gem pages, server item messages feeding
 * Game.StockTake's containers, the use, sell and discard paths of ItemApplication, the craft
 * panel, the strengthen tabs and a few row widgets. Items enter through Give, which pushes a
 * create message then a set message, so the item is known to ItemPublican and placed in the
 * container and slot that Slot encodes. Screens are wired by hand as their prefabs would hold
 * them. Requests are read back from a test server in tests that connect, and centre prompts are
 * recorded through DisplayPromptCenterEvt, which Dispose unsubscribes.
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

// items: item cells, bag pages, item messages into the bag, item use, strengthen page.
// Server messages come through MsgProcessMgr_bw; requests are checked at the server stand-in.
public class ItemsTests : IDisposable
{
    // the Resources folder the build copies beside the tests

    Server _Server;

    public ItemsTests()
    {
        // NewGame gives each test a fresh game; the config is reloaded after it.
        NewGame();
        Singleton<GameClientConfig_bw>.Instance.Init();
        // A 20-slot bag and a 16-slot gem bag are the sizes the page tests count locked cells
        // from.
        Game.ClientRoleInfo = new StructRoleInfo { role_name = "Ann", role_level = 10, main_bag_size = 20, gem_bag_size = 16 };
        // An empty count list; items-5 adds the bag-open count the purchase price is read from.
        Game.Instance._DataCountList = new List<StructCount>();
    }

    public void Dispose()
    {
        // Only set when the test called Prompts; removing it keeps later tests' prompts out of
        // this list.
        if (_OnPrompt != null)
        {
            Game.Instance.DisplayPromptCenterEvt -= _OnPrompt;
        }
        if (_Server != null)
        {
            Game.ClientNetWork.SocketClose();
            _Server.Stop();
        }
        EngineHost.Reset();
    }

    /// <summary>
    /// The container style goes in the upper 16 bits and the slot in the lower 16, so slot numbers
    /// must stay below 65536; for example style b and slot 17 give (b &lt;&lt; 16) | 17.
    /// </summary>
    static int Slot(Enum_Container_Style bag, int slot)
    {
        return ((int)bag << 16) | slot;
    }

    // the server creates an item and puts it into a slot
    static ClientItem Give(long id, int itemId, int count, int slot, string data = "")
    {
        // The create message registers the item, and the set message places it, which is what
        // updates bag pages and counters.
        Push(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { id = id, item_id = itemId, count = count, data = data });
        Push(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new S2CStructBagPlaceItem { id = id, slot_id = slot });
        ClientItem item;
        // The item is read back from ItemPublican so tests can compare it by reference.
        Game.ItemPublican.LocateItemData_bw(id, out item);
        return item;
    }

    // connects the game's socket to a server stand-in that answers nothing
    void Connect()
    {
        _Server = ConnectServer();
    }

    // the requests the server has received once there are n of them
    List<Server.Request> Sent(int n)
    {
        return WaitRequests(_Server, n);
    }

    static GameObject Child(GameObject parent, string name)
    {
        // Parented only when a parent is given; Cell(null, …) makes a free-standing cell.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    // an item cell as the bag prefab holds it: the cell, its image and its count label
    static T Cell<T>(GameObject parent, string name) where T : ItemInfoEx_bw
    {
        // The cell component is added last, once its image and count children exist.
        GameObject cell = Child(parent, name);
        Child(cell, "Image").AddComponent<ItemImageInfoData_bw>();
        Child(cell, "Count").AddComponent<UILabel>();
        return cell.AddComponent<T>();
    }

    static UITexture Icon(Component cell)
    {
        // The first UITexture found under the cell, which carries the icon material.
        return cell.GetComponentInChildren<UITexture>();
    }

    // the material the icon cache holds for an icon name (the cell's texture uses it)
    static Material Mat(string icon)
    {
        // The icon cache hands back one material per name, so tests compare a cell's material by
        // reference with this.
        return Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(icon, null, false);
    }

    static string Count(Component cell)
    {
        return cell.transform.Find("Count").GetComponent<UILabel>().text;
    }

    readonly List<string> _Prompts = new List<string>();
    Game.DisplayPromptCenterDelegate _OnPrompt;

    // the centre prompts shown from now on ("id text")
    List<string> Prompts()
    {
        // Each prompt is recorded as its id and text joined by a space; the colour is ignored.
        _OnPrompt = (id, text, color) => _Prompts.Add(id + " " + text);
        Game.Instance.DisplayPromptCenterEvt += _OnPrompt;
        return _Prompts;
    }

    static ClientItem Proto(int itemId, int count)
    {
        // A ClientItem made directly, outside every container, for tests that only need a cell to
        // show it.
        ClientItem item = new ClientItem();
        item.Init(itemId, count, 0, string.Empty);
        return item;
    }

    [Fact] // items-1
    public void CellShowsIconAndCountAndLocksWhenCleared()
    {
        ItemPlus_bw cell = Cell<ItemPlus_bw>(null, "Cell");

        // A stack of five potions shows its icon at 73 by 73 and its count.
        cell.SetItem_bw(Proto(3001, 5));
        Assert.Same(Mat("icon_potion01"), Icon(cell).material);
        Assert.Equal(new Vector3(73, 73, 1), Icon(cell).transform.localScale);
        Assert.Equal("5", Count(cell));

        // A single sword shows no count.
        cell.SetItem_bw(Proto(1001, 1));
        Assert.Same(Mat("icon_sword01"), Icon(cell).material);
        Assert.Equal(string.Empty, Count(cell));

        // Clearing shows the lock icon at a smaller 35 by 47 size and drops the item.
        cell.Clear_bw();
        Assert.Same(Mat("suoa"), Icon(cell).material);
        Assert.Equal(new Vector3(35, 47, 1), Icon(cell).transform.localScale);
        Assert.Null(cell.GetItem_bw());
    }

    [Fact] // items-2
    public void ClickOnAFilledCellRaisesTheTooltipAtTheCell()
    {
        ItemPlus_bw cell = Cell<ItemPlus_bw>(null, "Cell");
        cell.transform.localPosition = new Vector3(40, 60, 0);
        List<string> tips = new List<string>();
        Game.Instance.ItemTipsEvt += (parent, item, pos, offset) =>
            tips.Add(parent.name + " " + item.GetItemID_bw() + " " + pos + " " + offset);

        // A click on an empty cell raises no tip.
        cell.gameObject.SendMessage("OnClick");
        Assert.Empty(tips);

        cell.SetItem_bw(Proto(3001, 2));
        cell.gameObject.SendMessage("OnClick");
        // The tip gets the cell's parent object (the cell itself here), the item id, the cell's
        // world position and an offset of 36.5.
        Assert.Equal(new[] { "Cell 3001 " + cell.transform.position + " 36.5" }, tips);
    }

    // a bag page as the package prefab holds it: 16 cells named in order, a page switcher, the counter
    static PackagePageMgr_bw BagPage(GameObject ui, int pageIndex)
    {
        GameObject page = Child(ui, "Page" + pageIndex);
        // One cell per page slot, named Item00, Item01 and so on, the order
        // GetComponentsInChildren returns them in.
        for (int i = 0; i < PackagePageMgr_bw._MaxPageNum; i++)
        {
            Cell<ItemPlus_bw>(page, "Item" + i.ToString("00"));
        }
        // The page knows its index, the page switcher on the UI and the parent for any box it
        // opens.
        return Add<PackagePageMgr_bw>(page, p =>
        {
            p._PageIndex = pageIndex;
            p._PageMgr = ui.GetComponent<UIPageSliderMgr_bw>();
            p._AutoMsgBoxParent = ui;
        });
    }

    [Fact] // items-3
    public void BagPageFillsFromServerItemsLocksBeyondCapacityAndGrows()
    {
        GameObject ui = new GameObject("PackageUI");
        ui.AddComponent<UIPageSliderMgr_bw>();
        // The counter is a PackageCountNum_bw on a label; it counts only main-bag items against
        // the bag size.
        Child(ui, "Counter").AddComponent<UILabel>().gameObject.AddComponent<PackageCountNum_bw>();
        ui.AddComponent<PackageUIMgr_bw>();
        // The item is placed before the page exists, so the page must read items already in the
        // bag.
        Give(1, 3001, 3, Slot(Enum_Container_Style.Container_Style_Bag, 17));
        PackagePageMgr_bw page = BagPage(ui, 1);
        ItemPlus_bw[] cells = page.GetComponentsInChildren<ItemPlus_bw>();

        // Page 1 holds slots 16 to 31, so slot 17 is cell 1.
        Assert.Same(Game.StockTake.GetPlayerBag_bw().GetItemBySlotID_bw(17), cells[1].GetItem_bw());
        Assert.Same(Mat("icon_potion01"), Icon(cells[1]).material);
        Assert.Equal("3", Count(cells[1]));
        // With 20 slots, cells 0 to 3 of page 1 (slots 16 to 19) are open and an empty open cell
        // gets the empty-name material; cell 4 (slot 20) is locked.
        Assert.Same(Mat(string.Empty), Icon(cells[3]).material);
        Assert.Same(Mat("suoa"), Icon(cells[4]).material);

        Give(2, 1001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 19));
        // The jewel item goes into the gem bag and is not counted, so the counter reads two items
        // of 20.
        Give(3, 2002, 1, Slot(Enum_Container_Style.Container_Style_Jewel, 3));
        Assert.Same(Mat("icon_sword01"), Icon(cells[3]).material);
        Assert.Equal("[FFF8E3]2/20[-]", ui.GetComponentInChildren<PackageCountNum_bw>().GetComponent<UILabel>().text);

        // Growing the bag to 24 opens slots up to 23 (cell 7) and leaves slot 24 (cell 8) locked.
        Push(S2C_ActionEnumEnum.S2C_ADD_MAIN_BAG_SIZE_RESP, new StructInt { value = 24 });
        Assert.Same(Mat(string.Empty), Icon(cells[7]).material);
        Assert.Same(Mat("suoa"), Icon(cells[8]).material);
        Assert.Equal("[FFF8E3]2/24[-]", ui.GetComponentInChildren<PackageCountNum_bw>().GetComponent<UILabel>().text);

        // A count update changes the existing cell's label without a new create.
        Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new S2CStructUpdateItemNumber { id = 1, count = 7 });
        Assert.Equal("7", Count(cells[1]));
        // Moving item 1 to slot 2, which is on page 0, empties cell 1 of this page.
        Push(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new S2CStructBagPlaceItem { id = 1, slot_id = Slot(Enum_Container_Style.Container_Style_Bag, 2) });
        Assert.Null(cells[1].GetItem_bw());
        // Destroying item 2 empties its cell and its bag slot and lowers the counter.
        Push(S2C_ActionEnumEnum.S2C_ITEM_DESTROY_RESP, new S2CStructBagDeleteItem { id = 2, slot_id = Slot(Enum_Container_Style.Container_Style_Bag, 19) });
        Assert.Null(cells[3].GetItem_bw());
        Assert.Null(Game.StockTake.GetPlayerBag_bw().GetItemBySlotID_bw(19));
        Assert.Equal("[FFF8E3]1/24[-]", ui.GetComponentInChildren<PackageCountNum_bw>().GetComponent<UILabel>().text);
    }

    [Fact] // items-3, the gem bag
    public void GemPageShowsTheJewelBagAndUnlocksOnGrowth()
    {
        GameObject page = new GameObject("GemPage");
        // Sixteen cells on gem page 1, which holds slots 16 to 31.
        for (int i = 0; i < 16; i++)
        {
            Cell<GemItemPlus_bw>(page, "Gem" + i.ToString("00"));
        }
        Game.ClientRoleInfo.gem_bag_size = 18;
        // Slot 17 is cell 1; with the gem bag at 18 slots, cell 2 (slot 18) is locked.
        Give(1, 2002, 4, Slot(Enum_Container_Style.Container_Style_Jewel, 17));
        Add<GemBagPageMgr_bw>(page, p => p._PageNum = 1);
        GemItemPlus_bw[] cells = page.GetComponentsInChildren<GemItemPlus_bw>();

        Assert.Same(Mat("icon_crystal01"), Icon(cells[1]).material);
        Assert.Equal("4", Count(cells[1]));
        Assert.Same(Mat("suoa"), Icon(cells[2]).material);

        // Growing to 19 opens slot 18 and leaves slot 19 (cell 3) locked.
        Push(S2C_ActionEnumEnum.S2C_ADD_GEM_BAG_SIZE_RESP, new StructInt { value = 19 });
        Assert.Same(Mat(string.Empty), Icon(cells[2]).material);
        Assert.Same(Mat("suoa"), Icon(cells[3]).material);
    }

    [Fact] // items-4
    public void SortSendsBagResortOnlyWhenTheBagHasGaps()
    {
        Connect();
        GameObject btn = new GameObject("Resort");
        btn.AddComponent<PackageResortBtn_bw>();
        Give(1, 3001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        Give(2, 1001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 1));
        // Slots 0 and 1 are filled with no gap, so this click sends nothing.
        btn.SendMessage("OnClick");
        Give(3, 2001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 5));
        // An item at slot 5 leaves gaps at 2 to 4, so this click sends the arrange request.
        btn.SendMessage("OnClick");

        List<Server.Request> sent = Sent(1);
        // Only one request in all, for the main bag, which is bag 0.
        Assert.Single(sent);
        Assert.Equal(C2S_ActionEnumEnum.C2S_ITEM_ARRANGE_REQ, sent[0].MsgId);
        Assert.Equal(0, Body<C2SStructBagArrange>(sent[0]).bag);
    }

    // the Global object of the first scene, for the bundle loader the screens load prefabs through
    static void StartGlobal()
    {
        GameObject global = new GameObject("Global");
        GameObject bg = Child(global, "BgSprite");
        bg.AddComponent<TweenColor>().enabled = false;
        Global g = global.AddComponent<Global>();
        g._BgSprite = bg.AddComponent<UISprite>();
        g._JingDu = Child(global, "JingDu").AddComponent<UISlider>();
        global.AddComponent<BundleDownLoadControl>();
        // A single frame, unlike the hang tests' sixty, is all these screens need before their
        // prefabs are loaded.
        EngineHost.Step();
    }

    [Fact] // items-5
    public void LockedCellsOfferTheSlotPurchaseAndSendTheExtension()
    {
        Connect();
        MessageBoxPrefab();
        GameObject ui = new GameObject("PackageUI");
        // The bag-open count the purchase price is worked out from.
        Game.Instance._DataCountList.Add(new StructCount { id = (int)GCPlayerCount_bw.GC_Open_Bag_Size, count = 2 });
        ItemPlus_bw cell = Cell<ItemPlus_bw>(ui, "Item00");
        GemItemPlus_bw gem = Cell<GemItemPlus_bw>(ui, "Gem00");
        // Clearing puts both cells in their locked state, so a click offers the purchase.
        cell.Clear_bw();
        gem.Clear_bw();

        // The UI object is passed with the click and becomes the parent of the message box.
        cell.gameObject.SendMessage("OnClick", ui);
        GameObject box = ui.transform.Find("MessageBox(Clone)").gameObject;
        // The box's text is set on the next frame.
        EngineHost.Step();
        Assert.Equal("升级需要30金币，是否升级？", box.GetComponent<UIMessageBoxController>().m_LabelMessage.text);
        box.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
        // A frame passes before the gem cell is clicked and its box's OK is pressed.
        EngineHost.Step();
        gem.gameObject.SendMessage("OnClick", ui);
        ui.transform.Find("MessageBox(Clone)").Find("OkBtn").gameObject.SendMessage("OnClick");

        List<Server.Request> sent = Sent(2);
        // One bag extension request for each cell type, main bag first.
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_ADD_MAIN_BAG_SIZE_REQ, C2S_ActionEnumEnum.C2S_ADD_GEM_BAG_SIZE_REQ },
            sent.ConvertAll(r => r.MsgId));
    }

    [Fact] // items-6
    public void GiftCountShowsTheReceivedItemsBox()
    {
        // The award box is loaded from the common auto-message-box prefab.
        EngineHost.RegisterPrefab("PrefabN/UI/Common/AutoMessageBox", () =>
        {
            GameObject box = new GameObject("AutoMessageBox");
            box.AddComponent<UIFade>();
            UIAwardBox award = box.AddComponent<UIAwardBox>();
            award.m_labelTitle = Child(box, "Title").AddComponent<UILabel>();
            award.m_labelAwardContent = Child(box, "Content").AddComponent<UILabel>();
            award.m_labelAutoCloseDesc = Child(box, "CloseDesc").AddComponent<UILabel>();
            return box;
        });
        GameObject ui = new GameObject("PackageUI");
        // A bag page under the UI, which is where the award box appears.
        BagPage(ui, 0);

        S2CStructItemCount gift = new S2CStructItemCount();
        gift.items.Add(new StructItemCount { item_id = 1001 });
        gift.items.Add(new StructItemCount { item_id = 2002 });
        // The gift message lists item ids; the box's content names each item, joined by a comma.
        Push(S2C_ActionEnumEnum.S2C_ITEM_GIFT_COUNT_RESP, gift);
        EngineHost.Step();

        UIAwardBox shown = ui.GetComponentInChildren<UIAwardBox>();
        Assert.Equal("获得奖励", shown.m_labelTitle.text);
        Assert.Equal("获得物品铁剑,水晶", shown.m_labelAwardContent.text);
    }

    [Fact] // items-7
    public void DiscardSellAndTakeOffSendTheirRequestsButUndeletableItemsStay()
    {
        Connect();
        List<string> prompts = Prompts();
        ClientItem letter = Give(1, 3002, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        ClientItem potion = Give(2, 3001, 4, Slot(Enum_Container_Style.Container_Style_Bag, 1));
        ClientItem sword = Give(3, 1001, 1, Slot(Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.WEAPON));

        // Item 3002 does not allow the discard code, so deleting it fails with prompt 105 and
        // sends nothing.
        Assert.False(ItemApplication.CheckFitItemOperateCode_bw(letter, (int)Enum_Item_OperateCode.Operate_Code_Desert));
        Assert.False(ItemApplication.DeleteItem_bw(letter));
        // The potion can be discarded, which sends a destroy request with its id.
        Assert.True(ItemApplication.DeleteItem_bw(potion));
        // Selling sends the item's full encoded slot.
        ItemApplication.OnUseItem_bw(potion, (int)Enum_Item_OperateCode.Operate_Code_Sale);
        // Taking off the worn sword sends a set request moving it to the invalid slot, leaving the
        // server to place it.
        ItemApplication.OnUseItem_bw(sword, (int)Enum_Item_OperateCode.Operate_Code_UnEquip);

        List<Server.Request> sent = Sent(3);
        Assert.Equal(new[] { "105 该物品不能销毁" }, prompts);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_ITEM_DESTROY_REQ, C2S_ActionEnumEnum.C2S_ITEM_SELL_REQ, C2S_ActionEnumEnum.C2S_ITEM_SET_REQ },
            sent.ConvertAll(r => r.MsgId));
        Assert.Equal(2, Body<C2SStructItemDestroy>(sent[0]).item_id);
        Assert.Equal(Slot(Enum_Container_Style.Container_Style_Bag, 1), Body<C2SStructItemSell>(sent[1]).slot);
        Assert.Equal(3, Body<C2SStructItemSet>(sent[2]).item_id);
        Assert.Equal(ClientContainerObj_bw.INVAILD_SLOT, Body<C2SStructItemSet>(sent[2]).slot);
    }

    [Fact] // items-8
    public void UseChecksLevelThenSendsUseItemAndOpenAllSendsAll()
    {
        Connect();
        List<string> prompts = Prompts();
        ClientItem gift = Give(1, 3003, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        ClientItem potion = Give(2, 3001, 4, Slot(Enum_Container_Style.Container_Style_Bag, 1));

        // The gift needs a higher level than the role's 10, so opening it fails with prompt 1100
        // and no request.
        Assert.False(ItemApplication.OnUseItem_bw(gift, (int)Enum_Item_OperateCode.Operate_Code_Open));
        // Using one potion sends pet id -1 and all 0; the open-all code sends all 1 for the same
        // item.
        Assert.True(ItemApplication.OnUseItem_bw(potion, (int)Enum_Item_OperateCode.Operate_Code_Use));
        Assert.True(ItemApplication.OnUseItem_bw(potion, (int)Enum_Item_OperateCode.Operate_Code_AllOpen));

        List<Server.Request> sent = Sent(2);
        Assert.Equal(new[] { "1100 等级不足，无法使用" }, prompts);
        Assert.Equal(2, sent.Count);
        C2SStructItemUse use = Body<C2SStructItemUse>(sent[0]);
        Assert.Equal(new long[] { 2, -1, 0 }, new long[] { use.item_id, use.pet_id, use.all });
        Assert.Equal(1, Body<C2SStructItemUse>(sent[1]).all);

        // Item 601 is a pet item: the first use, before petState is set, adds the pet-not-out
        // prompt; after petState is 1 the test expects the next scene to be the pet screen.
        ClientItem oil = Give(3, 601, 1, Slot(Enum_Container_Style.Container_Style_Bag, 2));
        ItemApplication.OnUseItem_bw(oil, (int)Enum_Item_OperateCode.Operate_Code_Use);
        Game.PetanimalMgr.petState = 1;
        ItemApplication.OnUseItem_bw(oil, (int)Enum_Item_OperateCode.Operate_Code_Use);
        Assert.Equal("9553 宠物未出战", prompts[1]);
        Assert.Equal("Petanimal", Game.NextScene);
    }

    [Fact] // items-8, a blueprint
    public void UsingABlueprintOpensTheCraftPanelWithIt()
    {
        StartGlobal();
        // The main panel and the craft panel are both loaded through UICommonCtrl by prefab path.
        EngineHost.RegisterPrefab("PrefabN/UI/MainPanel", () => new GameObject("MainPanel"));
        EngineHost.RegisterPrefab("PrefabN/UI/StrongUI/EquipMake_bw", () => new GameObject("EquipMake_bw"));
        UICommonCtrl ctrl = Add<UICommonCtrl>(new GameObject("MainUIPanel"), c => c.mMainUIPanel = "PrefabN/UI/MainPanel");
        ClientItem blueprint = Give(1, 5001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        List<OpenEquipCraftData> opened = new List<OpenEquipCraftData>();
        // The event hands the craft data as an object, cast here.
        Game.OpenEquipCraftUIDelegate onOpen = data => opened.Add((OpenEquipCraftData)data);
        Game.Instance.OpenEquipCraftUIEvt += onOpen;

        bool used = ItemApplication.OnUseItem_bw(blueprint, (int)Enum_Item_OperateCode.Operate_Code_Use);
        Game.Instance.OpenEquipCraftUIEvt -= onOpen;

        Assert.True(used);
        // One panel counted, and the craft panel is the controller's second child.
        Assert.Equal(1, ctrl.PanelCount);
        Assert.Equal("EquipMake_bw(Clone)", ctrl.transform.GetChild(1).name);
        Assert.Same(blueprint, opened[0].craftItem);
        // The craft data carries the blueprint itself and choose_equip_bag 0.
        Assert.Equal(0, opened[0].choose_equip_bag);
    }

    [Fact] // items-9
    public void PowerGemAndRuneCodesSendTheirRequests()
    {
        Connect();
        List<string> xilian = new List<string>();
        Game.XiLianRuneDelegate onXiLian = (item, type) => xilian.Add(item._ItemID + " " + type);
        Game.Instance.XiLianRuneEvt += onXiLian;
        // A power stone in slot 4 of its container.
        ClientItem power = Give(1, 2002, 1, Slot(Enum_Container_Style.Container_Style_GodPower, 4));
        ClientItem rune = Give(2, 2001, 1, Slot(Enum_Container_Style.Container_Style_Rune, 0));

        // Selling the stone sends its encoded slot.
        ItemApplication.OnUseItem_bw(power, (int)Enum_Item_OperateCode.Operate_Code_PowerSell);
        // The put-on response records the stone as worn at position 2, which is what unloading it
        // sends.
        Push(S2C_ActionEnumEnum.S2C_LIFESTONE_PUT_ON_RESP, new S2CStructLifeStoneEquip { pos = 2, id = 1 });
        ItemApplication.OnUseItem_bw(power, (int)Enum_Item_OperateCode.Operate_Code_PowerUnload);
        // Laying in a rune sends its id with hole -1.
        ItemApplication.OnUseItem_bw(rune, (int)Enum_Item_OperateCode.Operate_Code_RuneLayIn);
        // The wash code sends nothing; it raises XiLianRuneEvt with the rune and the bag type
        // instead.
        ItemApplication.OnUseItem_bw(rune, (int)Enum_Item_OperateCode.Operate_Code_RuneXilianPackage);
        Game.Instance.XiLianRuneEvt -= onXiLian;

        List<Server.Request> sent = Sent(3);
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_LIFESTONE_SELL_REQ, C2S_ActionEnumEnum.C2S_LIFESTONE_PICK_UP_REQ, C2S_ActionEnumEnum.C2S_GLYPHS_FILL_REQ }, sent.ConvertAll(r => r.MsgId));
        Assert.Equal(Slot(Enum_Container_Style.Container_Style_GodPower, 4), Body<C2SStructLifeStoneSell>(sent[0]).slot);
        Assert.Equal(2, Body<C2SStructLifeStonePickUp>(sent[1]).pos);
        Assert.Equal(2, Body<C2SStructGlyphsFill>(sent[2]).item_id);
        Assert.Equal(-1, Body<C2SStructGlyphsFill>(sent[2]).hole);
        Assert.Equal(new[] { "2 " + Enum_XiLian_Type.Enum_XiLian_Bag }, xilian);
    }

    [Fact] // items-10
    public void GuideGetsTheFirstUsableBlueprintForAnEquipment()
    {
        // With no blueprint in the bag there is none to find.
        Assert.Null(ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(1001));
        Give(1, 3001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        ClientItem blueprint = Give(2, 5001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 3));
        // Two blueprints for the same equipment; the one in the lower slot (3) is returned.
        Give(3, 5001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 5));

        Assert.Same(blueprint, ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(1001));
        // An equipment no blueprint makes gets null.
        Assert.Null(ItemApplication.BlueprintOperate_bw.GetEquipBlueprint_bw(1002));
    }

    // the craft panel as the EquipMake prefab holds it: result cell, name, attributes, a grid and its material row
    static CraftEquipMgr_bw CraftPanel()
    {
        GameObject panel = new GameObject("EquipMake_bw(Clone)");
        // The material row is a template kept outside the panel; the panel spawns one copy per
        // material under its grid.
        GameObject mat = new GameObject("Mat");
        CraftMaterialMgr_bw row = mat.AddComponent<CraftMaterialMgr_bw>();
        row._DescLabel1 = Child(mat, "Name").AddComponent<UILabel>();
        row._DescLabel2 = Child(mat, "Num").AddComponent<UILabel>();
        row._DragObj = mat.AddComponent<UIDragObject>();
        row._ItemInfo = Cell<ItemPlus_bw>(mat, "Cell");
        row._SeekBtn = Child(mat, "Seek");
        return Add<CraftEquipMgr_bw>(panel, c =>
        {
            c._MatPrefab = mat;
            c._ItemInfo = Cell<ItemPlus_bw>(panel, "Result");
            c._ItemName = Child(panel, "Name").AddComponent<UILabel>();
            c._ItemAttr = Child(panel, "Attr").AddComponent<UILabel>();
            // The grid the material rows are placed under and laid out by.
            c._Grid = Child(panel, "Grid").transform;
            c._Grid.gameObject.AddComponent<UIGrid>();
            c._TitleLabel = Child(panel, "Title").AddComponent<UILabel>();
        });
    }

    static CraftMaterialMgr_bw[] CraftRows(CraftEquipMgr_bw craft)
    {
        return craft._Grid.GetComponentsInChildren<CraftMaterialMgr_bw>();
    }

    [Fact] // items-11
    public void CraftPanelShowsTheResultAndTheMaterialCountsAsTheBagChanges()
    {
        CraftEquipMgr_bw craft = CraftPanel();
        // The sword's data string "4" is the +4 level the result's attributes show.
        Give(1, 1001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0), "4");
        Give(2, 2001, 2, Slot(Enum_Container_Style.Container_Style_Bag, 1));
        ClientItem blueprint = Give(3, 5001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 2));

        // Opening the craft panel with the blueprint shows the result and one row per material,
        // named mat_0, mat_1 and so on.
        Game.MonitorOpenEquipCraftUI_bw(new OpenEquipCraftData(0, blueprint));
        Assert.Equal("打造", craft._TitleLabel.text);
        Assert.Same(Mat("icon_sword02"), Icon(craft._ItemInfo).material);
        Assert.Equal("[a335ee]精钢剑[-]", craft._ItemName.text);
        Assert.Equal("+4\n力量 +20\n特技 +5", craft._ItemAttr.text);
        CraftMaterialMgr_bw[] rows = CraftRows(craft);
        Assert.Equal(new[] { "mat_0", "mat_1", "mat_2" }, Array.ConvertAll(rows, r => r.name));
        // A met need shows green have/need; an unmet one shows the owned count in red: sword 1 of
        // 1, ore 2 of 3, crystal 0 of 1.
        Assert.Equal(new[] { "[00ff00]1/1", "[ff0000]2[-]/3", "[ff0000]0[-]/1" }, Array.ConvertAll(rows, r => r._DescLabel2.text));
        Assert.Equal("[ffffff]铁矿石[-]", rows[1]._DescLabel1.text);

        // A new item in the bag refreshes the open panel's rows without reopening it.
        Give(4, 2002, 1, Slot(Enum_Container_Style.Container_Style_Bag, 3));
        Assert.Equal("[00ff00]1/1", rows[2]._DescLabel2.text);
    }

    [Fact] // items-12
    public void CraftNeedsTheMaterialsAndABagSlotThenUsesTheBlueprintAndCloses()
    {
        Connect();
        List<string> prompts = Prompts();
        // Four bag slots, all filled once the missing crystal is given.
        Game.ClientRoleInfo.main_bag_size = 4;
        CraftEquipMgr_bw craft = CraftPanel();
        Give(1, 1001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        Give(2, 2001, 3, Slot(Enum_Container_Style.Container_Style_Bag, 1));
        ClientItem blueprint = Give(3, 5001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 2));
        Game.MonitorOpenEquipCraftUI_bw(new OpenEquipCraftData(0, blueprint));

        // The first click lacks the crystal (prompt 1104); the second has it but the bag is full
        // (prompt 2105); the panel stays open both times.
        craft.SendMessage("OnClickCraft_bw");
        Give(4, 2002, 1, Slot(Enum_Container_Style.Container_Style_Bag, 3));
        craft.SendMessage("OnClickCraft_bw");
        Assert.Equal(new[] { "1104 材料不足，无法制作", "2105 背包已满，无法制作" }, prompts);
        Assert.True(craft.gameObject.activeSelf);

        // A fifth slot lets the craft go through: it uses the blueprint with pet id 1 and all 0,
        // and closes the panel.
        Push(S2C_ActionEnumEnum.S2C_ADD_MAIN_BAG_SIZE_RESP, new StructInt { value = 5 });
        craft.SendMessage("OnClickCraft_bw");
        C2SStructItemUse use = Body<C2SStructItemUse>(Assert.Single(Sent(1)));
        Assert.Equal(new long[] { 3, 1, 0 }, new long[] { use.item_id, use.pet_id, use.all });
        Assert.False(craft.gameObject.activeSelf);
    }

    [Fact]
    public void CraftTakesTheWornEquipmentWhenTheBagHasNone()
    {
        Connect();
        CraftEquipMgr_bw craft = CraftPanel();
        // The sword is worn, not in the bag, yet still counts for the material row.
        Give(1, 1001, 1, Slot(Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.WEAPON));
        Give(2, 2001, 3, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        Give(3, 2002, 1, Slot(Enum_Container_Style.Container_Style_Bag, 1));
        ClientItem blueprint = Give(4, 5001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 2));

        Game.MonitorOpenEquipCraftUI_bw(new OpenEquipCraftData(0, blueprint));
        Assert.Equal("[00ff00]1/1", CraftRows(craft)[0]._DescLabel2.text);
        craft.SendMessage("OnClickCraft_bw");
        C2SStructItemUse use = Body<C2SStructItemUse>(Assert.Single(Sent(1)));
        // The craft request is the same as with a bag sword: the blueprint with pet id 1.
        Assert.Equal(new long[] { 4, 1 }, new long[] { use.item_id, use.pet_id });
    }

    [Fact] // items-13
    public void SeekingAMaterialEntersItsCopyOnceItIsPassedAndNotDuringAHang()
    {
        MessageBoxPrefab();
        List<string> prompts = Prompts();
        GameObject gate = new GameObject("GHOut");
        // The guide gate object the material seek uses.
        Add<GuideGlobalMgr_bw>(new GameObject("MainUIPanel"), g => g._GHOut = gate);
        CraftEquipMgr_bw craft = CraftPanel();
        Give(1, 1001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        Game.MonitorOpenEquipCraftUI_bw(new OpenEquipCraftData(0, Give(2, 5001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 1))));
        CraftMaterialMgr_bw ore = CraftRows(craft)[1];

        // A running idle hang blocks seeking with prompt 3303 and opens no box.
        Game.Instance._OnlineHangLastTime = 5;
        ore.OnGuide_bw();
        Assert.Equal(new[] { "3303 正在挂机中" }, prompts);
        Game.Instance._OnlineHangLastTime = 0;
        // With no hang and the copy not passed, a box under the row says so, and the craft panel
        // stays.
        ore.OnGuide_bw();
        EngineHost.Step();
        Assert.Equal("尚未通关掉落该材料的副本", ore.GetComponentInChildren<UIMessageBoxController>().m_LabelMessage.text);
        Assert.True(craft != null);

        // Passing copy 101 makes it the guide target, as a mission, and the craft panel is
        // destroyed; the null compare is Unity's destroyed-object check.
        Game.BattleSysMgr.CopyPassed_bw(101, 3);
        ore.OnGuide_bw();
        EngineHost.Step();
        Assert.Equal(101, Game.BattleSysMgr.GuideCopy);
        Assert.Equal(CopyGuideType.Mission, Game.BattleSysMgr.GuideType);
        Assert.True(craft == null);
    }

    [Fact] // items-14
    public void CraftCellOfTheRolePageOpensTheStrengthenPanelAtTheWeaponsTab()
    {
        StartGlobal();
        EngineHost.RegisterPrefab("PrefabN/UI/MainPanel", () => new GameObject("MainPanel"));
        EngineHost.RegisterPrefab("PrefabN/UI/StrongUI/StrongUIPanel_bw", () =>
        {
            GameObject panel = new GameObject("StrongUIPanel_bw");
            // The strengthen panel's weapon1001 child records an OnClick as -1, which shows that
            // tab was clicked.
            Child(panel, "weapon1001").AddComponent<Receiver>();
            return panel;
        });
        UICommonCtrl ctrl = Add<UICommonCtrl>(new GameObject("MainUIPanel"), c => c.mMainUIPanel = "PrefabN/UI/MainPanel");
        // The main panel is opened first, as the role page's craft cell expects.
        ctrl.OpenNewPanelPrefab_bw("PrefabN/UI/MainPanel");
        Give(1, 1001, 1, Slot(Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.WEAPON));
        Give(3, 5001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        // The role equipment page from UpgradeTests shows craft cells for worn equipment with a
        // blueprint in the bag.
        RoleEquipInfo_Mgr role = UpgradeTests.RoleEquipPage();
        EngineHost.Step();

        role._CraftCells[0].gameObject.SendMessage("OnClick");
        EngineHost.Step();
        Assert.Equal(1, ctrl.PanelCount);
        Assert.Equal("StrongUIPanel_bw(Clone)", ctrl.transform.GetChild(ctrl.transform.childCount - 1).name);
        // The weapon's tab is clicked one frame after the panel opens.
        EngineHost.Step();
        Assert.Equal(new[] { -1 }, ctrl.GetComponentInChildren<Receiver>().Got);
    }

    // a weapon button as the strengthen page's prefab holds it
    static GameObject WeaponPrefab()
    {
        // The prefab the strengthen page clones for each worn weapon.
        GameObject weapon = new GameObject("Weapon");
        Weapon w = weapon.AddComponent<Weapon>();
        w._Tex = Child(weapon, "Tex").AddComponent<UITexture>();
        w._Name = Child(weapon, "Name").AddComponent<UILabel>();
        w._Level = Child(weapon, "Level").AddComponent<UILabel>();
        Child(weapon, "Radio").AddComponent<UIRadioButton>();
        weapon.AddComponent<UIDragObject>();
        weapon.AddComponent<UIButtonMessage>();
        weapon.AddComponent<WeaponAttrInfo_bw>();
        return weapon;
    }

    [Fact] // items-16
    public void StrengthenPageListsTheWornWeaponsAndShowsTheClickedOnesAttributes()
    {
        // A worn sword at level 3 and a worn body item.
        Give(1, 1001, 1, Slot(Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.WEAPON), "3");
        Give(2, 1101, 1, Slot(Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.BODY));
        GameObject page = new GameObject("StrongPanel");
        GameObject grid = Child(page, "Grid");
        grid.AddComponent<UIGrid>();
        GameObject stuff = Child(page, "Stuff");
        GameObject attr = Child(page, "Attr");
        StrongMgr_bw strong = page.AddComponent<StrongMgr_bw>();
        strong._ParentTrans = grid.transform;
        strong._WeaponPrefab = WeaponPrefab();
        strong._StuffPanel = stuff.transform;
        strong._AttrTrans = attr.transform;
        strong._AttrLabel = Child(attr, "Text").AddComponent<UILabel>();
        strong._Tex = Child(attr, "Icon").AddComponent<UITexture>();
        CreateWeapon_bw create = page.AddComponent<CreateWeapon_bw>();

        // Calling Init twice must still leave one row per worn item: two, not four.
        create.Init();
        create.Init();
        Assert.Equal(2, grid.transform.childCount);
        // Rows are named by item id, and the sword's name takes the blue quality tint.
        Weapon sword = grid.transform.Find("weapon1001").GetComponent<Weapon>();
        Assert.Equal("铁剑", sword._Name.text);
        Assert.Equal("+3", sword._Level.text);
        Assert.Equal(ClientItemInfo._BlueTint, sword._Name.color);
        Assert.False(stuff.activeSelf);

        // Clicking a weapon shows its attributes and the material strip and makes it the selected
        // weapon.
        sword.gameObject.SendMessage("OnClick");
        Assert.Equal("+3\n力量 +12\n特技 +3", strong._AttrLabel.text);
        Assert.True(attr.activeSelf);
        Assert.True(stuff.activeSelf);
        Assert.Same(sword.GetItem_bw(), create.GetSelectWeapon_bw());

        // The prefab is turned off so the update below must change the existing row, not a new
        // clone.
        strong._WeaponPrefab.SetActive(false);
        // A data update raises the level shown on the row to +5.
        Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_DATA_RESP, new S2CStructUpdateItemInfo { id = 1, data = "5" });
        Assert.Equal("+5", sword._Level.text);
        // Hiding the page hides the grid, the attributes and the strip together.
        create.Visible = false;
        Assert.False(grid.activeSelf);
        Assert.False(attr.activeSelf);
        Assert.False(stuff.activeSelf);
    }

    [Fact] // items-15
    public void StrengthenTabsShowOnePartEachFillTheirCellsAndSortTheStoneBag()
    {
        Connect();
        Give(1, 1001, 1, Slot(Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.WEAPON));
        GameObject ui = new GameObject("StrongUI");
        GameObject grid = Child(ui, "Grid");
        GameObject combine = Child(ui, "Combine");
        CreateWeaponInfo_bw info = combine.AddComponent<CreateWeaponInfo_bw>();
        info._AttrLabel = Child(combine, "Attr").AddComponent<UILabel>();
        ItemPlus_bw combineCell = Cell<ItemPlus_bw>(combine, "Cell0");
        GameObject symbol = Child(ui, "Symbol");
        symbol.AddComponent<CreateRuneWeapon_bw>();
        ItemPlus_bw runeCell = Cell<ItemPlus_bw>(symbol, "Cell0");
        StrongMgr_bw strong = ui.AddComponent<StrongMgr_bw>();
        strong._ParentTrans = grid.transform;
        strong._WeaponPrefab = WeaponPrefab();
        strong._StuffPanel = Child(ui, "Stuff").transform;
        // The tab manager switches among the weapon grid and the three tab objects, showing one at
        // a time.
        StrongPanelMgr_bw tabs = ui.AddComponent<StrongPanelMgr_bw>();
        tabs._WeaponCreate = ui.AddComponent<CreateWeapon_bw>();
        tabs._CombiningGObj = combine;
        tabs._InlayGObj = Child(ui, "Inlay");
        tabs._SymbolGObj = symbol;
        Func<string> shown = () => grid.activeSelf + " " + combine.activeSelf + " " + tabs._InlayGObj.activeSelf + " " + symbol.activeSelf;
        // One frame builds the weapon rows and shows the grid alone.
        EngineHost.Step();
        Assert.NotNull(grid.transform.Find("weapon1001"));
        Assert.Equal("True False False False", shown());

        tabs.SetStateCombining_bw();
        Assert.Equal("False True False False", shown());
        // The combining tab fills its cell with the worn sword.
        Assert.Equal(1001, combineCell.GetItem_bw().GetItemID_bw());
        Assert.False(info._AttrLabel.gameObject.activeSelf);
        tabs.SetStateInlay_bw();
        Assert.Equal("False False True False", shown());
        tabs.SetStateSymbol_bw();
        Assert.Equal("False False False True", shown());
        // The symbol tab fills its cell with the same sword.
        Assert.Equal(1001, runeCell.GetItem_bw().GetItemID_bw());

        // Sorting the stone bag sends an arrange request for bag 2.
        tabs.OnResortStoneBag_bw();
        Assert.Equal(2, Body<C2SStructBagArrange>(Assert.Single(Sent(1))).bag);
    }

    [Fact] // items-17
    public void MaterialStripMovesByACellAndTheTipShowsNameAndDescription()
    {
        GameObject strip = new GameObject("Strip");
        GameObject grid = Child(strip, "Grid");
        // Cells 89 wide; the strip starts two cells left, at -178.
        grid.AddComponent<UIGrid>().cellWidth = 89;
        UIImageButton left = Child(strip, "Left").AddComponent<UIImageButton>();
        UIImageButton right = Child(strip, "Right").AddComponent<UIImageButton>();
        StuffBtnMgr_bw leftBtn = left.gameObject.AddComponent<StuffBtnMgr_bw>();
        leftBtn._ShowName = "left";
        leftBtn._Grid = grid.transform;
        leftBtn._LeftBtn = left;
        leftBtn._RightBtn = right;
        EngineHost.Step();
        grid.transform.localPosition = new Vector3(-178, 0, 0);
        // The left button moves the grid one cell right, to -89, and enables the right button.
        left.gameObject.SendMessage("OnClick");
        Assert.Equal(-89f, grid.transform.localPosition.x);
        Assert.True(right.enable);

        GameObject tipPrefab = new GameObject("StuffTips");
        Child(tipPrefab, "Bg").AddComponent<UISlicedSprite>();
        CloseStuffTips_bw tip = tipPrefab.AddComponent<CloseStuffTips_bw>();
        tip._NameLbl = Child(tipPrefab, "Name").AddComponent<UILabel>();
        tip._AttrLbl = Child(tipPrefab, "Attr").AddComponent<UILabel>();
        UIFont font = new GameObject("Font").AddComponent<UIFont>();
        tip._NameLbl.font = font;
        tip._AttrLbl.font = font;
        CreateTipsInfoMgr_bw tips = new GameObject("Tips").AddComponent<CreateTipsInfoMgr_bw>();
        tips._TipsPrefab = tipPrefab;
        StuffAttr_bw ore = Child(grid, "Ore").AddComponent<StuffAttr_bw>();
        ore._TipsMgr = tips;
        // The ore's tip is spawned under the ore on click from the tip template.
        ore.InitItem_bw(2001);

        ore.gameObject.SendMessage("OnClick");
        CloseStuffTips_bw shown = ore.GetComponentInChildren<CloseStuffTips_bw>();
        // The name carries a white colour tag, and the background is sized to the text, 52 high
        // here.
        Assert.Equal("[ffffff]铁矿石[-]", shown._NameLbl.text);
        Assert.Equal("打造用的矿石", shown._AttrLbl.text);
        Assert.Equal(52f, shown.GetComponentInChildren<UISlicedSprite>().transform.localScale.y);
    }

    [Fact] // items-18
    public void RoleTabsShowOneViewTheTrainingOptionsOfTheVipAndTheUnsavedTraining()
    {
        // Saved training of 30 strength and VIP level 4.
        Game.ClientRoleInfo.training_value = new StructRoleTraining { attr0 = 30 };
        Game.VipMgr.SetVipLevel_bw(4);
        GameObject ui = new GameObject("RoleBag");
        GameObject attr = Child(ui, "Attribute");
        // Kept inactive so only the bag view shows at first.
        attr.SetActive(false);
        CultivateFairyUI_bw training = UpgradeTests.TrainingScreen(attr);
        RoleBagUIMgr_bw role = Add<RoleBagUIMgr_bw>(ui, r =>
        {
            r._BagGO = Child(ui, "Bag");
            r._DetailGO = Child(ui, "Detail");
            r._AttributeGO = attr;
            r.obj = new[] { Child(ui, "Opt1"), Child(ui, "Opt2"), Child(ui, "Opt3"), Child(ui, "Opt4"), Child(ui, "Opt5") };
        });
        Func<string> shown = () => role._BagGO.activeSelf + " " + role._DetailGO.activeSelf + " " + attr.activeSelf;
        Assert.Equal("True False False", shown());
        role.SetRoleUIStateDetail_bw();
        Assert.Equal("False True False", shown());

        // A training response of 35 is 5 above the saved 30, shown as +5 with the save button
        // visible.
        Push(S2C_ActionEnumEnum.S2C_ROLE_TRAINING_RESP, new StructRoleTraining { attr0 = 35 });
        role.SetRoleUIStateAttribute_bw();
        Assert.Equal("False False True", shown());
        // VIP 4 shows four of the five training options.
        Assert.Equal(new[] { true, true, true, true, false }, Array.ConvertAll(role.obj, o => o.activeSelf));
        Assert.Equal("+5", training._NewAttr_Strength.text);
        Assert.True(training._SaveBtn.activeSelf);
    }

    [Fact] // items-19
    public void AssistantRowShowsProgressAndSendsItsIdOnClick()
    {
        GameObject row = new GameObject("Helper");
        HelperItemInfo info = row.AddComponent<HelperItemInfo>();
        info.m_ActiveName = Child(row, "Name").AddComponent<UILabel>();
        info.m_Progress = Child(row, "Progress").AddComponent<UILabel>();
        info.m_AddNum = Child(row, "Add").AddComponent<UILabel>();
        info.m_FinishBtn = Child(row, "Btn");
        info.m_FinishBtn.AddComponent<UIImageButton>();
        Child(info.m_FinishBtn, "Bg").AddComponent<UISprite>();
        info.m_BtnText = info.m_FinishBtn.AddComponent<UIButtonText>();
        Child(info.m_FinishBtn, "Caption").AddComponent<UILabel>();
        List<int> picked = new List<int>();
        Receiver target = new GameObject("Assistant").AddComponent<Receiver>();

        // An empty button text with the last argument 1 gives the default caption and a 120 by 50
        // button.
        info.InitData(7, "副本", 2, 5, "+10", string.Empty, 1, target.gameObject);
        Assert.Equal("任务进度 2/5", info.m_Progress.text);
        Assert.Equal("前往", info.m_FinishBtn.GetComponentInChildren<UILabel>().text);
        Assert.Equal(new Vector3(120, 50, 1), info.m_FinishBtn.GetComponentInChildren<UISprite>().transform.localScale);
        // A second InitData replaces the row's id, progress and caption.
        info.InitData(8, "收集", 5, 5, "+20", "领取", 0, target.gameObject);
        Assert.Equal("收集进度 5/5", info.m_Progress.text);
        Assert.Equal("领取", info.m_FinishBtn.GetComponentInChildren<UILabel>().text);

        // The click sends OnSelectAssistant with the id of the latest InitData to the target.
        row.SendMessage("OnButtonClick");
        Assert.Equal(new[] { 8 }, target.Got);
    }

    /// <summary>
    /// Records the ids sent through OnSelectAssistant, and any click as -1.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public List<int> Got = new List<int>();
        void OnSelectAssistant(int id) { Got.Add(id); }
        void OnClick() { Got.Add(-1); }
    }

    [Fact]
    public void SwapThroughTwoSetsKeepsBothItemsInTheBagAndOnThePage()
    {
        PackagePageMgr_bw page = BagPage(new GameObject("PackageUI"), 0);
        ItemPlus_bw[] cells = page.GetComponentsInChildren<ItemPlus_bw>();
        ClientItem potion = Give(1, 3001, 2, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        ClientItem sword = Give(2, 1001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 1));

        // Item 1 moves to slot 1 while item 2 is still there, then item 2 moves to slot 0; both
        // must survive the swap.
        Push(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new S2CStructBagPlaceItem { id = 1, slot_id = Slot(Enum_Container_Style.Container_Style_Bag, 1) });
        Push(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new S2CStructBagPlaceItem { id = 2, slot_id = Slot(Enum_Container_Style.Container_Style_Bag, 0) });

        ClientContainerObj_bw bag = Game.StockTake.GetPlayerBag_bw();
        // Both the bag and the page cells show the swapped items.
        Assert.Same(sword, bag.GetItemBySlotID_bw(0));
        Assert.Same(potion, bag.GetItemBySlotID_bw(1));
        Assert.Same(sword, cells[0].GetItem_bw());
        Assert.Same(potion, cells[1].GetItem_bw());
    }

    [Fact]
    public void SplitStacksNeedSortingButTwoOfTheSameEquipmentDoNot()
    {
        Connect();
        GameObject btn = new GameObject("Resort");
        btn.AddComponent<PackageResortBtn_bw>();
        // Two of the same sword, each as its own item, are not a split stack, so no arrange is
        // sent.
        Give(1, 1001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 0));
        Give(2, 1001, 1, Slot(Enum_Container_Style.Container_Style_Bag, 1));
        btn.SendMessage("OnClick");
        // Two potion stacks of 5 and 2 can merge, so this click sends the arrange.
        Give(3, 3001, 5, Slot(Enum_Container_Style.Container_Style_Bag, 2));
        Give(4, 3001, 2, Slot(Enum_Container_Style.Container_Style_Bag, 3));
        btn.SendMessage("OnClick");

        List<Server.Request> sent = Sent(1);
        // One request in all, from the second click.
        Assert.Single(sent);
        Assert.Equal(C2S_ActionEnumEnum.C2S_ITEM_ARRANGE_REQ, sent[0].MsgId);
    }
}
