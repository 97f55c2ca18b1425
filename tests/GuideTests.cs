/*
 * Checks the beginner-guide pop-ups end to end: Game.GuideMgr.PopUp picks a guide row, and the
 * MainUIPanel driver (GuideGlobalMgr_bw) shows its buttons, click cover, arrow, NPC dialog or hint
 * box. Tests build only the scene objects a row looks up by name, then run engine frames and send
 * the clicks a player would. Driver() wires the cover, arrow and NPC dialog the way the main UI
 * holds them, and HintBoxPrefab() registers the hint box. Each test loads game data in the
 * constructor, and Dispose clears it and resets the engine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static TestScene;

// guide: beginner-guide pop-ups (InTurn, UnLock, Plot, GuideInto rows) through Game.GuideMgr and the MainUIPanel driver to the buttons, click cover, arrow, NPC dialog and hint box.
public class GuideTests : IDisposable
{
    public GuideTests()
    {
        NewGame();
        // Loads the local game data the pop-ups 101 to 105 are read from.
        Game.Instance.InitData_bw();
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
        /// <summary>
        /// Reached through SendMessage("OnClick"), so Count shows how often the guide passed a
        /// click on to this object.
        /// </summary>
        void OnClick() { Count++; }
    }

    internal static void HintBoxPrefab()
    {
        EngineHost.RegisterPrefab("PrefabN/UI/BeginnerGuideHintBox_bw", () =>
        {
            GameObject box = new GameObject("BeginnerGuideHintBox_bw");
            // The box carries the GuideHintBox tag, and UIFade is what fades its labels in and
            // out.
            box.tag = "GuideHintBox";
            box.AddComponent<UIFade>();
            UIBeginnerGuideHint_bw hint = box.AddComponent<UIBeginnerGuideHint_bw>();
            hint._TitleLbl = Child(box, "Title").AddComponent<UILabel>();
            hint._RewardTxt = Child(box, "Text").AddComponent<UILabel>();
            hint._BGSprite = Child(box, "Icon").AddComponent<UISprite>();
            hint._ItemInfo = Child(box, "Item").AddComponent<ItemPlus_bw>();
            hint._DisplayEffect = Child(box, "Effect");
            // The effect object gets an animated sprite child.
            Child(hint._DisplayEffect, "Anim").AddComponent<UISpriteAnimation>();
            return box;
        });
    }

    /// Receives the NPC id the discuss button is sent.
    class Discuss : MonoBehaviour
    {
        public int Npc;
        void OnClickWithData(int npcId) { Npc = npcId; }
    }

    /// The PvP main panel: counts the async page openings.
    class PvpMain : MonoBehaviour
    {
        public int Async;
        void OpenPvpAsync() { Async++; }
    }

    /// MainUIPanel with the guide driver, its click cover (arrow beside it) and NPC dialog, both hidden, as the main UI holds them.
    static GuideGlobalMgr_bw Driver()
    {
        GameObject ui = new GameObject("MainUIPanel");
        GuideIcon_bw icon = Child(ui, "GuideIcon").AddComponent<GuideIcon_bw>();
        icon._transform = Child(icon.gameObject, "Arrow").transform;
        icon._left = Child(icon.gameObject, "Left");
        icon._down = Child(icon.gameObject, "Down");
        icon._right = Child(icon.gameObject, "Right");
        icon._labRight = icon._right.AddComponent<UILabel>();
        GameObject cover = Child(ui, "GuideClick");
        cover.AddComponent<BoxCollider>();
        // The cover and skip button start hidden; a pop-up that points at a button shows them.
        cover.SetActive(false);
        GuideClick_bw click = cover.AddComponent<GuideClick_bw>();
        click._GuideIcon = icon;
        click.SkipBtn = Child(ui, "Skip");
        click.SkipBtn.SetActive(false);
        GameObject npc = Child(ui, "GuideNpc");
        npc.SetActive(false);
        GuideNpcDialog_bw dialog = npc.AddComponent<GuideNpcDialog_bw>();
        dialog._GuideLbl = Child(npc, "Text").AddComponent<UILabel>();
        dialog._NameLbl = Child(npc, "Name").AddComponent<UILabel>();
        dialog._NpcHeadTex = Child(npc, "Head").AddComponent<UITexture>();
        // The head texture needs a material, because the NPC dialog sets the NPC head as that
        // material's main texture.
        dialog._NpcHeadTex.material = new Material();
        return Add<GuideGlobalMgr_bw>(ui, g => { g._GuideBtnClick = click; g._GuideNpcDialog = dialog; });
    }

    [Fact] // guide-1
    public void DriverOpensTheButtonsOfAcceptedQuestsAndRetriesThePendingPopUpEachFrame()
    {
        // Accepted quest 1001 is what the bag button opening in this test is tied to.
        Game.QuestMgr.HasAcceptQuestList.Add(1001);
        GuideGlobalMgr_bw driver = Driver();
        GameObject hide = Child(driver.gameObject, "HideArea");
        hide.transform.localPosition = new Vector3(1000, -1000, 0);
        GameObject bar = Child(driver.gameObject, "BottomH");
        GameObject bag = Child(bar, "BagBtn");
        MainCrossBtnMgr_bw cross = Add<MainCrossBtnMgr_bw>(bar, m => { m._BtnList = new[] { new CrossBtnGO_bw { _Btn = bag } }; m._HideArea = hide.transform; });
        Add<CityHallMgr_bw>(Child(driver.gameObject, "Hall"), h => h._BottomH = cross);
        // Pop-up 102 points at SkillBtn, which does not exist yet, so it stays pending.
        Game.GuideMgr.PopUp(102);

        EngineHost.Step();
        Assert.True(bag.activeSelf);
        Assert.True(Game.GuideMgr.CheckBtnActived_bw("BagBtn"));
        // After the first frame, the bag button is open but the cover is still hidden because no
        // SkillBtn exists.
        Assert.False(driver._GuideBtnClick.gameObject.activeSelf);
        // Creating the target lets the pending pop-up succeed on the next frame's retry.
        new GameObject("SkillBtn");
        EngineHost.Step();

        Assert.True(driver._GuideBtnClick.gameObject.activeSelf);
        Assert.Equal("点这里", driver._GuideBtnClick._GuideIcon._labRight.text);
    }

    [Fact] // guide-2
    public void OpenButtonPopUpOpensItsButtonInTheHallBarTheUnlockRowNames()
    {
        GuideGlobalMgr_bw driver = Driver();
        // One frame runs the driver's start before the bar and hall are added.
        EngineHost.Step();
        GameObject bar = Child(driver.gameObject, "RightTopH");
        GameObject task = Child(bar, "TaskBtn");
        task.SetActive(false);
        SimpleBtnMgr_bw simple = Add<SimpleBtnMgr_bw>(bar, m => m._BtnList = new[] { new SimpleBtnGO_bw { _Btn = task, _Size = 60 } });
        Add<CityHallMgr_bw>(Child(driver.gameObject, "Hall"), h => h._RightTopH = simple);

        Game.GuideMgr.PopUp(104);

        Assert.True(task.activeSelf);
        // A 60-wide button is placed at x -60.
        Assert.Equal(-60f, task.transform.localPosition.x);
        Assert.True(Game.GuideMgr.CheckBtnActived_bw("TaskBtn"));
        // The pop-up is finished at once, so no pending pop-up remains (-1).
        Assert.Equal(-1, Game.GuideMgr._CurPopUpInfo);
    }

    [Fact] // guide-3
    public void GuidedCopyMarksTheMissionCopyAndClicksTheHiddenOutButton()
    {
        GuideGlobalMgr_bw driver = new GameObject("MainUIPanel").AddComponent<GuideGlobalMgr_bw>();
        driver._GHOut = new GameObject("GHOut");
        Clicked outBtn = driver._GHOut.AddComponent<Clicked>();
        // The out button starts hidden; the driver still sends it one click, and it stays hidden.
        driver._GHOut.active = false;

        // Entering guided copy 5 marks it as a mission copy in BattleSysMgr.
        driver.EnterBattle_bw(5);

        Assert.Equal(5, Game.BattleSysMgr.GuideCopy);
        Assert.Equal(CopyGuideType.Mission, Game.BattleSysMgr.GuideType);
        Assert.Equal(1, outBtn.Count);
        Assert.False(driver._GHOut.active);
    }

    [Fact] // guide-4
    public void NpcTalkShowsTheOpenDialogOrSendsTheNpcToTheDiscussButton()
    {
        GuideGlobalMgr_bw driver = new GameObject("MainUIPanel").AddComponent<GuideGlobalMgr_bw>();
        driver._DiscussCenter = new GameObject("DiscussCenter");
        driver._GHDiscuss = new GameObject("GHDiscuss");
        Discuss discuss = driver._GHDiscuss.AddComponent<Discuss>();
        driver._GHDiscuss.active = false;
        driver._NPCDialog = new GameObject("NPCDialog").AddComponent<NPCDialogMgr_bw>();
        driver._NPCDialog._NameLbl = Child(driver._NPCDialog.gameObject, "Name").AddComponent<UILabel>();
        driver._NPCDialog._NpcHeadTex = Child(driver._NPCDialog.gameObject, "Head").AddComponent<UITexture>();
        driver._NPCDialog._NpcHeadTex.material = new Material();

        // While the discuss center is active, the call only fills the NPC dialog and sends nothing
        // to the discuss button.
        driver.OpenDiscussCenter(1);
        Assert.Equal("村长", driver._NPCDialog._NameLbl.text);
        Assert.Equal(0, discuss.Npc);
        // Once the center is inactive, the same call sends NPC id 1 to the hidden discuss button
        // instead.
        driver._DiscussCenter.active = false;
        driver.OpenDiscussCenter(1);

        Assert.Equal(1, discuss.Npc);
        Assert.False(driver._GHDiscuss.active);
    }

    [Fact] // guide-5 (GuideIcon_bw)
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
        // The right-hand arrow part starts hidden; the pop-up shows it with its text.
        icon._right.SetActiveRecursively(false);
        BeginnerGuideMgr.OnShowBeginnerGuideTex show = pop => icon.Open_bw(pop, target.transform);
        // The handler receives the pop-up and opens the arrow beside target; it is removed after
        // the frame, so the shared guide manager keeps no reference to it.
        Game.GuideMgr.ShowBeginnerGuideTex += show;

        Game.GuideMgr.PopUp(102);
        EngineHost.Step();
        Game.GuideMgr.ShowBeginnerGuideTex -= show;

        Assert.True(icon._right.active);
        Assert.Equal("点这里", icon._labRight.text);
        // The arrow is placed at the target's position moved by (15, -20): (100, 50) becomes (115,
        // 30).
        Assert.Equal(new Vector3(115, 30, 0), icon._transform.localPosition);
        icon.HideArrow_bw();
        Assert.False(icon._right.active);
    }

    [Fact] // guide-5 (GuideClick_bw)
    public void ClickCoverSitsOverTheTargetPassesTheClickOnAndEndsTheStep()
    {
        GuideGlobalMgr_bw driver = Driver();
        GuideClick_bw click = driver._GuideBtnClick;
        GameObject target = new GameObject("SkillBtn");
        target.transform.localPosition = new Vector3(100, 50, 0);
        // The cover's collider takes the target's collider size times its scale: 80 x 40 scaled by
        // (2, 1) becomes 160 x 40.
        target.transform.localScale = new Vector3(2, 1, 1);
        target.AddComponent<BoxCollider>().size = new Vector3(80, 40, 0);
        Clicked skill = target.AddComponent<Clicked>();
        // With SkipPopUp set, the skip button shows alongside the cover.
        Game.GuideMgr.SkipPopUp = 1;

        Game.GuideMgr.PopUp(102);
        EngineHost.Step();
        Assert.Equal(new Vector3(160, 40, 0), click.GetComponent<BoxCollider>().size);
        Assert.Equal(new Vector3(100, 50, 0), click.transform.localPosition);
        Assert.True(click.SkipBtn.activeSelf);
        Assert.True(click._GuideIcon._right.activeSelf);
        // One click on the cover reaches the target once, then hides the arrow, the cover and the
        // skip button.
        click.SendMessage("OnClick");

        Assert.Equal(1, skill.Count);
        Assert.False(click._GuideIcon._right.activeSelf);
        Assert.False(click.gameObject.activeSelf || click.SkipBtn.activeSelf);
    }

    [Fact] // guide-5 (GuideClick_bw, PvP page)
    public void PvpPopUpCoversTheAsyncPageCornerAndOpensThatPage()
    {
        GuideClick_bw click = Driver()._GuideBtnClick;
        PvpMain pvp = new GameObject("PVPMain").AddComponent<PvpMain>();

        Game.GuideMgr.PopUp(105);
        EngineHost.Step();
        // Pop-up 105 uses a fixed 400 x 300 cover at (-240, 160) instead of a target's collider.
        Assert.Equal(new Vector3(400, 300, 0), click.GetComponent<BoxCollider>().size);
        Assert.Equal(new Vector3(-240, 160, 0), click.transform.localPosition);
        Assert.Equal("挑战", click._GuideIcon._labRight.text);
        // The click calls OpenPvpAsync on the object named PVPMain, once.
        click.SendMessage("OnClick");

        Assert.Equal(1, pvp.Async);
        Assert.False(click.gameObject.activeSelf);
    }

    [Fact] // guide-6
    public void NpcDialogSpeaksItsPlotLinesThroughTheCoverThenGoesToTheNextPopUp()
    {
        // The player's name is shown on the player's own dialog lines.
        Game.ClientRoleInfo = new socket_struct.StructRoleInfo { role_name = "Amy" };
        Texture2D head = new Texture2D();
        // The head texture is loaded from "Tex/npc1" and must be registered before the pop-up asks
        // for it.
        EngineHost.RegisterAsset("Tex/npc1", head);
        GuideGlobalMgr_bw driver = Driver();
        GuideNpcDialog_bw dialog = driver._GuideNpcDialog;
        new GameObject("SkillBtn");

        // Pop-up 103 opens the NPC dialog at once, showing the first plot line with the NPC's name
        // and head.
        Game.GuideMgr.PopUp(103);
        Assert.Equal(new[] { "村长", "跟我来" }, new[] { dialog._NameLbl.text, dialog._GuideLbl.text });
        Assert.Same(head, dialog._NpcHeadTex.material.mainTexture);
        // Each click on the cover moves to the next line; the second line is spoken by the player.
        driver._GuideBtnClick.SendMessage("OnClick");
        Assert.Equal(new[] { "Amy", "好的" }, new[] { dialog._NameLbl.text, dialog._GuideLbl.text });
        // After the last line the dialog closes and the next pop-up, aimed at SkillBtn, opens its
        // arrow.
        driver._GuideBtnClick.SendMessage("OnClick");

        Assert.False(dialog.gameObject.activeSelf);
        Assert.Equal("点这里", driver._GuideBtnClick._GuideIcon._labRight.text);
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

        // A box that is already open is replaced, not stacked: only one hint box is left under the
        // hall.
        new BeginnerGuideHintBox_bw().Show("旧", "旧", "", "", hall);
        EngineHost.Step();
        Game.GuideMgr.PopUp(101);
        EngineHost.Step();
        Game.GuideMgr.BeginnerGuideStepOver -= onOver;

        // Assert.Single also proves the old box was removed.
        GameObject box = Assert.Single(hall.GetComponentsInChildren<UIBeginnerGuideHint_bw>()).gameObject;
        UIBeginnerGuideHint_bw hint = box.GetComponent<UIBeginnerGuideHint_bw>();
        Assert.Equal(new Vector3(0, 0, -10), box.transform.localPosition);
        Assert.Equal("提示", hint._TitleLbl.text);
        Assert.Equal("打开背包换上更好的装备", hint._RewardTxt.text);
        Assert.Equal("icon_bag", hint._BGSprite.spriteName);
        Assert.False(hint._ItemInfo.gameObject.activeSelf);
        // One frame after showing, the title's alpha is just above zero, so the box is fading in.
        Assert.InRange(hint._TitleLbl.color.a, 0.01f, 0.2f);
        // Showing the hint box ends the guide step, so the step-over event fires once.
        Assert.Equal(1, over);
    }

    [Fact] // guide-8
    public void ClickedHintBoxClicksItsButtonsInTurnThenGoes()
    {
        HintBoxPrefab();
        GameObject hall = new GameObject("GameHallUI(Clone)");
        Clicked bag = new GameObject("BagBtn").AddComponent<Clicked>();
        Clicked close = new GameObject("CloseBtn").AddComponent<Clicked>();
        // The button list is comma-separated, and its names are clicked one per turn.
        new BeginnerGuideHintBox_bw().Show("背包", "提示", "icon_bag", "BagBtn,CloseBtn", hall);
        GameObject box = hall.transform.GetChild(0).gameObject;

        box.SendMessage("ClickButton");
        // After 16 frames the first button has been clicked and the title has faded out to alpha
        // 0.
        EngineHost.Run(16);
        Assert.Equal(new[] { 1, 0 }, new[] { bag.Count, close.Count });
        Assert.Equal(0f, box.GetComponent<UIBeginnerGuideHint_bw>()._TitleLbl.color.a);
        // The second button follows 15 frames later.
        EngineHost.Run(15);
        Assert.Equal(new[] { 1, 1 }, new[] { bag.Count, close.Count });
        // After 15 more frames the box is destroyed, and no button is clicked twice.
        EngineHost.Run(15);

        Assert.True(box == null);
        Assert.Equal(new[] { 1, 1 }, new[] { bag.Count, close.Count });
    }

    [Fact] // guide-8, a scene link
    public void HintBoxWithASceneLinkLoadsThatScene()
    {
        HintBoxPrefab();
        GameObject hall = new GameObject("GameHallUI(Clone)");
        // A "Scene:" entry loads the named scene instead of clicking a button.
        new BeginnerGuideHintBox_bw().Show("竞技场", "提示", "icon_pvp", "Scene:PVPScene", hall);
        GameObject box = hall.transform.GetChild(0).gameObject;

        box.SendMessage("ClickButton");
        EngineHost.Run(16);

        // The scene change goes through Game.NextScene and the feature-system client status.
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
        // This click moves the cross button's buttons out, so Inside is false before the box runs.
        cross.SendMessage("OnClick");
        Clicked bag = new GameObject("BagBtn").AddComponent<Clicked>();
        // The cross button is listed first but is skipped while its buttons are out; clicking it
        // would move them back in.
        new BeginnerGuideHintBox_bw().Show("背包", "提示", "icon_bag", "CrossBtn,BagBtn", hall);
        GameObject box = hall.transform.GetChild(0).gameObject;

        box.SendMessage("ClickButton");
        // After 16 frames the cross is still out and the bag has not been clicked, so the skipped
        // cross still takes up the first turn.
        EngineHost.Run(16);
        Assert.False(cross.Inside);
        Assert.Equal(0, bag.Count);
        // The bag button gets its click in the second turn, 15 frames later.
        EngineHost.Run(15);

        Assert.False(cross.Inside);
        Assert.Equal(1, bag.Count);
    }
}
