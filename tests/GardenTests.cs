/*
 * Drives GardenUI against a socket server started per test and checks both what the screen shows
 * and which requests it sends. Each test builds the garden screen with Garden(), feeds a garden
 * snapshot with Show(), then taps plots or sends button messages and pushes replies. Requests()
 * reads back what the client sent. The constructor resets the game, role, daily counters and the
 * flower and grass levels. Dispose unhooks the prompt listener, closes the socket, stops the
 * server and resets the engine, so no test sees another's state.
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

// garden: GardenUI's nine plots, the seed chooser and quality panel, planting, harvest, CD, upgrade and seeds.
// Requests are checked at the server stand-in; the garden messages come through MsgProcessMgr_bw.
public class GardenTests : IDisposable
{
    /// <summary>
    /// One hour in milliseconds, the unit of the server clock that Show() and the CD labels are
    /// built on.
    /// </summary>
    const long Hour = 3600000;

    Server _Server;
    List<string> _Prompts = new List<string>();
    /// <summary>
    /// The handler is kept in a field because removing it in Dispose needs the same delegate
    /// instance that was added.
    /// </summary>
    Game.DisplayPromptCenterDelegate _OnPrompt;

    public GardenTests()
    {
        NewGame();
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 7, role_name = "Ann", role_level = 20 };
        // Both daily counters start at count 0, so the first seed purchase and the first quality
        // refresh are allowed; garden-6 later pushes a count of 2 to use up the purchases.
        Game.Instance._DayCountInfoList = new List<StructDayCount> {
            new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_BuyGardenSeed }, new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_GardenRefresh } };
        // Every test starts from flower and grass level 0; garden-4 raises the flower level only
        // after the screen is built.
        Game.GardenMgr.FlowerLv(0);
        Game.GardenMgr.GrassLV(0);
        _OnPrompt = (id, txt, color) => _Prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += _OnPrompt;
        Connect();
    }

    /// <summary>
    /// The socket is closed before the server is stopped, and the engine is reset last, after its
    /// objects are no longer in use.
    /// </summary>
    public void Dispose()
    {
        Game.Instance.DisplayPromptCenterEvt -= _OnPrompt;
        Game.ClientNetWork.SocketClose();
        _Server.Stop();
        EngineHost.Reset();
    }

    void Connect()
    {
        _Server = ConnectServer();
    }

    List<Server.Request> Sent(int n)
    {
        return WaitRequests(_Server, n);
    }

    // "id value" of each request after the first (the first is the garden request of GardenUI.Start)
    List<string> Requests(int n)
    {
        // One extra request is awaited because GardenUI.Start sends the show request first, so
        // Requests(0) still waits for that one and checks that nothing followed it.
        List<Server.Request> sent = Sent(n + 1);
        Assert.Equal(C2S_ActionEnumEnum.C2S_GARDEN_SHOW_REQ, sent[0].MsgId);
        List<string> all = new List<string>();
        for (int i = 1; i < sent.Count; i++)
        {
            // A request with no body keeps an empty value, so a seed purchase reads as the message
            // id followed by a single trailing space.
            string value = "";
            if (sent[i].MsgId == C2S_ActionEnumEnum.C2S_GARDEN_GROW_REQ)
            {
                // A grow request is the only body with two fields, and it is written as
                // "seed,land"; for example, sunflower seed 1 on plot 0 becomes "1,0".
                C2SStructGardenGrow grow = BuildMessage_bw.PbDeSerialize<C2SStructGardenGrow>(new MemoryStream(sent[i].Body));
                value = grow.seed_id + "," + grow.land_id;
            }
            else if (sent[i].Body != null && sent[i].Body.Length > 0)
            {
                // Every other body is read as a single int, such as the plot id of a CD reset or a
                // harvest.
                value = BuildMessage_bw.PbDeSerialize<StructInt>(new MemoryStream(sent[i].Body)).value.ToString();
            }
            all.Add(sent[i].MsgId + " " + value);
        }
        return all;
    }

    /// <summary>
    /// Creates the named child and adds the component to it, so a widget and its own GameObject are
    /// made in one call.
    /// </summary>
    static T Sprite<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    static void Prefabs()
    {
        MessageBoxPrefab();
        // Harvest text pops up through this prefab; garden-5 finds its UILabel under the harvested
        // plot.
        EngineHost.RegisterPrefab("PrefabN/UI/TextTip", () =>
        {
            GameObject tip = new GameObject("TextTip");
            tip.AddComponent<UILabel>();
            tip.AddComponent<TextTip>();
            return tip;
        });
    }

    // answers the message box the screen has just opened under parent
    static string Confirm(GameObject parent)
    {
        // Only the first box under parent is found, so the caller must open exactly one box before
        // each call.
        UIMessageBoxController box = parent.GetComponentInChildren<UIMessageBoxController>();
        string text = box.m_LabelMessage.text;
        box.m_OkBtn.gameObject.SendMessage("OnClick");
        // The box is destroyed at once instead of at the end of the frame, so the next Confirm in
        // the same test cannot find this box again.
        UnityEngine.Object.DestroyImmediate(box.gameObject);
        return text;
    }

    // the seed quality panel (GardenZhongzhi) with its five quality frames
    static GameObject QualityPanel()
    {
        GameObject panel = new GameObject("Zhongzhi");
        GardenZhongzhi z = panel.AddComponent<GardenZhongzhi>();
        z.gardenName = Label(panel, "GardenName");
        z.name = Label(panel, "RoleName");
        z.leve = Label(panel, "Level");
        z.person_pinzhiName = Label(panel, "Quality");
        z.person_moneyNumber = Label(panel, "Yield");
        z.person_money = Label(panel, "YieldType");
        GameObject buttons = Child(panel, "Buttons");
        z.zhongzhi = Child(buttons, "Plant").AddComponent<UIButtonMessage>();
        // The plant button posts GardenPlant to its target; garden-3 checks that the chooser
        // points that target at the garden screen.
        z.zhongzhi.functionName = "GardenPlant";
        z.Manji = Child(buttons, "Full").AddComponent<UIButtonMessage>();
        z.ShuaXinBt = Child(buttons, "Refresh").AddComponent<UIButtonMessage>();
        GameObject[] frames = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            frames[i] = Child(panel, "Kuang" + (i + 1));
            GardenPanelkuang k = frames[i].AddComponent<GardenPanelkuang>();
            k.faguang = Sprite<UISlicedSprite>(frames[i], "Glow");
            k.ZhongZi = Sprite<UISprite>(frames[i], "Seed");
        }
        z.panel_kuang1 = frames[0];
        z.panel_kuang2 = frames[1];
        z.panel_kuang3 = frames[2];
        z.panel_kuang4 = frames[3];
        z.panel_kuang5 = frames[4];
        return panel;
    }

    GardenUI Garden()
    {
        Prefabs();
        // The two GardenUI popups are registered as prefabs, and GardenUI instantiates them under
        // PrefabgardenParent and PrefabZhongzhiParent1.
        GameObject effect = EngineHost.RegisterPrefab("test/HarvestEffect", () => new GameObject("HarvestEffect"));
        GameObject zhongzhi = EngineHost.RegisterPrefab("test/GardenZhongzhi", QualityPanel);
        GameObject leixing = EngineHost.RegisterPrefab("test/GardenLeixing", () =>
        {
            GameObject chooser = new GameObject("Leixing");
            GardenLeixing l = chooser.AddComponent<GardenLeixing>();
            l.Taiyang = Sprite<UIImageButton>(chooser, "Taiyang");
            l.XinYunCao = Sprite<UIImageButton>(chooser, "XinYunCao");
            // Each chooser button gets a GardenCreatperfab that knows both the chooser and the
            // quality-panel prefab, so a click can close the first and open the second.
            foreach (UIImageButton b in new[] { l.Taiyang, l.XinYunCao })
            {
                GardenCreatperfab c = b.gameObject.AddComponent<GardenCreatperfab>();
                // The creator's name picks the seed kind: TaiyangHua for the Taiyang button and
                // XingyunCao for the XinYunCao button.
                c.name = b == l.Taiyang ? "TaiyangHua" : "XingyunCao";
                c.garden_leixing = chooser;
                c.garden_zhongzhi = zhongzhi;
            }
            // The close button is named "leixing", and it is given the chooser it removes.
            GardenClosePerfeb close = Child(chooser, "Close").AddComponent<GardenClosePerfeb>();
            close.name = "leixing";
            close.garden_leixing = chooser;
            return chooser;
        });
        GameObject ui = new GameObject("Garden");
        Gardentudi[] plots = new Gardentudi[9];
        for (int i = 0; i < 9; i++)
        {
            GameObject p = Child(ui, "Plot" + i);
            p.AddComponent<BoxCollider>();
            UISlider slider = Sprite<UISlider>(p, "Slider");
            // A per-iteration copy of i is captured, so each plot's Tudi_id stays 0 to 8 even if
            // the setup lambda runs later.
            int id = i;
            plots[i] = Add<Gardentudi>(p, t =>
            {
                t.Background = Sprite<UISprite>(p, "Bg");
                t.Effect = Child(p, "Effect");
                t.CD_Label = Label(p, "CD");
                t.CD_Bg = Sprite<UISprite>(p, "CDBg");
                t.SpriteZhongzi = Sprite<UISprite>(p, "Seed");
                t.uiSli = slider;
                t.Tudi_id = id;
            });
        }
        GardenUI garden = Add<GardenUI>(ui, c =>
        {
            c.grand_tudi = plots;
            c.TaiYangLabel = Label(ui, "Seeds");
            c.GouMai = Sprite<UIImageButton>(ui, "Buy");
            c.shengji_bt = Sprite<UIImageButton>(ui, "Upgrade");
            c.D_ZhuEffect = effect;
            c.garden_leixing = leixing;
            c.PrefabgardenParent = Child(ui, "Popups");
            c.PrefabZhongzhiParent1 = Child(ui, "SeedPanels");
        });
        // Sliders are linked only after GardenUI exists, because each GardenSlider needs the
        // garden screen as its GardenZhu.
        foreach (Gardentudi t in plots)
        {
            Add<GardenSlider>(t.uiSli.gameObject, s => s.GardenZhu = garden);
        }
        // One frame runs the Start methods, which sends the garden show request that Requests()
        // expects first.
        EngineHost.Step();
        return garden;
    }

    /// <summary>
    /// The seed stays null unless a seed type above 0 is given, so empty and locked lands carry no
    /// seed.
    /// </summary>
    static StructLand Land(int state, int type, long cd = 0, int seed = 0)
    {
        StructLand land = new StructLand { state = state, type = type, cd_time = cd };
        if (seed > 0)
        {
            land.seed = new StructSeed { type = seed };
        }
        return land;
    }

    // plots: sunflower land, grass land, sunflower growing, grass growing, a best land an hour from its CD end,
    // the land to unlock next, three locked
    static void Show(int seeds, long cdLeft = Hour)
    {
        StructGarden garden = new StructGarden { flower_seeds = seeds };
        // The CD uses the client's copy of the server clock, so the remaining time does not depend
        // on the local machine time.
        long now = Game.GainServerTimeInMills_bw();
        // A CD that started eight hours before now, with cdLeft added, ends cdLeft from now; the
        // default of one hour shows 0:59:59 after a frame.
        garden.lands.AddRange(new[] { Land(1, 1), Land(1, 2), Land(2, 1, 0, 1), Land(2, 2, 0, 2), Land(3, 3, now - 8 * Hour + cdLeft),
            Land(1, 0), Land(1, 0), Land(1, 0), Land(1, 0) });
        Push(S2C_ActionEnumEnum.S2C_GARDEN_SHOW_RESP, garden);
    }

    /// <summary>
    /// Shows the background sprite and plot Type, plus the seed sprite only while it is visible,
    /// for example "ui_texture_42 6 shu".
    /// </summary>
    static string Plot(Gardentudi t)
    {
        return t.Background.spriteName + " " + t.Type + (t.SpriteZhongzi.gameObject.active ? " " + t.SpriteZhongzi.spriteName : "");
    }

    [Fact] // garden-1
    public void OpeningAsksForTheGardenAndDrawsTheNinePlots()
    {
        GardenUI garden = Garden();
        Show(3);
        EngineHost.Step();

        Assert.Equal("向日葵种子：3", garden.TaiYangLabel.text);
        // This shows the state-to-Type mapping: idle lands keep their land type (1, 2), growing
        // ones become 6 and 7, the CD land becomes -1, the first locked land becomes -2, and the
        // other locked lands become 0.
        Assert.Equal(new[] { "ui_texture_42 1", "ui_texture_41 2", "ui_texture_42 6 shu", "ui_texture_41 7 shu-1", "ui_texture_40 -1",
            "ui_texture_046 -2", "ui_texture_43 0", "ui_texture_43 0", "ui_texture_43 0" }, Array.ConvertAll(garden.grand_tudi, Plot));
        Assert.Equal("0:59:59", garden.grand_tudi[4].CD_Label.text);
        Assert.True(garden.grand_tudi[4].CD_Bg.gameObject.active);
        // Drawing the snapshot sends nothing beyond the opening show request.
        Assert.Empty(Requests(0));

        // closed and opened again, the panel still takes the garden reply
        garden.gameObject.SetActive(false);
        garden.gameObject.SetActive(true);
        // After the panel is reopened, a new snapshot with 5 seeds still updates the label.
        Show(5);
        EngineHost.Step();
        Assert.Equal("向日葵种子：5", garden.TaiYangLabel.text);
    }

    [Fact] // garden-2
    public void TappingAPlotActsByItsType()
    {
        GardenUI garden = Garden();
        Show(3);
        EngineHost.Step();

        // Taps go through DianJiTuDi with the plot's GameObject, and each plot type gets its own
        // reaction: a prompt, a CD-reset box, an unlock box or the seed chooser.
        garden.SendMessage("DianJiTuDi", garden.grand_tudi[6].gameObject);
        Assert.Equal(new[] { "土地未开垦" }, _Prompts);
        garden.SendMessage("DianJiTuDi", garden.grand_tudi[4].gameObject);
        Assert.Equal("花费20钻石清除冷却时间？", Confirm(garden.gameObject));
        garden.SendMessage("DianJiTuDi", garden.grand_tudi[5].gameObject);
        Assert.Equal("花费600钻石开垦第6块土地？", Confirm(garden.gameObject));
        garden.SendMessage("DianJiTuDi", garden.grand_tudi[0].gameObject);
        Assert.NotNull(garden.PrefabgardenParent.GetComponentInChildren<GardenLeixing>());

        // Only the two confirmed boxes send requests, carrying the plot ids 4 and 5; the locked
        // tap and the chooser send nothing.
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_GARDEN_RESET_LAND_CD_REQ + " 4", C2S_ActionEnumEnum.C2S_GARDEN_UP_LAND_REQ + " 5" }, Requests(2));
        Push(S2C_ActionEnumEnum.S2C_GARDEN_RESET_LAND_CD_RESP, new StructInt { value = 4 });
        EngineHost.Step();
        // Once the CD-reset reply names plot 4, that plot goes back to a free best land of Type 3,
        // and its CD label is blanked to a single space.
        Assert.Equal("ui_texture_40 3", Plot(garden.grand_tudi[4]));
        Assert.Equal(" ", garden.grand_tudi[4].CD_Label.text);
    }

    [Fact] // garden-3
    public void SeedChooserOpensTheQualityPanelOnlyWithSunflowerSeeds()
    {
        GardenUI garden = Garden();
        // With no sunflower seeds, the Taiyang button only prompts, while the other seed button
        // still opens the quality panel.
        Show(0);
        garden.SendMessage("DianJiTuDi", garden.grand_tudi[0].gameObject);
        GardenLeixing chooser = garden.PrefabgardenParent.GetComponentInChildren<GardenLeixing>();

        chooser.Taiyang.SendMessage("OnClick");
        Assert.Equal(new[] { "没有种子" }, _Prompts);
        chooser.XinYunCao.SendMessage("OnClick");
        EngineHost.Step();
        GardenZhongzhi panel = garden.PrefabZhongzhiParent1.GetComponentInChildren<GardenZhongzhi>();
        Assert.Equal(2, panel.ZhongZiId);
        Assert.Same(garden.grand_tudi[0].gameObject, panel.DqTudi);
        // The panel remembers seed 2 and the tapped plot, and its third frame shows the seed
        // sprite.
        Assert.Equal("jingshi", panel.panel_kuang3.GetComponent<GardenPanelkuang>().ZhongZi.spriteName);
        Assert.Same(garden.gameObject, panel.zhongzhi.target);
        Assert.Null(garden.PrefabgardenParent.GetComponentInChildren<GardenLeixing>());

        garden.SendMessage("DianJiTuDi", garden.grand_tudi[1].gameObject);
        garden.PrefabgardenParent.GetComponentInChildren<GardenClosePerfeb>().SendMessage("OnClick");
        Assert.Null(garden.PrefabgardenParent.GetComponentInChildren<GardenLeixing>());
    }

    [Fact] // garden-4
    public void QualityPanelShowsTheYieldRefreshesAndFills()
    {
        // Role level 9 is set before the screen is built; the panel shows role level and name from
        // ClientRoleInfo.
        Game.ClientRoleInfo.role_level = 9;
        GardenUI garden = Garden();
        Show(3);
        // Flower level 2 lights the second of the five frames ("01000"), and the yield label reads
        // 90 in green.
        Game.GardenMgr.FlowerLv(2);
        garden.SendMessage("DianJiTuDi", garden.grand_tudi[1].gameObject);
        garden.PrefabgardenParent.GetComponentInChildren<GardenLeixing>().Taiyang.SendMessage("OnClick");
        EngineHost.Step();
        GardenZhongzhi panel = garden.PrefabZhongzhiParent1.GetComponentInChildren<GardenZhongzhi>();
        // Builds a string with one character per frame, 1 where its glow is visible.
        Func<string> lit = () =>
        {
            string s = "";
            foreach (GameObject k in new[] { panel.panel_kuang1, panel.panel_kuang2, panel.panel_kuang3, panel.panel_kuang4, panel.panel_kuang5 })
            {
                s += k.GetComponent<GardenPanelkuang>().faguang.gameObject.active ? "1" : "0";
            }
            return s;
        };

        Assert.False(panel.Manji.gameObject.active);
        Assert.Equal("01000", lit());
        Assert.Equal("[00ff00]90" + ExlDataMgr.GetText(9228) + "[-]", panel.person_moneyNumber.text);
        Assert.Equal("Ann", panel.name.text);
        panel.SendMessage("ShuaXin");
        Assert.Equal("花费2钻石刷新品质？", Confirm(panel.gameObject));
        // A refresh reply of level 4 moves the glow to the fourth frame and stores 4 as
        // GardenMgr.Flower.
        Push(S2C_ActionEnumEnum.S2C_GARDEN_REFRESH_SEED_RESP, new StructSeed { type = 1, level = 4 });
        Assert.Equal("00010", lit());
        Assert.Equal(4, Game.GardenMgr.Flower);
        panel.SendMessage("ManJi");
        Assert.Equal("花费200钻石直接升到满级？", Confirm(panel.gameObject));
        // The fill reply has no body; it lights the fifth frame and hides the refresh button.
        Push<StructInt>(S2C_ActionEnumEnum.S2C_GARDEN_REFRESH_FULL_RESP, null);

        Assert.Equal("00001", lit());
        Assert.False(panel.ShuaXinBt.gameObject.active);
        // Both panel requests carry the value 1.
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_GARDEN_REFRESH_SEED_REQ + " 1", C2S_ActionEnumEnum.C2S_GARDEN_REFRESH_FULL_REQ + " 1" }, Requests(2));
    }

    [Fact] // garden-2: the CD price is 5 diamonds a started quarter hour, also on a whole quarter
    public void CDPriceOnAWholeQuarterHourIsNotCutToTheQuarterCount()
    {
        GardenUI garden = Garden();
        // With one hour and one second left, the label reads 1:0:0, yet the price asked is 20
        // diamonds, the same as for 0:59:59 in garden-2.
        Show(3, Hour + 1000);
        EngineHost.Step();
        Assert.Equal("1:0:0", garden.grand_tudi[4].CD_Label.text);

        garden.SendMessage("DianJiTuDi", garden.grand_tudi[4].gameObject);
        Assert.Equal("花费20钻石清除冷却时间？", Confirm(garden.gameObject));
    }

    /// <summary>
    /// Runs n engine frames, for animations and countdowns that need several frames to show.
    /// </summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineHost.Step();
        }
    }

    [Fact] // garden-5
    public void PlantingSendsTheSeedAndHarvestGivesTheAwardAndTheCD()
    {
        GardenUI garden = Garden();
        Show(3);
        garden.SendMessage("DianJiTuDi", garden.grand_tudi[0].gameObject);
        garden.PrefabgardenParent.GetComponentInChildren<GardenLeixing>().Taiyang.SendMessage("OnClick");
        EngineHost.Step();
        GardenZhongzhi panel = garden.PrefabZhongzhiParent1.GetComponentInChildren<GardenZhongzhi>();

        // Planting hides the panel at once, before any reply arrives.
        panel.zhongzhi.SendMessage("OnClick");
        Assert.False(panel.gameObject.active);
        // The grow reply first shows the plain sunflower land; the growing state with its seed
        // sprite shows only after 12 frames, when the seed label has also dropped from 3 to 2.
        Push(S2C_ActionEnumEnum.S2C_GARDEN_GROW_RESP, new S2CGardenGrow { type = 1, land_id = 0 });
        Assert.Equal("ui_texture_42 1", Plot(garden.grand_tudi[0]));
        Frames(12);
        Assert.Equal("ui_texture_42 6 shu", Plot(garden.grand_tudi[0]));
        Assert.Equal("向日葵种子：2", garden.TaiYangLabel.text);

        garden.SendMessage("DianJiTuDi", garden.grand_tudi[3].gameObject);
        Frames(12);
        // The harvest reply for grass plot 3 carries an award of 30, which shows as the text tip
        // under that plot.
        Push(S2C_ActionEnumEnum.S2C_GARDEN_HARVEST_RESP, new S2CGardenHarvest { type = 2, award = 30, land_id = 3 });
        EngineHost.Step();

        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_GARDEN_GROW_REQ + " 1,0", C2S_ActionEnumEnum.C2S_GARDEN_HARVEST_REQ + " 3" }, Requests(2));
        Gardentudi grass = garden.grand_tudi[3];
        Assert.Equal("ui_texture_41 -1", Plot(grass));
        // After harvest, the plot starts its eight-hour CD, shown as 7:59:59 once a frame has
        // passed.
        Assert.Equal("7:59:59", grass.CD_Label.text);
        Assert.Equal("HarvestEffect(Clone)", grass.Effect.transform.GetChild(0).name);
        Assert.Equal("荣誉+30", grass.GetComponentInChildren<TextTip>().GetComponent<UILabel>().text);
    }

    [Fact] // garden-6
    public void CDRunsOutUpgradeAndSeedPurchaseAskAndApplyTheReplies()
    {
        GardenUI garden = Garden();
        Show(3);
        // Two normal frames show the countdown first, before the clock is sped up.
        Frames(2);
        Assert.Equal("0:59:59", garden.grand_tudi[4].CD_Label.text);
        // Time.timeScale is shared by the whole engine, so it is set back to 1 after the 110 fast
        // frames and later frames run at normal speed.
        Time.timeScale = 1000f;
        Frames(110);
        Time.timeScale = 1f;
        Assert.Equal(" ", garden.grand_tudi[4].CD_Label.text);
        Assert.Equal(3, garden.grand_tudi[4].Type);

        garden.SendMessage("UpTudi");
        Assert.Equal("花费600钻石开垦第6块土地？", Confirm(garden.gameObject));
        garden.SendMessage("BuySeeds");
        Assert.Equal("花费2钻石购买第1颗种子？", Confirm(garden.gameObject));
        // The purchase reply has no body and adds one seed, 3 to 4.
        Push(S2C_ActionEnumEnum.S2C_GARDEN_BUY_SEED_RESP, (StructInt)null);
        Assert.Equal("向日葵种子：4", garden.TaiYangLabel.text);
        // A daily count of 2 for seed purchases uses them up, so the next BuySeeds only prompts
        // and sends no request.
        Push(S2C_ActionEnumEnum.S2C_DAILY_COUNT_RESP, new StructDayCount { type = (int)GC_PlayerDayCount_bw.GC_BuyGardenSeed, count = 2 });
        garden.SendMessage("BuySeeds");
        Assert.Equal(new[] { "今日购买次数已用完" }, _Prompts);
        Push(S2C_ActionEnumEnum.S2C_GARDEN_UP_LAND_RESP, new StructInt { value = 5 });

        // The seed purchase body is empty, so its entry ends in a space after the message id.
        Assert.Equal(new[] { C2S_ActionEnumEnum.C2S_GARDEN_UP_LAND_REQ + " 5", C2S_ActionEnumEnum.C2S_GARDEN_BUY_SEED_REQ + " " }, Requests(2));
        Assert.Equal("ui_texture_42 1", Plot(garden.grand_tudi[5]));
        // Unlocking plot 5 makes it a sunflower land, and plot 6 becomes the next land to unlock
        // (-2).
        Assert.Equal("ui_texture_046 -2", Plot(garden.grand_tudi[6]));
    }
}
