/*
 * Tests the pet panel and its helper windows on a fresh game whose role is id 7 at level 20, with
 * the pet at phase 1 and no blessing. Server messages are fed in with Push, which dispatches each
 * one at once, so assertions can follow right after it. Bag contents come from Give, and requests
 * are read back from a scripted loopback server. Panel builds the panel's scene, wiring its fields
 * by reflection and adding the named avatars its model controllers look for. Dispose puts back the
 * shared stamina format and resets the engine host between tests.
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

// pet: the pet panel (stats, evolve, blessing oil, battle state, models) and its pieces: auto-evolve prompt, material hints, skill tooltip, leaving the panel.
public class PetTests : IDisposable
{
    /// <summary>
    /// Every test starts from a new game with the same role and pet state; tests change petJie or
    /// petBlessing where they need another phase or blessing.
    /// </summary>
    public PetTests()
    {
        NewGame();
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 7, role_level = 20 };
        Game.PetanimalMgr.petJie = 1;
        Game.PetanimalMgr.petBlessing = 0;
    }

    public void Dispose()
    {
        // The format is rebuilt from the configured maximum, so later tests do not inherit the cap
        // the pet panel set.
        CityRoleInfo_bw.STAMINA_FOTMAT = "{0:d}/" + GamePlayerConfig_bw.RoleMaxStrength; // the pet panel raised the stamina cap
        EngineHost.Reset();
    }

    [Fact] // pet-3
    public void AutoEvolvePromptSendsTheRequestAndCloses()
    {
        Server server = new Server(new Scenario("{}"));
        int port = server.Start(0);
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)port, null);
        try
        {
            // The wait gives up after about five seconds without failing; if the connection never
            // comes up, the request assertion below fails instead.
            for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
            {
                Thread.Sleep(10);
            }
            GameObject prompt = new GameObject("PetPrompt");
            prompt.AddComponent<PetPromptUI>();
            GameObject other = new GameObject("PetPrompt2");
            other.AddComponent<PetPromptUI>();

            // One prompt is closed and the other is clicked; each must go away, and only the click
            // may reach the server.
            other.SendMessage("PetPromptClose");
            prompt.SendMessage("OnClickpetJinjie");
            EngineHost.Step();
            // Waits up to three seconds for the first request, then 30 ms more, so that a second
            // request sent by mistake is also caught by Assert.Single.
            for (int i = 0; i < 300 && server.Received().Count == 0; i++)
            {
                Thread.Sleep(10);
            }
            Thread.Sleep(30);

            // Under UnityEngine's object equality, a destroyed GameObject compares equal to null,
            // so these checks prove both prompts were destroyed.
            Assert.True(prompt == null);
            Assert.True(other == null);
            Assert.Equal(C2S_ActionEnumEnum.C2S_PET_EVOLUTION_AUTO_REQ, Assert.Single(server.Received()).MsgId);
        }
        finally
        {
            Game.ClientNetWork.SocketClose();
            server.Stop();
        }
    }

    [Fact] // pet-5: the hint rows PetanimalUI.PetMaterial opens
    public void MaterialHintListsTheRowsForTheLevelAndARowOpensItsPlace()
    {
        // The factory builds one hint row: a label, a button label and a button whose message
        // calls OnclickPetBtn.
        GameObject rowPrefab = EngineHost.RegisterPrefab("test/PetListRow", () =>
        {
            GameObject row = new GameObject("Row");
            row.AddComponent<UIDragObject>();
            PetListUI list = row.AddComponent<PetListUI>();
            list._Label = Label(row, "Text");
            list._BtnLabel = Label(row, "BtnText");
            list._PetBtn = Child(row, "Btn").AddComponent<UIImageButton>();
            list._PetBtn.gameObject.AddComponent<UIButtonMessage>().functionName = "OnclickPetBtn";
            return row;
        });
        GameObject ui = new GameObject("PetMaterial");
        GameObject grid = Child(ui, "Grid");
        // The hint window gets the grid to fill and the row prefab, and one frame lets it build
        // its rows.
        Add<PetMoneyOrItemNotmUI>(ui, c =>
        {
            c.PetMoneyOrItemParent = grid;
            c.PetMoneyOrItemNotmList = rowPrefab;
        });
        EngineHost.Step();

        // role level 20: the rows for level 10, not the one for 30
        Assert.Equal(2, grid.transform.childCount);
        // The expected rows are the two the data table gives for level 10, since the role is at
        // level 20.
        PetListUI first = grid.transform.GetChild(0).GetComponent<PetListUI>();
        Assert.Equal("金币不足时可以摇钱", first._Label.text);
        Assert.Equal("摇钱树", first._BtnLabel.text);
        Assert.Same(ui, first._PetBtn.GetComponent<UIButtonMessage>().target);

        // The flag is set before the click so the assertion below can show that the click clears
        // it.
        Game.DragonPearlMgr._finestone = true;
        first._PetBtn.SendMessage("OnClick");
        EngineHost.Step();
        // The click records the panel to open in the city and its tab, then leaves for the city
        // through the loading level.
        Assert.Equal("PrefabN/UI/GoldTree", Game.PetanimalMgr.PanelPrefabPath);
        Assert.Equal(new[] { "PrefabN/UI/GoldTree", "Tab1" }, Game.PetanimalMgr.modifyList);
        Assert.Equal("GameCity", Game.NextScene);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.False(Game.DragonPearlMgr._finestone);
    }

    [Fact] // pet-6
    public void SkillTooltipShowsNameTextPercentAndLock()
    {
        GameObject ui = new GameObject("PetSkill");
        PetSkillUI tip = Add<PetSkillUI>(ui, c =>
        {
            // Skill 3002 of pet 2 with a start value of 0 is the unlocked case: the lock label is
            // hidden and the "no" icon is fully transparent.
            c.petSkillId = 3002;
            c.petSkillstart = 0;
            c.petId = 2;
            c.petSkillName = Label(ui, "Name");
            c.petSkillStart = Label(ui, "Locked");
            c.petSkillInfo = Label(ui, "Info");
            c.petSkillAttr = Label(ui, "Attr");
            c.petSkillActivity = Label(ui, "Activity");
            c.petSkillIcon = Child(ui, "Icon").AddComponent<UISprite>();
            c.petSkillIconNo = Child(ui, "IconNo").AddComponent<UISprite>();
        });
        EngineHost.Step();

        Assert.Equal("撕咬", tip.petSkillName.text);
        Assert.Equal("提升自身力量", tip.petSkillInfo.text);
        Assert.Equal("skill_3002", tip.petSkillIcon.spriteName);
        Assert.Equal("物攻[ffd205] +1%", tip.petSkillAttr.text);
        Assert.Equal("成狼的技能", tip.petSkillActivity.text);
        Assert.False(tip.petSkillStart.gameObject.active);
        Assert.Equal(0f, tip.petSkillIconNo.color.a);
    }

    /// <summary>
    /// Builds a pet panel whose Close child carries PetClosePanel, wired to the panel and to a
    /// registered wish-prompt prefab; the close object comes back through the out parameter.
    /// </summary>
    GameObject PetPanel(out GameObject close)
    {
        GameObject wish = EngineHost.RegisterPrefab("test/PetWishprompt", () =>
        {
            GameObject box = new GameObject("PetWishprompt");
            PetWishpromptUI w = box.AddComponent<PetWishpromptUI>();
            w._petEvolutionSlider = Child(box, "Slider").AddComponent<UISlider>();
            w._petZhufuLab = Label(box, "Text");
            w._petZhufuNum = Label(box, "Num");
            return box;
        });
        GameObject panel = new GameObject("PetanimalUI");
        close = Child(panel, "Close");
        Add<PetClosePanel>(close, c =>
        {
            c.PetanimalUI = panel;
            c.PetWishprompt = wish;
        });
        return panel;
    }

    [Fact] // pet-8
    public void LeavingWithBlessingAsksFirstAndWithoutGoesToTheCity()
    {
        GameObject close;
        GameObject panel = PetPanel(out close);
        // A nonzero blessing makes closing ask first instead of leaving.
        Game.PetanimalMgr.petBlessing = 40;

        close.SendMessage("OnClick");
        EngineHost.Step();
        PetWishpromptUI wish = panel.GetComponentInChildren<PetWishpromptUI>();
        Assert.Equal("40", wish._petZhufuNum.text);
        Assert.Equal("祝福值", wish._petZhufuLab.text);
        // A blessing of 40 fills 0.4 of the bar, compared to three decimal places.
        Assert.Equal(0.4f, wish._petEvolutionSlider.sliderValue, 3);
        // This button dismisses the prompt without leaving, so no loading level follows.
        wish.SendMessage("OnclickpetJinJie");
        EngineHost.Step();
        Assert.Null(panel.GetComponentInChildren<PetWishpromptUI>());
        Assert.NotEqual("Loading", Application.loadedLevelName);

        // With the blessing back at 0 the same close button leaves for the city straight away.
        Game.PetanimalMgr.petBlessing = 0;
        close.SendMessage("OnClick");
        EngineHost.Step();
        Assert.Equal("GameCity", Game.NextScene);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact] // pet-8: later leaves for the city even with blessing
    public void WishPromptLaterLeavesAndAFullBlessingFillsTheBar()
    {
        GameObject close;
        GameObject panel = PetPanel(out close);
        // A blessing of 120 is enough to fill the bar to 1 and switch the label to its full-bar
        // text.
        Game.PetanimalMgr.petBlessing = 120;
        close.SendMessage("OnClick");
        EngineHost.Step();
        PetWishpromptUI wish = panel.GetComponentInChildren<PetWishpromptUI>();
        Assert.Equal("祝福值已满", wish._petZhufuLab.text);
        Assert.Equal(1f, wish._petEvolutionSlider.sliderValue);

        // Even with blessing kept, this choice leaves for the city.
        wish.SendMessage("OnClickpetYiHou");
        EngineHost.Step();
        Assert.Equal("GameCity", Game.NextScene);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    /// <summary>
    /// Each call uses its own queue and runs MsgProcess at once, so the message is handled before
    /// Push returns and the test can assert on it directly.
    /// </summary>
    static void Push<T>(int id, T body)
    {
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        queue.PushMsg(id, BuildMessage_bw.PbSerialize(body));
        queue.MsgProcess();
    }

    // the server creates an item and puts it into a slot (container << 16 | slot)
    static void Give(long id, int itemId, int count, Enum_Container_Style bag, int slot)
    {
        // The bag gets 20 slots before anything is placed.
        Game.ClientRoleInfo.main_bag_size = 20;
        // Creating the item and then placing it takes two server messages, in that order.
        Push(S2C_ActionEnumEnum.S2C_ITEM_CREATE_RESP, new S2CStructBagAddItem { id = id, item_id = itemId, count = count, data = "" });
        Push(S2C_ActionEnumEnum.S2C_ITEM_SET_RESP, new S2CStructBagPlaceItem { id = id, slot_id = ((int)bag << 16) | slot });
    }

    static RoleAvatar_bw Avatar(string name)
    {
        return new GameObject(name).AddComponent<RoleAvatar_bw>();
    }

    static Server Connect()
    {
        Server server = new Server(new Scenario("{}"));
        int port = server.Start(0);
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)port, null);
        // Waits up to about five seconds for the connection but does not fail if it never comes;
        // the request checks fail later instead.
        for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
        {
            Thread.Sleep(10);
        }
        return server;
    }

    static List<Server.Request> Sent(Server server, int count)
    {
        // Waits up to three seconds for count requests, then 30 ms more so that late extra
        // requests are caught too; the whole list is returned, so it can hold more than count
        // entries.
        for (int i = 0; i < 300 && server.Received().Count < count; i++)
        {
            Thread.Sleep(10);
        }
        Thread.Sleep(30);
        return server.Received();
    }

    // the pet panel with the scene objects PetanimalUI reads; the avatars are found by name
    static PetanimalUI Panel(out GameObject[] buttons)
    {
        // Tips shown by the panel are built from this prefab, so Tip can later read their label
        // text.
        EngineHost.RegisterPrefab("PrefabN/UI/TextTip", () =>
        {
            GameObject tip = new GameObject("TextTip");
            tip.AddComponent<UILabel>();
            tip.AddComponent<TextTip>();
            return tip;
        });
        // The avatars are named so that the left and right model controllers can find them.
        Avatar("RoleAvatarL");
        Avatar("RoleAvatarR");
        GameObject ui = new GameObject("PetanimalUI");
        GameObject[] skills = new GameObject[2];
        // Each of the two skill slots gets a collider and a PetStart with its icon, dark overlay
        // and lock sprites.
        for (int i = 0; i < skills.Length; i++)
        {
            skills[i] = Child(ui, "Skill" + i);
            skills[i].AddComponent<BoxCollider>();
            PetStart st = skills[i].AddComponent<PetStart>();
            st._petSkillIcon = Child(skills[i], "Icon").AddComponent<UISprite>();
            st._petSkillHeise = Child(skills[i], "Black").AddComponent<UISprite>();
            st._petSkillSuo = Child(skills[i], "Lock").AddComponent<UISprite>();
        }
        buttons = new GameObject[3];
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i] = Child(ui, "Btn" + i);
            // Each button sends PetEvolutions to the panel and carries its index in SelectStart;
            // in these tests index 0 starts evolving and index 2 uses blessing oil.
            buttons[i].AddComponent<PetStart>().SelectStart = i;
            UIButtonMessage msg = buttons[i].AddComponent<UIButtonMessage>();
            msg.target = ui;
            msg.functionName = "PetEvolutions";
        }
        return Add<PetanimalUI>(ui, c =>
        {
            // Every public UILabel field gets a label named after the field, and each slider,
            // texture or image-button field gets a child holding a component of that type; the
            // remaining fields are set below by hand.
            foreach (System.Reflection.FieldInfo f in typeof(PetanimalUI).GetFields())
            {
                if (f.FieldType == typeof(UILabel))
                {
                    f.SetValue(c, Label(ui, f.Name));
                }
                else if (f.FieldType == typeof(UISlider) || f.FieldType == typeof(UITexture) || f.FieldType == typeof(UIImageButton))
                {
                    f.SetValue(c, Child(ui, f.Name).AddComponent(f.FieldType));
                }
            }
            c.TextTips = Child(ui, "Tips");
            c.TextTipOil = Child(ui, "TipOil");
            c.PetGrowNumber = new[] { Child(ui, "G0").AddComponent<UISprite>(), Child(ui, "G1").AddComponent<UISprite>() };
            c.PetSkillArray = skills;
            // An empty item array means the panel has no item slots to fill.
            c.PetItem = new GameObject[0];
            c.MonSter_Left = Child(ui, "Left").AddComponent<PetLiftController>();
            c.MonSter_Right = Child(ui, "Right").AddComponent<PetRightController>();
        });
    }

    static string Tip(GameObject parent)
    {
        TextTip tip = parent.GetComponentInChildren<TextTip>();
        // Returns null when no tip has been spawned under the parent, otherwise the tip's label
        // text.
        return tip == null ? null : tip.GetComponent<UILabel>().text;
    }

    [Fact] // pet-1
    public void PanelShowsThePetItsNextPhaseCostsSkillsAndModels()
    {
        // The enter-game reply carries the pet with phase 1 and blessing 40, which fixes the
        // panel's next phase, bar and costs.
        StructPetInformation pet = new StructPetInformation { petLevel = 1, petBlessing = 40 }; // the pet as entering the game gives it
        Push(S2C_ActionEnumEnum.S2C_ENTER_GAME_RESP, new S2CStructEnterResp { role_info = new StructRoleInfo { role_id = 7, role_level = 20, beast = pet } });
        // Item 600 (count 3) fills PetDanYaoNum and item 601 (count 2) fills PetBlessingOilNum, as
        // the assertions below show.
        Give(1, 600, 3, Enum_Container_Style.Container_Style_Bag, 0);
        Give(2, 601, 2, Enum_Container_Style.Container_Style_Bag, 1);
        GameObject[] buttons;
        PetanimalUI ui = Panel(out buttons);
        EngineHost.Step();

        Assert.Equal("幼狼", ui._petName.text);
        Assert.Equal("10", ui._petLev.text);
        Assert.Equal(1f, ui._petLevelSlider.sliderValue);
        Assert.Equal("消耗1个进阶丹，金币1000", ui._petEvolutionConsumption.text);
        Assert.Equal(" x2", ui.PetBlessingOilNum.text);
        Assert.Equal(" x3", ui.PetDanYaoNum.text);
        Assert.Equal(new[] { "1", "2" }, new[] { ui.PetGrowNumber[0].spriteName, ui.PetGrowNumber[1].spriteName });
        Assert.Equal("+20", ui._petTiliNum.text);
        Assert.Equal("+7", ui._petMingNum.text);
        // Opening the panel raised the stamina cap in the shared format to 220; Dispose restores
        // it.
        Assert.Equal("{0:d}/220", CityRoleInfo_bw.STAMINA_FOTMAT);
        Assert.Equal("出战", ui._petState.text);
        Assert.Equal("祝福值", ui._petZhufuLab.text);
        Assert.Equal(0.4f, ui._petEvolutionSlider.sliderValue, 3);
        Assert.Equal("成狼", ui._petEvolution.text);
        Assert.Equal("2", ui._petEvolutionNum.text);
        PetStart owned = ui.PetSkillArray[0].GetComponent<PetStart>();
        PetStart next = ui.PetSkillArray[1].GetComponent<PetStart>();
        Assert.Equal("skill_3001", owned._petSkillIcon.spriteName);
        Assert.Equal(0, owned.SelectStart);
        Assert.Equal("skill_3002", next._petSkillIcon.spriteName);
        Assert.Equal(1, next.SelectStart);
        // The next phase's skill is greyed with its dark overlay at alpha 0.7.
        Assert.Equal(0.7f, next._petSkillHeise.color.a, 3);
        Assert.Equal("pet_wolf01", ui.MonSter_Left.Avatar.BodyModel);
        Assert.Equal("pet_wolf02", ui.MonSter_Right.Avatar.BodyModel);

        // the oil count changes in the bag: the panel counts again
        Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new S2CStructUpdateItemNumber { id = 2, count = 5 });
        // No frame runs before this check, so the count is redone while the item-number message is
        // handled: 2 becomes 5.
        Assert.Equal(" x5", ui.PetBlessingOilNum.text);
    }

    [Fact] // pet-1: the last phase has no next one and its buttons go off
    public void LastPhaseShowsItselfAsNextAndTurnsTheButtonsOff()
    {
        // Phase 2 is the last phase, and a blessing of 250 is over the full bar.
        Game.PetanimalMgr.petJie = 2;
        Game.PetanimalMgr.petBlessing = 250;
        GameObject[] buttons;
        PetanimalUI ui = Panel(out buttons);
        EngineHost.Step();

        Assert.Equal("成狼", ui._petEvolution.text);
        Assert.Equal("2", ui._petEvolutionNum.text);
        // Btn1 is the button that gets disabled when there is no further phase.
        Assert.False(ui.Btn1.enable);
        Assert.Equal("祝福值已满", ui._petZhufuLab.text);
        Assert.Equal(1f, ui._petEvolutionSlider.sliderValue);
        Assert.Equal("20", ui._petLev.text);
        Assert.Equal("pet_wolf02", ui.MonSter_Right.Avatar.BodyModel);
    }

    [Fact] // pet-2
    public void EvolveSendsTheRequestAFailureRaisesBlessingASuccessShowsTheNextPet()
    {
        Server server = Connect();
        try
        {
            Game.PetanimalMgr.petBlessing = 40;
            GameObject[] buttons;
            PetanimalUI ui = Panel(out buttons);
            EngineHost.Step();

            // Button 0 carries SelectStart 0 and sends the evolve-start request.
            buttons[0].SendMessage("OnClick");
            Assert.Equal(C2S_ActionEnumEnum.C2S_PET_EVOLUTION_START_REQ, Assert.Single(Sent(server, 1)).MsgId);

            // A result value of 0 is a failure: blessing goes from 40 to 41 and a tip is shown.
            Push(S2C_ActionEnumEnum.S2C_PET_EVOLUTION_START_RESP, new StructInt { value = 0 });
            Assert.Equal(41, Game.PetanimalMgr.petBlessing);
            Assert.Equal("41", ui._petZhufuNum.text);
            Assert.Equal("进阶失败，祝福值+1", Tip(ui.TextTips));

            // The new pet information is pushed before the success result, so the success handling
            // already sees phase 2 and shows its name and model.
            Push(S2C_ActionEnumEnum.S2C_PET_INFORMATION_RESP, new StructPetInformation { petLevel = 2 });
            Push(S2C_ActionEnumEnum.S2C_PET_EVOLUTION_START_RESP, new StructInt { value = 1 });
            Assert.Equal("成狼", ui._petName.text);
            Assert.Equal("pet_wolf02", ui.MonSter_Left.Avatar.BodyModel);
        }
        finally
        {
            Game.ClientNetWork.SocketClose();
            server.Stop();
        }
    }

    [Fact] // pet-3: the panel's side of auto-evolve
    public void AutoEvolveFailureRaisesBlessingAndAsksAgainSuccessShowsTheNextPet()
    {
        Server server = Connect();
        try
        {
            Game.PetanimalMgr.petBlessing = 10;
            GameObject[] buttons;
            PetanimalUI ui = Panel(out buttons);
            EngineHost.Step();

            // A failed auto-evolve raises blessing from 10 to 11 and sends the auto request again
            // by itself.
            Push(S2C_ActionEnumEnum.S2C_PET_EVOLUTION_AUTO_RESP, new StructInt { value = 0 });
            Assert.Equal(11, Game.PetanimalMgr.petBlessing);
            Assert.Equal("11", ui._petZhufuNum.text);
            Assert.Equal("进阶失败，祝福值+1", Tip(ui.TextTips));
            Assert.Equal(C2S_ActionEnumEnum.C2S_PET_EVOLUTION_AUTO_REQ, Assert.Single(Sent(server, 1)).MsgId);

            Push(S2C_ActionEnumEnum.S2C_PET_INFORMATION_RESP, new StructPetInformation { petLevel = 2 });
            Push(S2C_ActionEnumEnum.S2C_PET_EVOLUTION_AUTO_RESP, new StructInt { value = 1 });
            Assert.Equal("成狼", ui._petName.text);
            Assert.Equal("pet_wolf02", ui.MonSter_Left.Avatar.BodyModel);
            // After the success no further auto request follows, so the server still holds exactly
            // one.
            Assert.Single(Sent(server, 1));
        }
        finally
        {
            Game.ClientNetWork.SocketClose();
            server.Stop();
        }
    }

    [Fact] // pet-4
    public void BlessingOilUsesTheFirstOilOrSaysThereIsNone()
    {
        Server server = Connect();
        List<string> prompts = new List<string>();
        // Center prompts are collected so the out-of-oil message can be checked; the handler is
        // removed in finally.
        Game.DisplayPromptCenterDelegate onPrompt = (id, txt, c) => prompts.Add(txt);
        Game.Instance.DisplayPromptCenterEvt += onPrompt;
        try
        {
            // Two stacks of oil: id 5 in slot 3 with 2, and id 6 in slot 4 with 1.
            Give(5, 601, 2, Enum_Container_Style.Container_Style_Bag, 3);
            Give(6, 601, 1, Enum_Container_Style.Container_Style_Bag, 4);
            GameObject[] buttons;
            PetanimalUI ui = Panel(out buttons);
            EngineHost.Step();
            // Button 2 uses oil: the request names the stack with id 5, the first of the two, and
            // a pet id of -1.
            buttons[2].SendMessage("OnClick");
            Server.Request use = Assert.Single(Sent(server, 1));
            Assert.Equal(C2S_ActionEnumEnum.C2S_ITEM_USE_REQ, use.MsgId);
            C2SStructItemUse body = BuildMessage_bw.PbDeSerialize<C2SStructItemUse>(new MemoryStream(use.Body));
            Assert.Equal(5L, body.item_id);
            Assert.Equal(-1L, body.pet_id);

            // Stack 5 drops to 1, so the oil total shown is 1 + 1 = 2.
            Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new S2CStructUpdateItemNumber { id = 5, count = 1 });
            Push(S2C_ActionEnumEnum.S2C_PET_INFORMATION_RESP, new StructPetInformation { petLevel = 1, petBlessing = 10 });
            Assert.Equal("使用成功", Tip(ui.TextTipOil));
            Assert.Equal("10", ui._petZhufuNum.text);
            Assert.Equal(" x2", ui.PetBlessingOilNum.text);

            // With both stacks at 0, the next click only prompts and sends nothing new.
            Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new S2CStructUpdateItemNumber { id = 5, count = 0 });
            Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_NUMNER_RESP, new S2CStructUpdateItemNumber { id = 6, count = 0 });
            buttons[2].SendMessage("OnClick");
            Assert.Equal(new[] { "没有祝福油" }, prompts);
            Assert.Single(Sent(server, 1));
        }
        finally
        {
            Game.Instance.DisplayPromptCenterEvt -= onPrompt;
            Game.ClientNetWork.SocketClose();
            server.Stop();
        }
    }

    [Fact] // pet-7
    public void BattleStateFlipsOnTheClient()
    {
        GameObject[] buttons;
        PetanimalUI ui = Panel(out buttons);
        EngineHost.Step();

        // The battle state only changes on the client: 0 becomes 1 and back, and the label follows
        // each change.
        ui.SendMessage("PetStates");
        Assert.Equal(1, Game.PetanimalMgr.petState);
        Assert.Equal("休息", ui._petState.text);
        ui.SendMessage("PetStates");
        Assert.Equal(0, Game.PetanimalMgr.petState);
        Assert.Equal("出战", ui._petState.text);
    }

    [Fact] // pet-9
    public void PetModelsStartFromTheWornEquipmentAndTakeTheirModel()
    {
        // Both equipment pieces are placed in equipment slots before the controllers exist, so the
        // right avatar starts in them.
        Give(1, 1001, 1, Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.WEAPON);
        Give(2, 1101, 1, Enum_Container_Style.Container_Style_Equipment, ExlField_GameEquipSlot.BODY);
        RoleAvatar_bw left = Avatar("RoleAvatarL");
        RoleAvatar_bw right = Avatar("RoleAvatarR");

        // The controllers are created after the named avatars, so they can find them.
        PetLiftController l = new GameObject("Left").AddComponent<PetLiftController>();
        PetRightController r = new GameObject("Right").AddComponent<PetRightController>();

        Assert.Same(right, r.Avatar);
        Assert.Equal("sword01", right.WeaponModel);
        Assert.Equal("cloth01", right.BodyModel);
        // SetBodyEquip replaces the body model on each controller's avatar.
        l.SetBodyEquip("pet_wolf01");
        r.SetBodyEquip("pet_wolf02");
        Assert.Equal("pet_wolf01", left.BodyModel);
        Assert.Equal("pet_wolf02", right.BodyModel);
    }
}
