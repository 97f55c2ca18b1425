/*
 * Tests for the client's mall, time-limited promotion, first-charge, top-up and VIP screens. Each
 * test builds only the GameObjects and components a screen reads, feeds server messages through
 * Push, and drives clicks with SendMessage followed by EngineHost.Step. It then checks labels,
 * active flags, center prompts, requests caught by the test server, and calls recorded in
 * ChannelSdk.Payments. The constructor and Dispose reset the shared globals (engine host, tables,
 * client config, local game data, a fixed role with id 77 and name Ann), so no test depends on
 * another's leftovers. The helpers under the region markers assemble widgets, prefabs and whole
 * screens; Requests blocks until the server has the wanted number of requests, in socket order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// mall: goods purchase, first charge, top-up through the channel SDK stand-in (never paid), VIP panel and privileges.
// The host builds only the objects each job's code reads; requests are checked at the game-server stand-in.
public class MallTests : IDisposable
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// Stays null unless a test calls Connect; Dispose uses that null check to decide whether there
    /// is a socket to close and a server to stop.
    /// </summary>
    Server _Server;
    /// <summary>
    /// Text of every center prompt the game raises, in raising order, so tests can assert on a
    /// position such as _Prompts[1].
    /// </summary>
    readonly List<string> _Prompts = new List<string>();
    /// <summary>
    /// Kept in a field so Dispose removes the same delegate instance it added. A fresh lambda would
    /// not match, and this handler would stay on the Game singleton and collect prompts during
    /// later tests.
    /// </summary>
    readonly Game.DisplayPromptCenterDelegate _OnPrompt;

    /// <summary>
    /// Order matters: Reset comes first and ResourcesRoot is set before any Init. Both the tables
    /// and the client config then load from the copied Resources folder and not from a root left by
    /// a previous Platform call. The role fields are the ones payment assertions later read back,
    /// for example "UCSDKPay(77,Ann)".
    /// </summary>
    public MallTests()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Root;
        ExlDataMgr.Instance.Init();
        Singleton<GameClientConfig_bw>.Instance.Init();
        Game.Instance.ClearLocalData_bw();
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 77, role_name = "Ann", profession = 1 };
        // Reset to -1 so a first-charge panel built in this test only sees the type and reward a
        // test sets explicitly. _payMoney starts at -1 so the top-up test's check that it becomes
        // 30 cannot pass on a value left from before.
        Game.OnlineCurActType = -1;
        Game.OnlineCurActReward = 0;
        Game._payMoney = -1;
        ChannelSdk.Init(-1);
        _OnPrompt = (id, txt, color) => _Prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += _OnPrompt;
    }

    /// <summary>
    /// Unsubscribes before tearing down. The client socket is closed before the server stops, and
    /// only when Connect created a server.
    /// </summary>
    public void Dispose()
    {
        Game.Instance.DisplayPromptCenterEvt -= _OnPrompt;
        if (_Server != null)
        {
            Game.ClientNetWork.SocketClose();
            _Server.Stop();
        }
        // Resetting again and re-reading the config from Root means a Platform value written by
        // this test does not reach the next one through the GameClientConfig_bw singleton.
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Root;
        Singleton<GameClientConfig_bw>.Instance.Init();
        ChannelSdk.Init(-1);
    }

    // ---- host side ----

    static T Widget<T>(GameObject parent, string name) where T : Component
    {
        // Creates a child named name under parent through Child and adds T to it. The returned
        // component's GameObject carries that name, which tests use with transform.Find.
        return Child(parent, name).AddComponent<T>();
    }

    // the spinner LittleLoading shows under the UI camera
    static GameObject SpinnerCamera()
    {
        // The returned object is only an empty GameObject named "Camera". The registered factory
        // gives LittleLoading a prefab with a "duqutiao" child, and SpinnerShown judges the
        // spinner only by the children that appear under this object.
        GameObject camera = new GameObject("Camera");
        LittleLoading.prefab = EngineHost.RegisterPrefab("PrefabN/UI/LittleLoading/LittleLoading", () =>
        {
            GameObject spinner = new GameObject("LittleLoading");
            Child(spinner, "duqutiao");
            return spinner;
        });
        return camera;
    }

    static bool SpinnerShown(GameObject camera)
    {
        // True only with exactly one child that is itself active. No child (the spinner was never
        // opened) or a second child both give false.
        return camera.transform.childCount == 1 && camera.transform.GetChild(0).gameObject.activeSelf;
    }

    // the newest message box under parent
    static UIMessageBoxController Box(GameObject parent)
    {
        // Walks the children in transform order and keeps the last one carrying a
        // UIMessageBoxController. The ?? keeps the earlier match when a later child has no box;
        // with no box at all the result stays null.
        UIMessageBoxController box = null;
        foreach (Transform child in parent.transform)
        {
            box = child.GetComponent<UIMessageBoxController>() ?? box;
        }
        return box;
    }

    static string BoxText(GameObject parent)
    {
        UIMessageBoxController box = Box(parent);
        // Null rather than an exception when no box exists, so a test can assert that a click
        // opened nothing.
        return box == null ? null : box.m_LabelMessage.text;
    }

    static void ClickOk(GameObject parent)
    {
        // Assumes a box exists; with none, Box returns null and the call throws. The Step after
        // the click lets the engine run whatever the OK handler scheduled before the test checks
        // requests or prompts.
        Box(parent).m_OkBtn.gameObject.SendMessage("OnClick");
        EngineHost.Step();
    }

    // the client settings' channel (Platform), as the installed package would carry it
    static void Platform(int platform)
    {
        // A GUID-named temp folder keeps each call's config separate. ResourcesRoot points there
        // only while the config reloads, then goes back to Root before the folder is deleted, so
        // later loads still find the real resources.
        string dir = Path.Combine(Path.GetTempPath(), "mall-config-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "ClientConfig.txt"), "Platform=" + platform + "\n");
        EngineHost.ResourcesRoot = dir;
        Singleton<GameClientConfig_bw>.Instance.Init();
        EngineHost.ResourcesRoot = Root;
        Directory.Delete(dir, true);
        // PluginMgr is initialised only after the config with the new Platform has been loaded.
        Singleton<PluginMgr>.Instance.Init();
    }

    void Connect()
    {
        _Server = ConnectServer();
    }

    // the requests the server has got once there are n of them (requests keep their order on the socket)
    List<Server.Request> Requests(int n)
    {
        // WaitRequests returns once the server holds n requests. Because the socket keeps order,
        // index 0 is the first request the client sent.
        return WaitRequests(_Server, n);
    }

    static string[] Paid()
    {
        // Formats each recorded payment as Call(args joined by commas). A call "QiHoo360SDKPay"
        // with arguments 77, Ann and 30 becomes "QiHoo360SDKPay(77,Ann,30)", so a test can compare
        // the whole sequence as strings.
        return ChannelSdk.Payments.ConvertAll(p => p.Call + "(" + string.Join(",", p.Args) + ")").ToArray();
    }

    // ---- mall ----

    // a goods cell of the mall with its buy button
    static MallGouMai GoodsCell(GameObject mall, int mallId, string price, int moneyType)
    {
        // The cell is named "MallTex" plus the id and holds a "Money" label with the price text.
        // Its "Comm_Bt2" child carries UIButtonMessage and MallGouMai linked back to the cell.
        GameObject cell = Child(mall, "MallTex" + mallId);
        MallTex tex = cell.AddComponent<MallTex>();
        tex.mallMoney = Widget<UILabel>(cell, "Money");
        tex.mallMoney.text = price;
        tex.mallid = mallId;
        tex.moneyType = moneyType;
        tex.mallUI = mall;
        GameObject buy = Child(cell, "Comm_Bt2");
        buy.AddComponent<UIButtonMessage>();
        MallGouMai gouMai = buy.AddComponent<MallGouMai>();
        gouMai.malltex = tex;
        // MessageParend is the mall object. The buy test finds its confirm box with BoxText(mall),
        // so the box is expected among the mall's direct children.
        gouMai.MessageParend = mall;
        return gouMai;
    }

    /// Adds a script whose GameObject and widget fields are children named after the fields, as the prefab wires them.
    static T Wired<T>(GameObject go, Action<T> more) where T : Component
    {
        // Reflects over the public instance fields of T. A GameObject field gets an empty child,
        // and a UIWidget-derived or UIImageButton field gets a child with that component added,
        // each named after the field. Other field types stay unset for more, which runs last
        // inside Add's callback, after the wiring.
        return Add<T>(go, c =>
        {
            foreach (System.Reflection.FieldInfo f in typeof(T).GetFields())
            {
                if (f.FieldType == typeof(GameObject))
                    f.SetValue(c, Child(go, f.Name));
                else if (typeof(UIWidget).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(UIImageButton))
                    f.SetValue(c, Child(go, f.Name).AddComponent(f.FieldType));
            }
            more(c);
        });
    }

    static void MallGoods(params StructMall[] goods)
    {
        // Pushes one mall list response holding the goods in the given order. Tests rely on that
        // order, for example Malllist[1] being the second goods passed.
        S2CStructMallList list = new S2CStructMallList();
        list.mallList.AddRange(goods);
        Push(S2C_ActionEnumEnum.S2C_MALL_LIST_RESP, list);
    }

    static StructMall Goods(int id, int itemId, int type, int count)
    {
        // mall_tex and start_time are -1 and every other field keeps its default. In these tests
        // mall_type 1 lands in the hot panel and mall_type 2 in the fashion panel.
        return new StructMall { id = id, item_id = itemId, mall_type = type, count = count, mall_tex = -1, start_time = -1 };
    }

    // the mall screen: four tab panels, the goods cell prefab, the currency header
    static MallUI MallScreen()
    {
        // The cell prefab is wired by field name, with a UIButtonMessage added to its buy button
        // and an ItemPlus cell, so each goods cell the screen instantiates has every widget
        // MallTex reads.
        GameObject cell = EngineHost.RegisterPrefab("test/MallTex", () =>
        {
            GameObject c = new GameObject("MallTex");
            Wired<MallTex>(c, t => t.comm_Bt2.gameObject.AddComponent<UIButtonMessage>());
            Cell<ItemPlus_bw>(c, "ItemPlus");
            return c;
        });
        // Each CommodityParent_* transform is the matching wired Commodity_* child, so goods cells
        // are created under the tab panels that tests activate and query.
        return Wired<MallUI>(new GameObject("MallUI"), m =>
        {
            m.CommodityPrefab = cell;
            m.CommodityParent_hot = m.Commodity_hot.transform;
            m.CommodityParent_fashion = m.Commodity_fashion.transform;
            m.CommodityParent_gem = m.Commodity_gem.transform;
            m.CommodityParent_equip = m.Commodity_equip.transform;
        });
    }

    static MallTex[] Cells(Transform tab)
    {
        // Passing true includes inactive children. Without it, cells under a tab that is not
        // selected (Commodity_fashion starts inactive) would not be counted.
        return tab.gameObject.GetComponentsInChildren<MallTex>(true);
    }

    [Fact] // mall-1
    public void MallFillsEachTabWithItsGoods()
    {
        // end_time is in milliseconds: 2 * 86400000 + 3 * 3600000 is two days and three hours,
        // which the test expects as "剩余2天3小时". discount 8 is expected to appear coloured as the
        // discount label.
        MallGoods(new StructMall { id = 1, item_id = 30002, count = 5, mall_type = 1, mall_tex = 3, discount = 8, end_time = 2 * 86400000L + 3 * 3600000L },
            Goods(2, 30003, 2, 0));
        MallUI mall = MallScreen();
        EngineHost.Step();

        MallTex fashion = Assert.Single(Cells(mall.CommodityParent_hot));
        MallTex potion = Assert.Single(Cells(mall.CommodityParent_fashion));
        Assert.Empty(Cells(mall.CommodityParent_gem));
        // The hot panel's single cell holds the fashion item 30002 with price "100" and remaining
        // count "5". Its discount badge and try-on button are shown and its new-goods badge is
        // hidden.
        Assert.Equal(new[] { "[0070dd]刺客时装[-]", "100", "[a335ee]8[-]", "5", "剩余2天3小时" },
            new[] { fashion.mallName.text, fashion.mallMoney.text, fashion.mallZhekou.text, fashion.shengyu_number.text, fashion.shengyu_time.text });
        Assert.True(fashion.Zhekou.activeSelf && fashion.shichuan.gameObject.activeSelf && !fashion.XinPin.activeSelf);
        Assert.Equal(30002, fashion.GetComponentInChildren<ItemPlus_bw>().GetItem_bw().GetItemID_bw());
        Assert.Equal("[00ff00]生命药水[-]/50", potion.mallName.text + "/" + potion.mallMoney.text);
        Assert.False(mall.Commodity_fashion.activeSelf);
        // With no promotion loaded the time-limited strip is expected at x = 1000. The promotion
        // test expects it at 0 once items exist.
        Assert.Equal(1000f, mall.TimeLimtMall.transform.localPosition.x);
    }

    [Fact] // mall-1
    public void MallGoodsWithAnUnknownItemDoNotStopTheRestBeingBuilt()
    {
        // Item 99999 has no table row. The test expects no logged error and the following goods
        // with a known item still built with its name.
        MallGoods(Goods(1, 99999, 1, 5), Goods(2, 30002, 1, 5));
        MallUI mall = MallScreen();
        EngineHost.Step();

        Assert.Empty(EngineHost.Errors);
        MallTex known = Cells(mall.CommodityParent_hot).Single(c => c.mallid == 2);
        Assert.Equal("[0070dd]刺客时装[-]", known.mallName.text);
    }

    [Fact] // mall-2
    public void MallTabShowsItsPanelAndRefillsItsGoods()
    {
        MallGoods(Goods(1, 30002, 1, 5), Goods(2, 30003, 2, 0));
        MallUI mall = MallScreen();
        EngineHost.Step();
        Add<Mall_switching>(new GameObject("FashionTab"), t =>
        {
            t.name = "fashion";
            t.Mallui = mall.gameObject;
            t.Commodity_hot = mall.Commodity_hot;
            t.Commodity_fashion = mall.Commodity_fashion;
            t.Commodity_gem = mall.Commodity_gem;
            t.Commodity_equip = mall.Commodity_equip;
        });

        // Changes the cached list before switching tabs. The refreshed cell showing "4" proves the
        // tab rebuilds its cells from Game.Instance.Malllist and does not keep the cells built at
        // start.
        Game.Instance.Malllist[1].count = 4;
        // After the switch only the fashion panel is expected active, and its potion cell has no
        // try-on button.
        mall.SelectTabBtnInMall("FashionTab");
        EngineHost.Step();
        Assert.True(mall.Commodity_fashion.activeSelf);
        Assert.False(mall.Commodity_hot.activeSelf || mall.Commodity_gem.activeSelf || mall.Commodity_equip.activeSelf);
        MallTex potion = Assert.Single(Cells(mall.CommodityParent_fashion));
        Assert.Equal("4", potion.shengyu_number.text);
        Assert.False(potion.shichuan.gameObject.activeSelf);
    }

    static void TextTipPrefab()
    {
        // A prompt prefab whose root carries both the label and TextTip. TipText finds any live
        // TextTip in the scene and reads that label, returning null when none was created.
        EngineHost.RegisterPrefab("PrefabN/UI/TextTip", () =>
        {
            GameObject tip = new GameObject("TextTip");
            tip.AddComponent<UILabel>();
            tip.AddComponent<TextTip>();
            return tip;
        });
    }

    static string TipText()
    {
        TextTip tip = (TextTip)UnityEngine.Object.FindObjectOfType(typeof(TextTip));
        return tip == null ? null : tip.GetComponent<UILabel>().text;
    }

    [Fact] // mall-4
    public void PurchaseResultCountsDownThenTakesSoldOutGoodsAway()
    {
        TextTipPrefab();
        // Goods 2 is pushed first and goods 1 second. The count update on goods 1 must reach its
        // hot-panel cell even though that cell is not the last one built, which is what the inline
        // comment guards.
        MallGoods(Goods(2, 30003, 2, 0), Goods(1, 30002, 1, 5));
        MallUI mall = MallScreen();
        EngineHost.Step();

        Game.ClientRoleInfo.gold = 40;
        // Gold is set before the result arrives so the header refresh can be checked: 40 is
        // expected as " 40" with a leading space, alongside the purchase tip.
        Push(S2C_ActionEnumEnum.S2C_MALL_RESULT_RESP, new S2CStructMallResult { mall_id = 1, mall_count = 4 });
        Assert.Equal("4", Cells(mall.CommodityParent_hot)[0].shengyu_number.text); // not the last cell built
        Assert.NotEqual("4", Cells(mall.CommodityParent_fashion)[0].shengyu_number.text);
        Assert.Equal(" 40", mall.money.text);
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), TipText());

        // A remaining count of 0 is expected to remove goods 1 from Malllist and its cell from the
        // hot panel, while goods 2 stays in the fashion panel.
        Push(S2C_ActionEnumEnum.S2C_MALL_RESULT_RESP, new S2CStructMallResult { mall_id = 1, mall_count = 0 });
        Assert.Equal(2, Assert.Single(Game.Instance.Malllist).id);
        Assert.Empty(Cells(mall.CommodityParent_hot));
        Assert.Single(Cells(mall.CommodityParent_fashion));
    }

    [Fact] // mall-4: the bought count is kept, so a rebuilt tab shows it
    public void BoughtCountIsKeptForTheRebuiltTabs()
    {
        TextTipPrefab();
        // Here goods 1 is fashion (type 2) and goods 2 is hot (type 1). Selling out goods 2
        // rebuilds the tabs, and the rebuilt fashion cell must show the count 4 received just
        // before.
        MallGoods(Goods(1, 30002, 2, 5), Goods(2, 30003, 1, 1));
        MallUI mall = MallScreen();
        EngineHost.Step();

        Push(S2C_ActionEnumEnum.S2C_MALL_RESULT_RESP, new S2CStructMallResult { mall_id = 1, mall_count = 4 });
        Push(S2C_ActionEnumEnum.S2C_MALL_RESULT_RESP, new S2CStructMallResult { mall_id = 2, mall_count = 0 });
        Assert.Equal("4", Cells(mall.CommodityParent_fashion)[0].shengyu_number.text);
    }

    [Fact] // mall-6
    public void MallHeaderShortensBigSumsAndShowsTheVipBadge()
    {
        // Sums are shortened by whole ten-thousands: 123456 gives " 12万" and 99999 gives " 9万",
        // truncated rather than rounded, while 50 stays " 50". The VIP badge stays hidden until a
        // VIP level arrives and Personvip re-reads it.
        Game.ClientRoleInfo.crystal = 123456;
        Game.ClientRoleInfo.ticket = 50;
        Game.ClientRoleInfo.gold = 99999;
        MallUI mall = MallScreen();
        EngineHost.Step();
        Assert.Equal(new[] { " 12万", " 50", " 9万" }, new[] { mall.coin.text, mall.DaijinQuan.text, mall.money.text });
        Assert.False(mall.vip.activeSelf);

        VipLevel(3, 350, 0);
        mall.Personvip();
        Assert.True(mall.vip.activeSelf);
    }

    [Fact] // mall-3
    public void BuyingGoodsChecksProfessionAndGoldThenAsksTheServer()
    {
        Connect();
        MessageBoxPrefab();
        GameObject mall = new GameObject("MallUI");
        MallGouMai fashion = GoodsCell(mall, 1, "100", 1);
        MallGouMai potion = GoodsCell(mall, 2, "60", 0);
        // Profession 0 and gold 50. The fashion cell is refused at once with a prompt and no box.
        // The potion at 60 opens a confirm box, and only after OK is the gold checked, giving the
        // second prompt.
        Game.ClientRoleInfo.profession = 0;
        Game.ClientRoleInfo.gold = 50;
        EngineHost.Step();

        fashion.SendMessage("OnClick");
        Assert.Equal(new[] { "职业不符，无法购买" }, _Prompts);
        Assert.Null(BoxText(mall));

        potion.SendMessage("OnClick");
        Assert.Equal("花费60金币购买？", BoxText(mall));
        ClickOk(mall);
        Assert.Equal("钻石不足", _Prompts[1]);

        // With enough gold the same confirm-and-OK path produces exactly one buy request carrying
        // the potion's mall id 2.
        Game.ClientRoleInfo.gold = 500;
        potion.SendMessage("OnClick");
        ClickOk(mall);
        Server.Request request = Assert.Single(Requests(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_MALL_BUY_REQ, request.MsgId);
        Assert.Equal(2, Body<C2SStructMallBuy>(request).mall_id);
    }

    static void Equip(long id, int itemId, int slot)
    {
        // Creates the item in the bag and then moves it. The slot id packs the container style
        // into the upper 16 bits and the slot into the lower 16, so slot 3 becomes (style << 16) |
        // 3.
        Push(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { id = id, item_id = itemId, count = 1 });
        Push(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new S2CStructBagPlaceItem { id = id, slot_id = ((int)Enum_Container_Style.Container_Style_Equipment << 16) | slot });
    }

    [Fact] // mall-5
    public void TryingOnFashionDressesTheAvatarAndRestoreTakesTheEquipmentBack()
    {
        // Profession 0 with items 1001 and 1101 equipped gives the starting avatar
        // "cloth01/sword01" once the screen has stepped.
        Game.ClientRoleInfo.profession = 0;
        Equip(1, 1001, ExlField_GameEquipSlot.WEAPON);
        Equip(2, 1101, ExlField_GameEquipSlot.BODY);
        GameObject mall = new GameObject("MallUI");
        RoleAvatar_bw avatar = Widget<RoleAvatar_bw>(mall, "RoleAvatar");
        Widget<MallController>(mall, "MallController");
        MallShiChuan tryOn = Widget<MallShiChuan>(mall, "ShiChuan");
        tryOn.Commodity = Widget<MallTex>(mall, "Cell");
        tryOn.Commodity.gameObject.AddComponent<UIButtonMessage>();
        tryOn.Commodity.mallUI = mall;
        tryOn.Commodity.mallM_id = Widget<UILabel>(mall, "Id");
        Widget<MallHuanyuan>(mall, "HuanYuan").MallCon = mall;
        EngineHost.Step();
        Assert.Equal("cloth01/sword01", avatar.BodyModel + "/" + avatar.WeaponModel);

        // The try-on reads the item id from the cell's Id label. 30002 is refused for this
        // profession, and 30001 changes only the body model to "fashion01".
        tryOn.Commodity.mallM_id.text = "30002";
        tryOn.SendMessage("OnClick");
        Assert.Equal(new[] { "职业不符，无法购买" }, _Prompts);
        tryOn.Commodity.mallM_id.text = "30001";
        tryOn.SendMessage("OnClick");
        Assert.Equal("fashion01/sword01", avatar.BodyModel + "/" + avatar.WeaponModel);

        // After 30001 is equipped in the fashion slot, the restore button is expected to rebuild
        // the avatar from equipment, giving "fashion01/sword02".
        Equip(3, 30001, ExlField_GameEquipSlot.FASHION);
        mall.transform.Find("HuanYuan").SendMessage("OnClick");
        Assert.Equal("fashion01/sword02", avatar.BodyModel + "/" + avatar.WeaponModel);
    }

    // ---- promotion ----

    static void Promotion(params StructMallActivityItem[] items)
    {
        // endTime is tomorrow, so the activity is still running on any day the tests run and the
        // end-date label can be computed the same way in the assertions.
        DateTime today = DateTime.Now.Date;
        StructMallActivity activity = new StructMallActivity { beginTime = "2026-03-05", endTime = today.AddDays(1).ToString("yyyy-MM-dd") };
        activity.items.AddRange(items);
        Push(S2C_ActionEnumEnum.S2C_LOAD_MALL_ACTIVITY, activity);
    }

    static StructMallActivityItem Sale(int itemId, int sale, int saleCount, int roleBuyTimes)
    {
        // sale is in ten-thousandths of the price: 8000 on a price of 50 gives 40, 5000 on 100
        // gives 50, and 10000 leaves 100 unchanged. In the tests saleCount -1 shows no stock line
        // and 0 marks the item ended. roleBuyTimes -1 means no per-role limit, and 2 is shown as
        // "限购2件".
        return new StructMallActivityItem { itemId = itemId, sale = sale, saleCount = saleCount, roleBuyTimes = roleBuyTimes };
    }

    // the time-limited list beside the mall's goods
    static TimeLimtMallList[] TimeLimitedList(MallUI mall)
    {
        // Rows are wired by field name like the mall cells. TimeLimtMallUI is added to the mall's
        // own TimeLimtMall object, and the Step lets it build rows before their components are
        // collected in its TimeLimtMall array order.
        GameObject row = EngineHost.RegisterPrefab("test/TimeLimtMallList", () =>
        {
            GameObject r = new GameObject("TimeLimtMallList");
            Wired<TimeLimtMallList>(r, l => { });
            Cell<ItemPlus_bw>(r, "ItemPlus");
            return r;
        });
        TimeLimtMallUI list = Add<TimeLimtMallUI>(mall.TimeLimtMall, t =>
        {
            t.TimeLimtMallListParent = Child(t.gameObject, "List");
            t.TimeLimtMallList = row;
            t.Mall_center = mall.gameObject;
            t._mallui = mall;
        });
        EngineHost.Step();
        return Array.ConvertAll(list.TimeLimtMall, r => r.GetComponent<TimeLimtMallList>());
    }

    static string Row(TimeLimtMallList r)
    {
        // Joins name, old price, new price, time/stock label, buy button enable and strike-line
        // enabled with "/", e.g. "[00ff00]生命药水[-]/50/40/剩余100件/True/True".
        return string.Join("/", r._MallName.text, r._MallOldMoneyNum.text, r._MallNewMoneyNum.text, r._MallTimeLab.text, r.Comm_Bt2.enable, r._ShuXian.enabled);
    }

    [Fact] // mall-7
    public void TimeLimitedListShowsPricesAndWhatIsLeft()
    {
        // Three rows follow the item order. The unchanged-price row keeps its strike line off; the
        // ended row has its buy button disabled and the ended text.
        Promotion(Sale(30003, 8000, 100, -1), Sale(30002, 10000, -1, 2), Sale(30004, 5000, 0, -1));
        MallUI mall = MallScreen();
        TimeLimtMallList[] rows = TimeLimitedList(mall);

        Assert.Equal(0f, mall.TimeLimtMall.transform.localPosition.x);
        Assert.Equal(new[] { "[00ff00]生命药水[-]/50/40/剩余100件/True/True", "[0070dd]刺客时装[-]/100/100/限购2件/True/False", "[0070dd]法师时装[-]/100/50/活动已结束/False/True" },
            Array.ConvertAll(rows, Row));
        Assert.Equal("ui_texture_71", rows[1]._MallType.spriteName);
        Assert.Equal(30002, rows[1].GetComponentInChildren<ItemPlus_bw>().GetItem_bw().GetItemID_bw());
    }

    [Fact] // mall-8
    public void BuyingATimeLimitedItemAsksTheServerAndCountsDown()
    {
        Connect();
        MessageBoxPrefab();
        TextTipPrefab();
        // One item at 8000 on a 100 price, so both confirm boxes ask for 80 and the per-role limit
        // starts at 2.
        Promotion(Sale(30002, 8000, -1, 2));
        MallUI mall = MallScreen();
        TimeLimtMallList row = TimeLimitedList(mall)[0];

        // Two entry points send the same purchase request: the time-limited row, confirmed under
        // the mall, and the promotion panel slot under a hall named "GameHallUI(Clone)", confirmed
        // there.
        row.SendMessage("MallGouMai");
        Assert.Equal("花费80钻石购买？", BoxText(mall.gameObject));
        ClickOk(mall.gameObject);
        GameObject hall = new GameObject("GameHallUI(Clone)");
        PromotionItemInfo slot = PromotionPanel(hall)[0];
        slot.SendMessage("ClickBuyItem");
        ClickOk(hall);
        List<Server.Request> sent = Requests(2);
        Assert.All(sent, r => Assert.Equal(C2S_ActionEnumEnum.C2S_BUY_MALL_ACTIVITY_ITEM, r.MsgId));
        Assert.Equal(new[] { 30002, 30002 }, sent.ConvertAll(r => Body<C2SStructMallActivityBuy>(r).itemId));

        // The purchase reply names the item. The test expects the role limit to drop from 2 to 1,
        // the gold header to show the 7 set here, and the purchase tip.
        Game.ClientRoleInfo.gold = 7;
        Push(S2C_ActionEnumEnum.S2C_BUY_MALL_ACTIVITY_ITEM, new StructInt { value = 30002 });
        Assert.Equal("限购1件", row._MallTimeLab.text);
        Assert.Equal(" 7", mall.money.text);
        Assert.Equal(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), TipText());
    }

    // the promotion panel with three item slots
    static PromotionItemInfo[] PromotionPanel(GameObject parent)
    {
        // Three slots, each wired by field name with an ItemPlus cell. The "Period" label is the
        // panel's first child, so GetComponentInChildren on the panel finds it before any slot
        // label.
        PromotionUI panel = Add<PromotionUI>(Child(parent, "Promotion"), p =>
        {
            p.activityLastLabel = Widget<UILabel>(p.gameObject, "Period");
            p.itemInfoList = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                p.itemInfoList[i] = Child(p.gameObject, "Item" + i);
                Wired<PromotionItemInfo>(p.itemInfoList[i], s => s.itemPlus = Cell<ItemPlus_bw>(s.gameObject, "ItemPlus"));
            }
        });
        return Array.ConvertAll(panel.itemInfoList, g => g.GetComponent<PromotionItemInfo>());
    }

    [Fact] // mall-9
    public void PromotionPanelShowsThePeriodAndOneSlotAnItem()
    {
        // Two items fill two of the three slots and the third is hidden. The 10000 sale shows
        // "----" as its new price, and the slot without a stock limit counts down to the end of
        // the activity, which ends tomorrow, so its text starts with one day left.
        Promotion(Sale(30003, 8000, 100, -1), Sale(30002, 10000, -1, -1));
        PromotionItemInfo[] slots = PromotionPanel(new GameObject("UI"));
        string end = DateTime.Now.Date.AddDays(1).ToString("MM月dd日");
        Assert.Equal("活动时间：03月05日-" + end, slots[0].transform.parent.GetComponentInChildren<UILabel>().text);
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(slots, s => s.gameObject.activeSelf));
        Assert.Equal("50/40/剩余100件", slots[0].oldPrice.text + "/" + slots[0].newPrice.text + "/" + slots[0].sellInfoLbl.text);
        Assert.Equal("----/zuanshia", slots[1].newPrice.text + "/" + slots[1].newSellType.spriteName);
        Assert.StartsWith("剩余1天", slots[1].sellInfoLbl.text);
        Assert.False(Game.MallActivityMgr.hasPromotionActivity);

        // A second push replaces the items: one ended item leaves one slot visible with the ended
        // text and a disabled buy button.
        Promotion(Sale(30004, 5000, 0, -1));
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(slots, s => s.gameObject.activeSelf));
        Assert.Equal("活动已结束/False", slots[0].sellInfoLbl.text + "/" + slots[0].buyBtn.enable);
    }

    // ---- first charge ----

    [Fact] // mall-10
    public void FirstChargeIconFollowsTheServerAndClaimShowsTheRewards()
    {
        // The button hides its icon until the server reports first-charge info. Type 10 with
        // reward 0 uses the "fanli_1" sprite and reward 1 the "lingqu_1" sprite; the claim reply
        // hides icon and glow and opens an award box under the hall.
        AutoMessageBoxPrefab();
        GameObject hall = new GameObject("GameHallUI(Clone)");
        GameObject icon = Child(hall, "FirstCharge");
        GameObject glow = Child(hall, "Glow");
        Add<FirstChargeBtn>(Child(hall, "FirstChargeBtn"), b =>
        {
            b.FirstChargeObj = icon;
            b.Gbeffect = glow;
            b.LabelTex = Widget<UISlicedSprite>(icon, "Label");
        });
        Assert.False(icon.activeSelf);

        Push(S2C_ActionEnumEnum.S2C_USER_FIRST_CHARGE_INFO, new S2CUserFirstChargeInfo { type = 10, reward = 0 });
        Assert.True(icon.activeSelf && glow.activeSelf);
        Assert.Equal("fanli_1", icon.GetComponentInChildren<UISlicedSprite>().spriteName);
        Push(S2C_ActionEnumEnum.S2C_USER_FIRST_CHARGE_INFO, new S2CUserFirstChargeInfo { type = 10, reward = 1 });
        Assert.Equal("lingqu_1", icon.GetComponentInChildren<UISlicedSprite>().spriteName);

        Push(S2C_ActionEnumEnum.S2C_GET_USER_FIRST_CHARGE_REWARD, new StructInt { value = 1 });
        Assert.False(icon.activeSelf || glow.activeSelf);
        UIAwardBox award = hall.GetComponentInChildren<UIAwardBox>();
        Assert.Equal("获得奖励", award.m_labelTitle.text);
        // The award content is one comma-joined line: currency amounts coloured, items by quality
        // colour with "*count", in the order the reward row lists them.
        Assert.Equal("金币[ffd205]100[-],[0070dd]刺客时装[-]*1,[00ff00]生命药水[-]*5,荣誉[ffd205]500[-],经验[ffd205]50[-]",
            award.m_labelAwardContent.text);
    }

    // the first-charge panel: three pictures, the button, five reward cells
    static FirstChargeMgr FirstChargePanel(GameObject parent, PayControl pay)
    {
        // RadioBtnList is empty and each of the five item slots has an ItemPlus cell with Count
        // and Icon children. PayControl may be null when a test never presses the button.
        return Add<FirstChargeMgr>(Child(parent, "FirstChargePanel"), m =>
        {
            m.ActivityPanel01 = Child(m.gameObject, "Panel01");
            m.ActivityPanel02 = Child(m.gameObject, "Panel02");
            m.ActivityPanel03 = Child(m.gameObject, "Panel03");
            m.GetBtn = Child(m.gameObject, "GetBtn").AddComponent<UIButtonText>();
            Widget<UILabel>(m.GetBtn.gameObject, "Text");
            m.RadioBtnList = new UIRadioButton[0];
            m.ItemInfoList = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                m.ItemInfoList[i] = Child(m.gameObject, "Item" + i);
                GameObject cell = Child(m.ItemInfoList[i], "ItemPlus");
                cell.AddComponent<ItemPlus_bw>();
                Widget<UILabel>(cell, "Count");
                Widget<ItemImageInfoData_bw>(cell, "Icon");
            }
            m.PayControl = pay;
        });
    }

    [Fact] // mall-11
    public void FirstChargePanelShowsTheRewardsOfTheProfessionAndTheButtonText()
    {
        // The panel reads type, reward and profession when it starts, so they are set before the
        // Step. Type 10 selects the first picture panel, and profession 2 selects the reward row
        // whose cells hold items 30004 and 30003; the other three cells are expected with item id
        // 0.
        Game.OnlineCurActType = 10;
        Game.OnlineCurActReward = 0;
        Game.ClientRoleInfo.profession = 2;
        FirstChargeMgr panel = FirstChargePanel(new GameObject("UI"), null);
        EngineHost.Step();

        Assert.True(panel.ActivityPanel01.activeSelf);
        Assert.False(panel.ActivityPanel02.activeSelf || panel.ActivityPanel03.activeSelf);
        Assert.Equal("充值", panel.GetBtn.GetComponentInChildren<UILabel>().text);
        ItemPlus_bw[] cells = Array.ConvertAll(panel.ItemInfoList, g => g.GetComponentInChildren<ItemPlus_bw>());
        Assert.Equal(new[] { 0, 30004, 30003, 0, 0 }, Array.ConvertAll(cells, c => c.GetItem_bw().GetItemID_bw()));
        Assert.Equal(new[] { "1", "1", "5", "1", "1" }, Array.ConvertAll(cells, c => c.GetComponentInChildren<UILabel>().text));
        Assert.Equal("fashion_3", cells[1].GetItem_bw().GetItemIconStr_bw());
    }

    // the top-up screen: amount panel, CK price list, phone card input
    static PayControl PayScreen(GameObject parent)
    {
        GameObject root = Child(parent, "Pay");
        return Add<PayControl>(root, p =>
        {
            p.PayPanel = Child(root, "PayPanel");
            p.PayMoney = Widget<UILabel>(p.PayPanel, "PayMoney");
            p.Tishi = Child(root, "Tishi");
            GameObject list = Child(root, "PayMoneyUI");
            p.PayMoneyUI = list.AddComponent<PayMoneyUIII>();
            p.PayMoneyUI._label = Widget<UILabel>(list, "Title");
            p.PayMoneyUI._PayMoneyParent = Child(list, "Grid");
            p.PayMoneyUI._PayMoneyParent.AddComponent<UIGrid>();
            p.PayMoneyUI._PaymentList = EngineHost.RegisterPrefab("PrefabN/UI/Pay/PaymentList", () =>
            {
                GameObject row = new GameObject("PaymentList");
                row.AddComponent<UIDragObject>();
                row.AddComponent<UIButtonMessage>();
                row.AddComponent<PaymentList>()._PayName = Widget<UILabel>(row, "Name");
                return row;
            });
            GameObject card = Child(list, "PhoneCardInput");
            PhoneCardInput input = card.AddComponent<PhoneCardInput>();
            input.PhoneNumLab = Widget<UILabel>(card, "Num");
            input.PhonePasswordLab = Widget<UILabel>(card, "Password");
            p.PayMoneyUI._PhoneCardInput = card;
        });
    }

    [Fact] // mall-12
    public void FirstChargeButtonOpensTopUpClaimsOrWarnsOfLevel()
    {
        // Each case builds a new panel on the same UI after changing the globals, because the
        // panel's state is read when it starts.
        Connect();
        MessageBoxPrefab();
        GameObject ui = new GameObject("UI");
        PayControl pay = PayScreen(ui);
        Game.OnlineCurActType = 10;
        Game.OnlineCurActReward = 0;
        FirstChargeMgr unpaid = FirstChargePanel(ui, pay);
        EngineHost.Step();
        // Unpaid type 10: the button opens the top-up amount panel.
        unpaid.SendMessage("ClickGetBtn");
        Assert.True(pay.PayPanel.activeSelf);

        Game.OnlineCurActType = 20;
        Game.ClientRoleInfo.role_level = 5;
        FirstChargeMgr lowLevel = FirstChargePanel(ui, pay);
        EngineHost.Step();
        // Type 20 at role level 5: a box under the panel is expected to say the feature opens at
        // level 30.
        lowLevel.SendMessage("ClickGetBtn");
        Assert.Equal("等级达到30级后开启", BoxText(lowLevel.gameObject));

        Game.OnlineCurActReward = 1;
        FirstChargeMgr claimable = FirstChargePanel(ui, pay);
        EngineHost.Step();
        // Reward 1: the click sends the claim request with type 20 and the panel is destroyed.
        // Unity's overloaded == makes a destroyed component compare equal to null.
        claimable.SendMessage("ClickGetBtn");
        EngineHost.Step();
        Assert.True(claimable == null);
        Server.Request request = Assert.Single(Requests(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_GET_USER_FIRST_CHARGE_REWARD, request.MsgId);
        Assert.Equal(20, Body<C2SStructFirstChargeReward>(request).type);

        Game.OnlineCurActReward = 0;
        Game.ClientRoleInfo.role_level = 40;
        FirstChargeMgr linked = FirstChargePanel(ui, pay);
        EngineHost.Step();
        // Reward 0 at level 40: the click leads to the loading scene with Town set as the next
        // scene.
        linked.SendMessage("ClickGetBtn");
        EngineHost.Step();
        Assert.Equal("Town", Game.NextScene);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    // ---- top-up ----

    [Fact] // mall-13
    public void TopUpOpensTheAmountPanelOrTheChannelsPayment()
    {
        // Both the amount panel and the price list start hidden.
        PayControl pay = PayScreen(new GameObject("UI"));
        GameObject camera = SpinnerCamera();
        Assert.False(pay.PayPanel.activeSelf || pay.PayMoneyUI.gameObject.activeSelf);

        // Each platform value takes a different path. 0 opens the amount panel and clears old
        // text; 1 and 2 call their SDK with role id and name (the second also with amount 0); 7
        // asks for the CK price list and shows the spinner.
        Platform(0);
        pay.PayMoney.text = "old";
        pay.OnPayBtnClick();
        Assert.True(pay.PayPanel.activeSelf);
        Assert.Equal("", pay.PayMoney.text);

        Platform(1);
        pay.OnPayBtnClick();
        Assert.Equal(new[] { "UCSDKPay(77,Ann)" }, Paid());

        Platform(2);
        pay.OnPayBtnClick();
        Assert.Equal(new[] { "QiHoo360SDKPay(77,Ann,0)" }, Paid());

        Platform(7);
        pay.OnPayBtnClick();
        Assert.Equal(new[] { "CKGetPayList()" }, Paid());
        Assert.True(SpinnerShown(camera));
    }

    [Fact] // mall-14
    public void TypedAmountIsCheckedThenPaidByTheChannelOrOrderedFromTheServer()
    {
        Connect();
        PayControl pay = PayScreen(new GameObject("UI"));
        SpinnerCamera();

        Platform(2);
        pay.PayPanel.SetActive(true);
        // "abc" and "-5" are both rejected with the same prompt and the amount panel closes. A
        // valid 30 on platform 2 is paid through that SDK with the amount appended.
        pay.PayMoney.text = "abc";
        pay.SendMessage("OnConfirmPay");
        pay.PayMoney.text = "-5";
        pay.SendMessage("OnConfirmPay");
        Assert.Equal(new[] { "请输入正确的金额", "请输入正确的金额" }, _Prompts);
        Assert.False(pay.PayPanel.activeSelf);
        pay.PayMoney.text = "30";
        pay.SendMessage("OnConfirmPay");
        Assert.Equal(new[] { "QiHoo360SDKPay(77,Ann,30)" }, Paid());

        // Platforms 0 and 5 are expected to make no SDK payment. The test expects exactly one
        // order-id request with money 30 between them and _payMoney kept at 30.
        Platform(0);
        pay.SendMessage("OnConfirmPay");
        Platform(5);
        pay.SendMessage("OnConfirmPay");
        Assert.Empty(Paid());
        Assert.Equal(30, Game._payMoney);
        Server.Request request = Assert.Single(Requests(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_ORDER_ID_REQ, request.MsgId);
        Assert.Equal(30, Body<C2SStructPayOrder>(request).money);

        // Closing hides the amount panel again.
        pay.PayPanel.SetActive(true);
        pay.SendMessage("ClosePayPanel");
        Assert.False(pay.PayPanel.activeSelf);
    }

    /// <summary>
    /// Two billing channels: "alipay-mobile" with products ali30 then ali10, and "cucard" with one
    /// product cu50. The test expects products listed in ascending price, so ali10 comes first.
    /// </summary>
    const string CkPriceList = "{\"billingInfo\":[" +
        "{\"title\":\"支付宝\",\"desc\":\"d\",\"type\":\"alipay-mobile\",\"promo_mode\":\"0\",\"product\":[" +
        "{\"id\":\"ali30\",\"unit\":\"元\",\"title\":\"30\",\"desc\":\"d\",\"promo_token\":\"0\",\"currency\":\"CNY\",\"price\":\"30\",\"token\":\"300\"}," +
        "{\"id\":\"ali10\",\"unit\":\"元\",\"title\":\"10\",\"desc\":\"d\",\"promo_token\":\"0\",\"currency\":\"CNY\",\"price\":\"10\",\"token\":\"100\"}]}," +
        "{\"title\":\"联通\",\"desc\":\"d\",\"type\":\"cucard\",\"promo_mode\":\"0\",\"product\":[" +
        "{\"id\":\"cu50\",\"unit\":\"元\",\"title\":\"50\",\"desc\":\"d\",\"promo_token\":\"0\",\"currency\":\"CNY\",\"price\":\"50\",\"token\":\"500\"}]}]}";

    static string[] Rows(PayMoneyUIII list)
    {
        // One "name:label" entry per grid child in transform order, e.g. "PayItemC1:支付宝".
        List<string> rows = new List<string>();
        foreach (Transform row in list._PayMoneyParent.transform)
        {
            rows.Add(row.name + ":" + row.GetComponent<PaymentList>()._PayName.text);
        }
        return rows.ToArray();
    }

    [Fact] // mall-15
    public void CkPriceListOffersChannelsThenPricesThenPaysOrAsksForTheCard()
    {
        MessageBoxPrefab();
        GameObject main = new GameObject("Main");
        PayControl pay = PayScreen(main);
        GameObject camera = SpinnerCamera();
        Platform(7);
        PayMoneyUIII list = pay.PayMoneyUI;

        // A price-list callback hides the spinner, shows the list titled with the channel choice
        // and names rows PayItemC1, PayItemC2 in channel order; the phone-card channel gets its
        // label with a suffix.
        pay.SendMessage("onPaymentResultSucc", CkPriceList);
        EngineHost.Step();
        Assert.True(list.gameObject.activeSelf);
        Assert.False(SpinnerShown(camera));
        Assert.Equal("选择支付方式", list._label.text);
        Assert.Equal(new[] { "PayItemC1:支付宝", "PayItemC2:联通话费卡" }, Rows(list));

        // Clicking the first channel swaps the rows for its prices, sorted as 10 then 30. Clicking
        // the second row (30) calls CKgsCommunicate with 30 and stores "ali30" as the chosen item
        // id.
        list._PayMoneyParent.transform.GetChild(0).gameObject.SendMessage("OnClick");
        EngineHost.Step();
        Assert.Equal("选择充值金额", list._label.text);
        Assert.Equal(new[] { "PayItemC1:10元", "PayItemC2:30元" }, Rows(list));
        list._PayMoneyParent.transform.GetChild(1).gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { "CKgsCommunicate(30)" }, Paid());
        Assert.Equal("ali30", PayMoneyUIII.ckPayItemid);

        // Reloading the list and picking the card channel shows its single 50 price. That pick
        // opens the phone-card input instead of paying and stores "cu50".
        pay.SendMessage("onPaymentResultSucc", CkPriceList);
        list._PayMoneyParent.transform.GetChild(1).gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { "PayItemC1:50元" }, Rows(list));
        list._PayMoneyParent.transform.GetChild(0).gameObject.SendMessage("OnClick");
        Assert.True(list._PhoneCardInput.activeSelf);
        Assert.Equal("cu50", PayMoneyUIII.ckPayItemid);
        // An empty card number gives a box under "Main". With number and password filled,
        // PayByAccount is called with item id, platform 7, number and password.
        list.SendMessage("PhoneCardInputConfirm", list._PhoneCardInput);
        Assert.Equal("卡号不能为空", BoxText(main));
        PhoneCardInput card = list._PhoneCardInput.GetComponent<PhoneCardInput>();
        card.PhoneNumLab.text = "1234";
        card.PhonePasswordLab.text = "5678";
        list.SendMessage("PhoneCardInputConfirm", list._PhoneCardInput);
        Assert.Equal(new[] { "CKgsCommunicate(30)", "PayByAccount(cu50,7,1234,5678)" }, Paid());
    }

    [Fact] // mall-16
    public void SdkCallbacksPayByChannelReportAndClose()
    {
        MessageBoxPrefab();
        GameObject ui = new GameObject("UI");
        PayControl pay = PayScreen(ui);
        GameObject camera = SpinnerCamera();
        Platform(7);
        // The chosen item id is set directly, since the callbacks read it from this static field.
        PayMoneyUIII.ckPayItemid = "ali10";

        // An error reply and a non-success data value both fall back to PayNoAccount with the
        // stored item and platform 7. Only "success" shows the success box under Tishi.
        pay.SendMessage("gsCommunicateCallback", "{\"error\":\"true\"}");
        pay.SendMessage("gsCommunicateCallback", "{\"error\":\"false\",\"data\":\"less\"}");
        Assert.Equal(new[] { "PayNoAccount(ali10,7)", "PayNoAccount(ali10,7)" }, Paid());
        pay.SendMessage("gsCommunicateCallback", "{\"error\":\"false\",\"data\":\"success\"}");
        Assert.Equal("虚拟货币支付成功！", BoxText(pay.Tishi));

        pay.PayPanel.SetActive(true);
        pay.PayMoneyUI.gameObject.SetActive(true);
        // PAY_FAIL shows the failure box, and PAY_CANCELED hides both the amount panel and the
        // price list.
        pay.SendMessage("Payresultcallback", "{\"payresult\":\"PAY_FAIL\"}");
        Assert.Equal("充值失败！", BoxText(pay.Tishi));
        pay.SendMessage("Payresultcallback", "{\"payresult\":\"PAY_CANCELED\"}");
        Assert.False(pay.PayPanel.activeSelf || pay.PayMoneyUI.gameObject.activeSelf);

        // The spinner is opened before each callback so its closing can be observed. The order
        // callback shows the text after "0:" in a box on the pay object.
        LittleLoading.Open(10f);
        pay.SendMessage("AZGetOrderCallBack", "0:订单创建失败");
        Assert.Equal("订单创建失败", BoxText(pay.gameObject));
        Assert.False(SpinnerShown(camera));
        LittleLoading.Open(10f);
        pay.SendMessage("onPaymentResultFail", "cancel");
        Assert.False(SpinnerShown(camera));
    }

    // ---- VIP ----

    // an item cell with its count label and icon
    static T Cell<T>(GameObject parent, string name) where T : Component
    {
        // Adds the component plus "Count" label and "Icon" children, the widgets item cells fill;
        // shared by the mall, promotion and VIP screens.
        GameObject cell = Child(parent, name);
        T c = cell.AddComponent<T>();
        Widget<UILabel>(cell, "Count");
        Widget<ItemImageInfoData_bw>(cell, "Icon");
        return c;
    }

    // the VIP screen: daily tab, 12 gift pages with their claim buttons, arrows
    static VIP VipScreen()
    {
        GameObject root = new GameObject("VIP");
        return Add<VIP>(root, v =>
        {
            // Privilege labels sit under the daily tab, while level, next-level text, icon and
            // slider sit on the root.
            v.Daily_giftbag = Child(root, "Daily");
            v.function_Label1 = Widget<UILabel>(v.Daily_giftbag, "Function1");
            v.function_Label2 = Widget<UILabel>(v.Daily_giftbag, "Function2");
            v.vip_leveNumber = Widget<UILabel>(root, "Level");
            v.vipLevelup_Label = Widget<UILabel>(root, "NextLevel");
            v.vip_leveUp = Widget<UILabel>(root, "LevelUp");
            v.vip_Texter2D = Widget<UITexture>(root, "Icon");
            v.vip_Slider = Widget<UISlider>(root, "Slider");
            v.HuaDongBtnLift = Widget<UIImageButton>(root, "Lift");
            v.HuaDongBtnRight = Widget<UIImageButton>(root, "Right");
            // Each arrow gets VIPHuaDongBtn with the arrow's own name and a Button linking it to
            // the VIP root's "HuaDongBtn" handler.
            foreach (UIImageButton arrow in new[] { v.HuaDongBtnLift, v.HuaDongBtnRight })
            {
                arrow.gameObject.AddComponent<VIPHuaDongBtn>().name = arrow.gameObject.name;
                Button(arrow.gameObject, root, "HuaDongBtn");
            }
            v.Upgrade_giftbag = Child(root, "Up");
            // Twelve gift pages, one per VIP level. Each page's VipLevel label is preset to its
            // 1-based level (index 0 holds "1"), and its claim button has a BoxCollider whose
            // enabled flag PageState reports.
            v.Vip_grade = new VIP_Upgrade[12];
            for (int i = 0; i < 12; i++)
            {
                GameObject page = Child(v.Upgrade_giftbag, "Page" + i);
                VIP_Upgrade g = page.AddComponent<VIP_Upgrade>();
                g.MoneyCoustLab = Widget<UILabel>(page, "Cost");
                g.Background = Widget<UISlicedSprite>(page, "Background");
                g.label = Widget<UILabel>(page, "State");
                g.VIP_leve = Widget<UILabel>(page, "VipLevel");
                g.VIP_leve.text = (i + 1).ToString();
                g.vipLevelup_Label = Widget<UILabel>(page, "Name");
                g.function_Label1 = Widget<UILabel>(page, "Function");
                g.FistBt = Child(page, "GetBtn");
                g.FistBt.AddComponent<BoxCollider>();
                g.FistBt.AddComponent<VIP_Bt>();
                g.Itemplu = new[] { Cell<BattleItemCell>(page, "Item0"), Cell<BattleItemCell>(page, "Item1") };
                v.Vip_grade[i] = g;
            }
        });
    }

    static string PageState(VIP_Upgrade page)
    {
        // Background sprite, claim collider enabled and state label, e.g. "huise/False/已领取" for a
        // greyed, claimed page.
        return page.Background.spriteName + "/" + page.FistBt.GetComponent<BoxCollider>().enabled + "/" + page.label.text;
    }

    static int[] ShownPages(VIP vip)
    {
        List<int> shown = new List<int>();
        for (int i = 0; i < vip.Vip_grade.Length; i++)
        {
            if (vip.Vip_grade[i].gameObject.activeInHierarchy)
            {
                shown.Add(i);
            }
        }
        return shown.ToArray();
    }

    static void VipLevel(int level, int charged, int claimedBits)
    {
        // The claimed-gift state is a bit mask in the count list, bit i for VIP level i+1, so 2
        // (binary 10) marks the VIP2 gift claimed. The list is replaced before the pushes so
        // earlier counts cannot leak in.
        Game.Instance._DataCountList = new List<StructCount>
        {
            new StructCount { id = (int)GCPlayerCount_bw.GC_Vip_Award_State, count = claimedBits },
        };
        Push(S2C_ActionEnumEnum.S2C_VIP_RESP, new S2CStructVip { vip_level = level });
        Push(S2C_ActionEnumEnum.S2C_TOTAL_CHARGE_RESP, new StructInt { value = charged });
    }

    [Fact] // mall-17
    public void VipPanelShowsLevelProgressPrivilegesAndGiftPages()
    {
        // Level 3 with 350 charged: the next level VIP4 is expected to need 500, leaving "再充值150元"
        // and a slider of 350/500 = 0.7. The daily tab shows the VIP3 privileges and the gift
        // pages start hidden.
        VipLevel(3, 350, 2);
        VIP vip = VipScreen();
        EngineHost.Step();

        Assert.Equal(" 3", vip.vip_leveNumber.text);
        Assert.Equal("VIP4", vip.vipLevelup_Label.text);
        Assert.Equal("再充值150元即可成为VIP4", vip.vip_leveUp.text);
        Assert.Equal(0.7f, vip.vip_Slider.sliderValue, 3);
        Assert.Equal("VIP3特权", vip.function_Label1.text);
        Assert.Equal("每日体力购买3次", vip.function_Label2.text);
        Assert.True(vip.Daily_giftbag.activeSelf);
        Assert.False(vip.Upgrade_giftbag.activeSelf);

        // With mask 2: pages 0 and 2 are claimable, page 1 (VIP2) is greyed and claimed, and every
        // page above level 3 is greyed with the claim collider off.
        string[] states = Array.ConvertAll(vip.Vip_grade, PageState);
        Assert.Equal(new[] { "/True/领取", "huise/False/已领取", "/True/领取", "huise/False/领取" }, states.Take(4));
        Assert.All(states.Skip(4), s => Assert.Equal("huise/False/领取", s));
        // The VIP3 page lists VIP2 privileges joined with "@", costs 300 and holds two items with
        // counts 3 and 1.
        VIP_Upgrade vip3 = vip.Vip_grade[2];
        Assert.Equal("VIP3礼包", vip3.vipLevelup_Label.text);
        Assert.Equal("VIP2特权@每日体力购买2次", vip3.function_Label1.text);
        Assert.Equal("消耗300金币", vip3.MoneyCoustLab.text);
        Assert.Equal(new[] { 30003, 30002 }, Array.ConvertAll(vip3.Itemplu, c => c.GetItem().GetItemID_bw()));
        Assert.Equal(new[] { "3", "1" }, Array.ConvertAll(vip3.Itemplu, c => c.GetComponentsInChildren<UILabel>(true)[0].text));
    }

    [Fact] // mall-18
    public void VipTabsAndArrowsShowOneGiftPageAtATime()
    {
        VipLevel(3, 350, 0);
        VIP vip = VipScreen();
        EngineHost.Step();
        // Setting name on a component renames its GameObject, so the tabs are named "Up" and
        // "Daily".
        VIP_switching up = Add<VIP_switching>(new GameObject("UpTab"), t =>
        {
            t.VipUI = vip.gameObject;
            t.Daily_gift = vip.Daily_giftbag;
            t.Up_gift = vip.Upgrade_giftbag;
            t.name = "Up";
        });
        VIP_switching daily = Add<VIP_switching>(new GameObject("DailyTab"), t =>
        {
            t.VipUI = vip.gameObject;
            t.Daily_gift = vip.Daily_giftbag;
            t.Up_gift = vip.Upgrade_giftbag;
            t.name = "Daily";
            t.vip_leveUp = vip.vip_leveUp;
            t.vipLevelup_Label = vip.vipLevelup_Label;
        });

        // The upgrade tab shows only the page for the current level (index 2) and enables both
        // arrows.
        up.SendMessage("OnClick");
        Assert.False(vip.Daily_giftbag.activeSelf);
        Assert.Equal(new[] { 2 }, ShownPages(vip));
        Assert.True(vip.HuaDongBtnLift.enable && vip.HuaDongBtnRight.enable);

        // Ten right clicks move from page 2 to the last page, 11, and the right arrow is disabled.
        // Twelve left clicks stop at page 0 rather than wrapping, leaving only the right arrow
        // enabled.
        for (int i = 0; i < 10; i++)
        {
            vip.HuaDongBtnRight.gameObject.SendMessage("OnClick");
        }
        Assert.Equal(new[] { 11 }, ShownPages(vip));
        Assert.False(vip.HuaDongBtnRight.enable);
        for (int i = 0; i < 12; i++)
        {
            vip.HuaDongBtnLift.gameObject.SendMessage("OnClick");
        }
        Assert.Equal(new[] { 0 }, ShownPages(vip));
        Assert.False(vip.HuaDongBtnLift.enable);
        Assert.True(vip.HuaDongBtnRight.enable);

        // Back on the daily tab the gift pages hide and the level-up text is visible again.
        daily.SendMessage("OnClick");
        Assert.True(vip.Daily_giftbag.activeSelf);
        Assert.False(vip.Upgrade_giftbag.activeSelf);
        Assert.True(vip.vip_leveUp.gameObject.activeSelf);
    }

    [Fact] // mall-19
    public void ClaimingAVipGiftAsksTheServerAndGreysThePage()
    {
        Connect();
        AutoMessageBoxPrefab();
        VipLevel(3, 350, 0);
        VIP vip = VipScreen();
        EngineHost.Step();

        // Activates the gift pages so the claim button receives its click.
        vip.Upgrade_giftbag.SetActiveRecursively(true);
        // The VIP3 page (index 2) sends a reward request for level 3.
        vip.Vip_grade[2].FistBt.SendMessage("OnClick");
        Server.Request request = Assert.Single(Requests(1));
        Assert.Equal(C2S_ActionEnumEnum.C2S_COMMON_REWARD_VIP_REQ, request.MsgId);
        Assert.Equal(3, Body<C2SStructVipReward>(request).vip_level);

        // The reply greys only the VIP3 page; VIP2 stays claimable because no VIP2 reply came, and
        // an award box opens under the VIP screen.
        Push(S2C_ActionEnumEnum.S2C_COMMON_REWARD_VIP_RESP, new StructInt { value = 3 });
        Assert.Equal("huise/False/已领取", PageState(vip.Vip_grade[2]));
        Assert.Equal("/True/领取", PageState(vip.Vip_grade[1]));
        UIAwardBox award = vip.GetComponentInChildren<UIAwardBox>();
        Assert.Equal("VIP礼包", award.m_labelTitle.text);
        Assert.Equal("恭喜获得VIP3礼包", award.m_labelAwardContent.text);
    }

    [Fact] // mall-20
    public void VipPrivilegesComeFromTheRowOfTheServersLevel()
    {
        VipLevel(3, 350, 0);
        // Each privilege comes from the table row for the level the server sent, e.g. level 3
        // costs 300, matching the VIP3 page.
        VipData_bw vip3 = Game.VipMgr.Vip;
        Assert.Equal(new object[] { 3, "vip_3", 1, false, 8, 3, 3, 3, 300, false },
            new object[] { vip3.Level, vip3.TitleTex, vip3.Assistant, vip3.Ten, vip3.Afk, vip3.Sinew, vip3.Alchemy, vip3.Pvp, vip3.Cost, vip3.CreateTradeUnion });

        // A later level message replaces the row: level 5 switches on Ten and CreateTradeUnion,
        // reports 5 for CanCreateTradeUnion and keeps the 1200 charge as CurCost.
        VipLevel(5, 1200, 0);
        Assert.Equal(5, Game.VipMgr.Vip.Level);
        Assert.True(Game.VipMgr.Vip.Ten);
        Assert.True(Game.VipMgr.Vip.CreateTradeUnion);
        Assert.Equal(5, Game.VipMgr.CanCreateTradeUnion);
        Assert.Equal(1200, Game.VipMgr.CurCost);
    }

    [Fact]
    public void PromotionFromTheServerRunsToTheEndOfItsLastDay()
    {
        List<StructMallActivityItem> shown = null;
        // The handler captures the item list the manager raises and is removed right after the
        // push, so it cannot outlive this test on the shared manager.
        Action<List<StructMallActivityItem>> onLoad = items => shown = items;
        Game.MallActivityMgr.InitMallActivity += onLoad;
        DateTime today = DateTime.Now.Date;
        // The activity began two days ago and ends tomorrow.
        StructMallActivity activity = new StructMallActivity { beginTime = today.AddDays(-2).ToString("yyyy-MM-dd"), endTime = today.AddDays(1).ToString("yyyy-MM-dd") };
        activity.items.Add(new StructMallActivityItem { itemId = 30003, sale = 8000, saleCount = 100, roleBuyTimes = -1 });
        Push(S2C_ActionEnumEnum.S2C_LOAD_MALL_ACTIVITY, activity);
        Game.MallActivityMgr.InitMallActivity -= onLoad;

        Assert.Equal(30003, Assert.Single(shown).itemId);
        Assert.True(Game.MallActivityMgr.hasPromotionActy && Game.MallActivityMgr.hasPromotionActivity);
        // The end counts to the close of its last day, so the hours left depend on the time of
        // day. At 10:00 there are 14 hours left today plus 24 tomorrow, 38 in all, and any time
        // falls within 24 to 47.
        int hours = Game.MallActivityMgr.GetMallActivityEndTime(shown[0]);
        Assert.InRange(hours, 24, 47);
        // NoBoardDisplay clears only hasPromotionActivity; hasPromotionActy stays set.
        Game.NoBoardDisplay();
        Assert.False(Game.MallActivityMgr.hasPromotionActivity);
        Assert.True(Game.MallActivityMgr.hasPromotionActy);

        // With the end moved to yesterday and pushed again, the same item's remaining time is
        // expected to be negative.
        activity.endTime = today.AddDays(-1).ToString("yyyy-MM-dd");
        Push(S2C_ActionEnumEnum.S2C_LOAD_MALL_ACTIVITY, activity);
        Assert.True(Game.MallActivityMgr.GetMallActivityEndTime(shown[0]) < 0);
    }

    [Fact]
    public void VipPurchaseLimitsCountTheServersDayCountAndThisSession()
    {
        // At VIP2 the server's day count already shows one PVE purchase. One more in this session
        // reaches the limit, and two scene purchases, all from this session, reach the scene
        // limit.
        VipLevel(2, 100, 0);
        Game.Instance._DayCountInfoList = new List<StructDayCount>
        {
            new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_BuyPvaiCount, count = 1 },
        };
        Assert.True(Game.VipMgr.CanBuyPve());
        Game.VipMgr.AddBuyPveNum();
        Assert.False(Game.VipMgr.CanBuyPve());
        Assert.True(Game.VipMgr.CanBuyScene());
        Game.VipMgr.AddBuySceneNum();
        Game.VipMgr.AddBuySceneNum();
        Assert.False(Game.VipMgr.CanBuyScene());

        // Raising the level to 3 allows both purchases again with the same counts, so the limits
        // follow the current level's row.
        VipLevel(3, 300, 0);
        Assert.True(Game.VipMgr.CanBuyPve());
        Assert.True(Game.VipMgr.CanBuyScene());
    }
}
