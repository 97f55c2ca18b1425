using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// pet: the pet panel's pieces in the build: auto-evolve prompt, material hints, skill tooltip, leaving the panel.
public class PetTests : IDisposable
{
    public PetTests()
    {
        NewGame();
        Game.ClientRoleInfo = new StructRoleInfo { role_id = 7, role_level = 20 };
        Game.PetanimalMgr.petJie = 1;
        Game.PetanimalMgr.petBlessing = 0;
    }

    public void Dispose()
    {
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
            for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
            {
                Thread.Sleep(10);
            }
            GameObject prompt = new GameObject("PetPrompt");
            prompt.AddComponent<PetPromptUI>();
            GameObject other = new GameObject("PetPrompt2");
            other.AddComponent<PetPromptUI>();

            other.SendMessage("PetPromptClose");
            prompt.SendMessage("OnClickpetJinjie");
            EngineHost.Step();
            for (int i = 0; i < 300 && server.Received().Count == 0; i++)
            {
                Thread.Sleep(10);
            }
            Thread.Sleep(30);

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
        Add<PetMoneyOrItemNotmUI>(ui, c =>
        {
            c.PetMoneyOrItemParent = grid;
            c.PetMoneyOrItemNotmList = rowPrefab;
        });
        EngineHost.Step();

        // role level 20: the rows for level 10, not the one for 30
        Assert.Equal(2, grid.transform.childCount);
        PetListUI first = grid.transform.GetChild(0).GetComponent<PetListUI>();
        Assert.Equal("金币不足时可以摇钱", first._Label.text);
        Assert.Equal("摇钱树", first._BtnLabel.text);
        Assert.Same(ui, first._PetBtn.GetComponent<UIButtonMessage>().target);

        Game.DragonPearlMgr._finestone = true;
        first._PetBtn.SendMessage("OnClick");
        EngineHost.Step();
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
            c.petSkillId = 3001;
            c.petSkillstart = 0;
            c.petId = 1;
            c.petSkillName = Label(ui, "Name");
            c.petSkillStart = Label(ui, "Locked");
            c.petSkillInfo = Label(ui, "Info");
            c.petSkillAttr = Label(ui, "Attr");
            c.petSkillActivity = Label(ui, "Activity");
            c.petSkillIcon = Child(ui, "Icon").AddComponent<UISprite>();
            c.petSkillIconNo = Child(ui, "IconNo").AddComponent<UISprite>();
        });
        EngineHost.Step();

        Assert.Equal("狼嚎", tip.petSkillName.text);
        Assert.Equal("提升自身生命", tip.petSkillInfo.text);
        Assert.Equal("skill_3001", tip.petSkillIcon.spriteName);
        Assert.Equal("生命[ffd205] +5%", tip.petSkillAttr.text);
        Assert.Equal("幼狼的技能", tip.petSkillActivity.text);
        Assert.False(tip.petSkillStart.gameObject.active);
        Assert.Equal(0f, tip.petSkillIconNo.color.a);
    }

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
        Game.PetanimalMgr.petBlessing = 40;

        close.SendMessage("OnClick");
        EngineHost.Step();
        PetWishpromptUI wish = panel.GetComponentInChildren<PetWishpromptUI>();
        Assert.Equal("40", wish._petZhufuNum.text);
        Assert.Equal("祝福值", wish._petZhufuLab.text);
        Assert.Equal(0.4f, wish._petEvolutionSlider.sliderValue, 3);
        wish.SendMessage("OnclickpetJinJie");
        EngineHost.Step();
        Assert.Null(panel.GetComponentInChildren<PetWishpromptUI>());
        Assert.NotEqual("Loading", Application.loadedLevelName);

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
        Game.PetanimalMgr.petBlessing = 120;
        close.SendMessage("OnClick");
        EngineHost.Step();
        PetWishpromptUI wish = panel.GetComponentInChildren<PetWishpromptUI>();
        Assert.Equal("祝福值已满", wish._petZhufuLab.text);
        Assert.Equal(1f, wish._petEvolutionSlider.sliderValue);

        wish.SendMessage("OnClickpetYiHou");
        EngineHost.Step();
        Assert.Equal("GameCity", Game.NextScene);
        Assert.Equal("Loading", Application.loadedLevelName);
    }
}
