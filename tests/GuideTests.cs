using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static TestScene;

// guide: beginner-guide pop-ups (InTurn, GuideInto rows) through Game.GuideMgr to the arrow and the hint box.
public class GuideTests : IDisposable
{
    public GuideTests()
    {
        NewGame();
        Game.GuideMgr.InitData_bw();
    }

    public void Dispose()
    {
        Game.Instance.ClearLocalData_bw();
        EngineHost.Reset();
    }

    /// A button of the scene: counts its clicks.
    class Clicked : MonoBehaviour
    {
        public int Count;
        void OnClick() { Count++; }
    }

    static void HintBoxPrefab()
    {
        EngineHost.RegisterPrefab("PrefabN/UI/BeginnerGuideHintBox_bw", () =>
        {
            GameObject box = new GameObject("BeginnerGuideHintBox_bw");
            box.tag = "GuideHintBox";
            box.AddComponent<UIFade>();
            UIBeginnerGuideHint_bw hint = box.AddComponent<UIBeginnerGuideHint_bw>();
            hint._TitleLbl = Child(box, "Title").AddComponent<UILabel>();
            hint._RewardTxt = Child(box, "Text").AddComponent<UILabel>();
            hint._BGSprite = Child(box, "Icon").AddComponent<UISprite>();
            hint._ItemInfo = Child(box, "Item").AddComponent<ItemPlus_bw>();
            hint._DisplayEffect = Child(box, "Effect");
            Child(hint._DisplayEffect, "Anim").AddComponent<UISpriteAnimation>();
            return box;
        });
    }

    [Fact] // guide-5 (GuideIcon_bw; GuideClick_bw, which passes the pop-up on, is not in the build)
    public void TexturePopUpPutsTheArrowWithItsTextBesideTheTarget()
    {
        GameObject target = new GameObject("SkillBtn");
        target.transform.localPosition = new Vector3(100, 50, 0);
        GameObject iconGo = new GameObject("GuideIcon");
        GuideIcon_bw icon = iconGo.AddComponent<GuideIcon_bw>();
        icon._transform = Child(iconGo, "Arrow").transform;
        icon._left = Child(icon._transform.gameObject, "Left");
        icon._right = Child(icon._transform.gameObject, "Right");
        icon._down = Child(icon._transform.gameObject, "Down");
        icon._labLeft = Child(icon._left, "Lbl").AddComponent<UILabel>();
        icon._labRight = Child(icon._right, "Lbl").AddComponent<UILabel>();
        icon._labDown = Child(icon._down, "Lbl").AddComponent<UILabel>();
        icon._right.SetActiveRecursively(false);
        BeginnerGuideMgr.OnShowBeginnerGuideTex show = pop => icon.Open_bw(pop, target.transform);
        Game.GuideMgr.ShowBeginnerGuideTex += show;

        Game.GuideMgr.PopUp(102);
        EngineHost.Step();
        Game.GuideMgr.ShowBeginnerGuideTex -= show;

        Assert.True(icon._right.active);
        Assert.Equal("点这里", icon._labRight.text);
        Assert.Equal(new Vector3(115, 30, 0), icon._transform.localPosition);
        icon.HideArrow_bw();
        Assert.False(icon._right.active);
    }

    [Fact] // guide-7
    public void HintPopUpReplacesTheOldBoxWithItsTextsAndFadesItIn()
    {
        HintBoxPrefab();
        new GameObject("MainUIPanel");
        GameObject hall = new GameObject("GameHallUI(Clone)");
        int over = 0;
        BeginnerGuideMgr.OnBeginnerGuideStepOver onOver = () => over++;
        Game.GuideMgr.BeginnerGuideStepOver += onOver;

        new BeginnerGuideHintBox_bw().Show("旧", "旧", "", "", hall);
        EngineHost.Step();
        Game.GuideMgr.PopUp(101);
        EngineHost.Step();
        Game.GuideMgr.BeginnerGuideStepOver -= onOver;

        GameObject box = Assert.Single(hall.GetComponentsInChildren<UIBeginnerGuideHint_bw>()).gameObject;
        UIBeginnerGuideHint_bw hint = box.GetComponent<UIBeginnerGuideHint_bw>();
        Assert.Equal(new Vector3(0, 0, -10), box.transform.localPosition);
        Assert.Equal(ExlDataMgr.GetText(4), hint._TitleLbl.text);
        Assert.Equal(ExlDataMgr.GetText(5), hint._RewardTxt.text);
        Assert.Equal("icon_bag", hint._BGSprite.spriteName);
        Assert.False(hint._ItemInfo.gameObject.activeSelf);
        Assert.InRange(hint._TitleLbl.color.a, 0.01f, 0.2f);
        Assert.Equal(1, over);
    }

    [Fact] // guide-8
    public void ClickedHintBoxClicksItsButtonsInTurnThenGoes()
    {
        HintBoxPrefab();
        GameObject hall = new GameObject("GameHallUI(Clone)");
        Clicked bag = new GameObject("BagBtn").AddComponent<Clicked>();
        Clicked close = new GameObject("CloseBtn").AddComponent<Clicked>();
        new BeginnerGuideHintBox_bw().Show("背包", "提示", "icon_bag", "BagBtn,CloseBtn", hall);
        GameObject box = hall.transform.GetChild(0).gameObject;

        box.SendMessage("ClickButton");
        EngineHost.Run(16);
        Assert.Equal(new[] { 1, 0 }, new[] { bag.Count, close.Count });
        Assert.Equal(0f, box.GetComponent<UIBeginnerGuideHint_bw>()._TitleLbl.color.a);
        EngineHost.Run(15);
        Assert.Equal(new[] { 1, 1 }, new[] { bag.Count, close.Count });
        EngineHost.Run(15);

        Assert.True(box == null);
        Assert.Equal(new[] { 1, 1 }, new[] { bag.Count, close.Count });
    }

    [Fact] // guide-8, a scene link
    public void HintBoxWithASceneLinkLoadsThatScene()
    {
        HintBoxPrefab();
        GameObject hall = new GameObject("GameHallUI(Clone)");
        new BeginnerGuideHintBox_bw().Show("竞技场", "提示", "icon_pvp", "Scene:PVPScene", hall);
        GameObject box = hall.transform.GetChild(0).gameObject;

        box.SendMessage("ClickButton");
        EngineHost.Run(16);

        Assert.Equal("PVPScene", Game.NextScene);
        Assert.Equal(GameClientStatus_bw.E_CS_FeatureSystem, Game.Instance.CurStatus);
        Assert.True(box == null);
    }

    [Fact]
    public void HintBoxSkipsTheCrossButtonWhileItsButtonsAreOut()
    {
        HintBoxPrefab();
        GameObject hall = new GameObject("GameHallUI(Clone)");
        CrossButtonMove_bw cross = Add<CrossButtonMove_bw>(new GameObject("CrossBtn"), c => c._NodeList = new CrossBtnMoveGO[0]);
        cross.SendMessage("OnClick");
        Clicked bag = new GameObject("BagBtn").AddComponent<Clicked>();
        new BeginnerGuideHintBox_bw().Show("背包", "提示", "icon_bag", "CrossBtn,BagBtn", hall);
        GameObject box = hall.transform.GetChild(0).gameObject;

        box.SendMessage("ClickButton");
        EngineHost.Run(16);
        Assert.False(cross.Inside);
        Assert.Equal(0, bag.Count);
        EngineHost.Run(15);

        Assert.False(cross.Inside);
        Assert.Equal(1, bag.Count);
    }
}
