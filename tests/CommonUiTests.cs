/*
 * Tests the common UI components against a scripted engine host. Each test builds only the objects
 * and prefabs a component reads, then drives it by calling its methods, sending NGUI-style
 * messages and stepping frames. It then checks labels, transforms, colours, active flags and
 * destruction. The constructor resets the host to a 960 by 640 screen, points resource loading at
 * the copied Resources folder and loads the data tables. Dispose resets the host again, so static
 * host state and resolution do not leak into the next test. The Label, Child, Button and Add
 * helpers come through the static TestScene import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;
using static TestScene;

// commonui: message boxes, notice boxes, tweens, money labels, screen fit, drag cursor and list.
// The host builds only the objects each job's code reads; clicks and presses come as NGUI sends them.
public class CommonUiTests : IDisposable
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// xUnit builds a fresh instance for every test, so this setup runs before each test. The reset
    /// must come first: setting the resources root and loading the data tables on a host that is
    /// later reset would lose them.
    /// </summary>
    public CommonUiTests()
    {
        EngineHost.Reset();
        Screen.SetResolution(960, 640, true);
        EngineHost.ResourcesRoot = Root;
        ExlDataMgr.Instance.Init();
    }

    /// <summary>
    /// Runs after every test, including failing ones. It restores the default resolution because
    /// several tests change it and the screen is shared host state.
    /// </summary>
    public void Dispose()
    {
        EngineHost.Reset();
        Screen.SetResolution(960, 640, true);
    }

    /// What the callback objects of the scene receive.
    class Receiver : MonoBehaviour
    {
        /// <summary>
        /// Records, in arrival order, the name of each message that reaches this component. Tests
        /// compare the list with exact sequences, so a message delivered twice shows up as a
        /// failure.
        /// </summary>
        public List<string> Got = new List<string>();
        void OnMessageBoxClickOK() { Got.Add("OK"); }
        void OnMessageBoxClickCancel() { Got.Add("Cancel"); }
        void TweenColorEnd() { Got.Add("TweenColorEnd"); }
        void OnClick() { Got.Add("OnClick"); }
    }

    /// <summary>
    /// Registers a factory rather than an instance, so every Show call gets a fresh box. The
    /// starting position (5,7,0) and the OK button's (80,-60,0) let the tests see which coordinates
    /// the box code keeps and which it overwrites. Each button forwards its click to the box's
    /// OnClickOK or OnClickCancel.
    /// </summary>
    static void MessageBoxPrefab()
    {
        EngineHost.RegisterPrefab(MessageBox.mMBPrefabPath, () =>
        {
            GameObject box = new GameObject("MessageBox");
            box.transform.localPosition = new Vector3(5, 7, 0);
            UIMessageBoxController c = box.AddComponent<UIMessageBoxController>();
            c.m_LabelMessage = Label(box, "Message");
            c.m_OkBtn = Child(box, "OkBtn").AddComponent<UIImageButton>();
            c.m_OkBtn.transform.localPosition = new Vector3(80, -60, 0);
            c.m_CancelBtn = Child(box, "CancelBtn").AddComponent<UIImageButton>();
            Button(c.m_OkBtn.gameObject, box, "OnClickOK");
            Button(c.m_CancelBtn.gameObject, box, "OnClickCancel");
            return box;
        });
    }

    /// <summary>
    /// The tag and the UIFade component are put on the root so the auto box can find an earlier box
    /// by tag and fade the new one in.
    /// </summary>
    static void AutoMessageBoxPrefab()
    {
        EngineHost.RegisterPrefab("PrefabN/UI/Common/AutoMessageBox", () =>
        {
            GameObject box = new GameObject("AutoMessageBox");
            box.tag = "AutoMessageBox";
            box.AddComponent<UIFade>();
            UIAwardBox award = box.AddComponent<UIAwardBox>();
            award.m_labelTitle = Label(box, "Title");
            award.m_labelAwardContent = Label(box, "Content");
            award.m_labelAutoCloseDesc = Label(box, "CloseDesc");
            return box;
        });
    }

    [Fact] // commonui-1
    public void MessageBoxButtonsCallTheDelegatesOrTheCallbackObject()
    {
        MessageBoxPrefab();
        GameObject ui = new GameObject("UI");
        List<string> calls = new List<string>();

        // Uses the delegate overload, so the clicks should go to these lambdas rather than to any
        // callback object.
        new MessageBox().Show("删除?", ui, () => calls.Add("ok"), () => calls.Add("cancel"));
        GameObject box = ui.transform.GetChild(0).gameObject;
        // One step lets the box finish its start-up work before its position and label are
        // checked.
        EngineHost.Step();
        // x and y stay at the prefab's 5 and 7, and only z is moved to -100 to put the box in
        // front.
        Assert.Equal(new Vector3(5, 7, -100), box.transform.localPosition);
        Assert.Equal("删除?", box.GetComponent<UIMessageBoxController>().m_LabelMessage.text);
        Assert.True(box.transform.Find("CancelBtn").gameObject.active);
        // The message is sent straight to the button, the way NGUI delivers a click, so the
        // button's forwarding to the box is part of what is tested.
        box.transform.Find("CancelBtn").gameObject.SendMessage("OnClick");
        EngineHost.Step();
        Assert.Equal(new[] { "cancel" }, calls);
        // Unity's overloaded == returns true for a destroyed object. This shows the cancel click,
        // plus one step for the deferred destroy, removed the box.
        Assert.True(box == null);

        Receiver cb = new GameObject("Shop").AddComponent<Receiver>();
        // The second box is the new first child of ui, because the first box has already been
        // destroyed.
        new MessageBox().Show("购买?", ui, cb.gameObject);
        ui.transform.GetChild(0).Find("OkBtn").gameObject.SendMessage("OnClick");
        // The OK click reaches the callback object as OnMessageBoxClickOK right away, with no
        // frame step in between.
        Assert.Equal(new[] { "OK" }, cb.Got);

        GameObject single = new MessageBox().ShowSingleBtn("背包已满", ui, () => calls.Add("ok"));
        EngineHost.Step();
        // With one button the box x is set to 0 instead of the prefab's 5.
        Assert.Equal(0f, single.transform.localPosition.x);
        Assert.False(single.transform.Find("CancelBtn").gameObject.active);
        // The OK button is moved to the centre (x 80 becomes 0) and keeps its y of -60.
        Assert.Equal(new Vector3(0, -60, 0), single.transform.Find("OkBtn").localPosition);
        single.transform.Find("OkBtn").gameObject.SendMessage("OnClick");
        // The single-button box has no cancel delegate, so only "ok" is appended after the earlier
        // "cancel".
        Assert.Equal(new[] { "cancel", "ok" }, calls);
    }

    [Fact] // commonui-2
    public void AutoMessageBoxReplacesTheOldBoxAndFadesTheNewOneIn()
    {
        AutoMessageBoxPrefab();
        GameObject ui = new GameObject("UI");

        // The first box is shown and stepped so it exists before the second Show has to deal with
        // it.
        new AutoMessageBox().Show("旧消息", "旧", ui);
        EngineHost.Step();
        new AutoMessageBox().Show("获得金币100", "奖励", ui);
        EngineHost.Step();

        // Only one child is left, so showing a new box removed the old one instead of stacking
        // both.
        Assert.Equal(1, ui.transform.childCount);
        GameObject box = ui.transform.GetChild(0).gameObject;
        UIAwardBox award = box.GetComponent<UIAwardBox>();
        Assert.Equal(-10f, box.transform.localPosition.z);
        Assert.Equal("奖励", award.m_labelTitle.text);
        Assert.Equal("获得金币100", award.m_labelAwardContent.text);
        foreach (UILabel label in box.GetComponentsInChildren<UILabel>())
        {
            // One step after showing, each label's alpha is only just above zero, which shows the
            // fade-in has started from transparent.
            Assert.InRange(label.color.a, 0.01f, 0.2f);
            // Every label's colour tween reports back to the box root, so the fade's end message
            // reaches the box components.
            Assert.Same(box, label.GetComponent<TweenColor>().eventReceiver);
        }
    }

    [Fact] // commonui-3
    public void AwardBoxCountsDownAndGoesAtTheFadeEndOrWhenHidden()
    {
        GameObject box = new GameObject("AwardBox");
        UIAwardBox award = box.AddComponent<UIAwardBox>();
        award.m_labelTitle = Label(box, "Title");
        award.m_labelAwardContent = Label(box, "Content");
        award.m_labelAutoCloseDesc = Label(box, "CloseDesc");

        // The box is driven directly, without a prefab. The third argument is the auto-close time
        // in seconds.
        award.PutData2UI("奖励", "金币+100", 3f);
        EngineHost.Step();
        Assert.Equal("奖励", award.m_labelTitle.text);
        Assert.Equal("金币+100", award.m_labelAwardContent.text);
        // After one step, the countdown text already shows one less than the 3 passed in.
        Assert.Equal("2秒后自动关闭", award.m_labelAutoCloseDesc.text);
        EngineHost.Run(60);
        // Sixty steps are enough for the countdown to reach 0.
        Assert.Equal("0秒后自动关闭", award.m_labelAutoCloseDesc.text);

        // The end-of-fade message is what closes the box. The destroy takes effect on the next
        // step.
        box.SendMessage("TweenColorEnd");
        EngineHost.Step();
        Assert.True(box == null);

        GameObject hidden = new GameObject("AwardBox2");
        hidden.AddComponent<UIAwardBox>();
        // A box that is only deactivated, never faded, is destroyed on the next step as well.
        hidden.SetActive(false);
        EngineHost.Step();
        Assert.True(hidden == null);
    }

    [Fact] // commonui-4
    public void PressHidesTheSmallWindow()
    {
        GameObject wnd = new GameObject("SmallWnd");
        GameObject item = Child(wnd, "Item");
        GameObject backdrop = new GameObject("Backdrop");
        backdrop.AddComponent<DisplaySmallWnd_bw>()._SmallWnd = wnd;

        // A press on the backdrop (true means pressed down) hides the window it points at.
        backdrop.SendMessage("OnPress", true);

        Assert.False(wnd.activeSelf);
        // The child's own active flag is cleared too, so reactivating the window alone would not
        // show the item.
        Assert.False(item.activeSelf);
    }

    [Fact] // commonui-5
    public void IconMaterialIsMadeOnceAndRemadeAfterRemove()
    {
        // The manager is a process-wide singleton, so its cache is emptied at the start and end of
        // the test so no other test sees these materials.
        MaterialRenderMgr_bw mgr = Singleton<MaterialRenderMgr_bw>.Instance;
        mgr.RemoveAll_bw();
        Texture2D sword = new Texture2D(4, 4);
        Texture2D bg = new Texture2D(4, 4);
        EngineHost.RegisterAsset("Textures/UI/Icon/sword", sword);
        EngineHost.RegisterAsset("Textures/Bg/city", bg);
        UITexture tex = new GameObject("Icon").AddComponent<UITexture>();

        // A bare name is looked up under Textures/UI/Icon, which is why the texture registered at
        // "Textures/UI/Icon/sword" is returned.
        Material m = mgr.ObtainTextureMaterial_bw("sword", tex);
        Assert.Equal("Unlit/Transparent Colored", m.shader.name);
        Assert.Same(sword, m.mainTexture);
        // A second request for the same name returns the cached material instead of building a new
        // one.
        Assert.Same(m, mgr.ObtainTextureMaterial_bw("sword", tex));
        // With true, the name is used as a full resource path, so the Bg texture is found without
        // the icon prefix.
        Assert.Same(bg, mgr.ObtainTextureMaterial_bw("Textures/Bg/city", tex, true).mainTexture);

        mgr.RemoveTextureMaterial_bw("sword");
        Material again = mgr.ObtainTextureMaterial_bw("sword", tex);
        // After one name is removed, the next request builds a new material.
        Assert.NotSame(m, again);
        mgr.RemoveAll_bw();
        // RemoveAll also empties the cache, so the material has to be built again.
        Assert.NotSame(again, mgr.ObtainTextureMaterial_bw("sword", tex));
        mgr.RemoveAll_bw();
    }

    [Fact] // commonui-6
    public void IconPositionsAnchorToScreenEdgesAtTheUiScale()
    {
        // 1440 by 960 is 1.5 times the 960 by 640 base, which the next assertion expects as the UI
        // root scale once the camera setup component starts.
        Screen.SetResolution(1440, 960, true);
        new GameObject("Camera").AddComponent<CameraSetupMgr_bw>();
        try
        {
            Assert.Equal(1.5f, CameraSetupMgr_bw._uiRootScale);
            // The arguments are x offset 10, y offset 20, width 100, height 60. The expected x is
            // (10*1.5 + 100*1.5/2) = 90 pixels from the left. The expected y is 960 - (20*1.5 +
            // 60*1.5/2) = 885. Both are divided by the screen size.
            Vector2 topLeft = GUTextureHandler_bw.GetPosition_bw(GUITextureDrawType_bw.TOP | GUITextureDrawType_bw.LEFT, 10, 20, 100, 60);
            Assert.Equal(90f / 1440f, topLeft.x, 5);
            Assert.Equal(885f / 960f, topLeft.y, 5);
            Vector2 bottomRight = GUTextureHandler_bw.GetPosition_bw(GUITextureDrawType_bw.BOTTOM | GUITextureDrawType_bw.RIGHT, 10, 20, 100, 60);
            // The same distances measured from the right and bottom edges: 1440 - 90 = 1350 and 30
            // + 45 = 75.
            Assert.Equal(1350f / 1440f, bottomRight.x, 5);
            Assert.Equal(75f / 960f, bottomRight.y, 5);
            // With no edge flags the position is the screen centre, whatever the offsets and size
            // are.
            Assert.Equal(new Vector2(0.5f, 0.5f), GUTextureHandler_bw.GetPosition_bw(GUITextureDrawType_bw.NONE, 10, 20, 100, 60));

            Matrix4x4 before = GUI.matrix;
            GUTextureHandler_bw.ScaleTx2DDraw_bw(new Texture2D(64, 64), 100, 100, 32, 32, 2f);
            GUTextureHandler_bw.RotateTx2DDraw_bw(new Texture2D(64, 64), 100, 100, 32, 32, 45f);
            // Both draws must put GUI.matrix back as they found it, or every later OnGUI draw
            // would be scaled or rotated.
            Assert.Equal(before, GUI.matrix);
        }
        finally
        {
            // The scale is a static field that the camera component set, so it is put back even if
            // an assertion fails.
            CameraSetupMgr_bw._uiRootScale = 1f;
        }
    }

    [Fact] // commonui-9
    public void PanelsStackInFrontOfTheCityAndCloseTogether()
    {
        GameObject global = new GameObject("Global");
        GameObject bg = Child(global, "BgSprite");
        TweenColor fade = bg.AddComponent<TweenColor>();
        fade.enabled = false;
        Global g = global.AddComponent<Global>();
        g._BgSprite = bg.AddComponent<UISprite>();
        g._JingDu = Child(global, "JingDu").AddComponent<UISlider>();
        global.AddComponent<BundleDownLoadControl>();
        GameObject city = new GameObject("City");
        city.AddComponent<GameCityMgr_bw>();
        GameObject cityUI = Child(city, "MainUIPanel");
        // One step lets the global, download and city components start before the panel controller
        // looks for them.
        EngineHost.Step();

        EngineHost.RegisterPrefab("PrefabN/UI/MainPanel", () => new GameObject("MainPanel"));
        EngineHost.RegisterPrefab("PrefabN/UI/Bag", () => new GameObject("Bag"));
        EngineHost.RegisterPrefab("PrefabN/UI/Shop", () =>
        {
            GameObject shop = new GameObject("Shop");
            Child(shop, "ShopTab").AddComponent<Receiver>();
            return shop;
        });
        // The main panel path and depth are set before the component starts, so it opens the main
        // panel as its first child.
        UICommonCtrl ctrl = Add<UICommonCtrl>(new GameObject("UICommon"), c =>
        {
            c.mMainUIPanel = "PrefabN/UI/MainPanel";
            c.mMainUIPanelDepth = 10;
        });
        // The main panel depth of 10 becomes a z of -10.
        Assert.Equal(-10f, ctrl.transform.GetChild(0).localPosition.z);

        ctrl.OpenNewPanelPrefab_bw("PrefabN/UI/Bag");
        ctrl.OpenNewPanelPrefab_bw("PrefabN/UI/Shop");
        // The panels opened later sit at -101 and then -151, so each new panel is placed 50
        // further forward than the one before.
        Assert.Equal(-101f, ctrl.transform.GetChild(1).localPosition.z);
        Assert.Equal(-151f, ctrl.transform.GetChild(2).localPosition.z);
        Assert.Equal(2, ctrl.PanelCount);
        // The main panel does not count, so PanelCount is 2. Opening panels hides the city's main
        // UI.
        Assert.False(cityUI.activeSelf);

        ctrl.SelectTabBtnInCurPanel("ShopTab");
        Receiver tab = ctrl.transform.GetChild(2).Find("ShopTab").GetComponent<Receiver>();
        // Selecting a tab does not click it at once. The OnClick is sent on the next step.
        Assert.Empty(tab.Got);
        EngineHost.Step();
        Assert.Equal(new[] { "OnClick" }, tab.Got);

        // Passing null closes every opened panel. The main panel stays, which leaves one child and
        // a count of 0.
        ctrl.RemoveOpenedPanel_bw(null);
        EngineHost.Step();
        Assert.Equal(1, ctrl.transform.childCount);
        Assert.Equal(0, ctrl.PanelCount);
        // Closing the last opened panel shows the city UI again.
        Assert.True(cityUI.activeSelf);
    }

    [Fact] // commonui-11
    public void ColourStepsPlayInTurnThenTheObjectHides()
    {
        GameObject go = new GameObject("Flash");
        UISprite sprite = go.AddComponent<UISprite>();
        UITweenColor tween = go.AddComponent<UITweenColor>();
        tween.m_Duration = 1f;
        tween.m_ColorList = new[]
        {
            new PaintRange_bw { _StartColor = Color.red, _EndColor = Color.green },
            new PaintRange_bw { _StartColor = Color.green, _EndColor = Color.blue },
        };
        // The object starts inactive so the test can check that starting the colour steps
        // activates it.
        go.SetActive(false);
        List<int> steps = new List<int>();

        // The callback gets the 1-based number of each step as it ends.
        tween.StartPaintColor_bw(steps.Add);
        Assert.True(go.activeSelf);
        EngineHost.Run(20);
        // Twenty steps cover the first one-second range, red to green. Blue and green both above
        // zero show the second range has begun from green.
        Assert.Equal(new[] { 1 }, steps);
        Assert.True(sprite.color.b > 0f && sprite.color.g > 0f);
        EngineHost.Run(20);
        Assert.Equal(new[] { 1, 2 }, steps);
        Assert.Equal(Color.blue, sprite.color);
        // At the end of the last range the sprite is left at its final colour and the object is
        // hidden.
        Assert.False(go.activeSelf);

        tween.m_EndColorClear = false;
        // With the end clearing turned off, a replay with no callback leaves the object shown.
        // Passing null for the callback must not throw.
        tween.StartPaintColor_bw(null);
        EngineHost.Run(40);
        Assert.True(go.activeSelf);
        Assert.Equal(Color.blue, sprite.color);
    }

    [Fact] // commonui-12
    public void ScalePopsToTheFirstSizeThenSettlesOnTheSecond()
    {
        GameObject go = new GameObject("Pop");
        UITweenScale pop = go.AddComponent<UITweenScale>();
        pop.m_To = new Vector3(2, 2, 1);
        pop.m_DurationTo = 0.5f;
        pop.m_ToTo = new Vector3(1, 1, 1);
        pop.m_DurationToTo = 0.5f;

        pop.StartTweenScale_bw();
        // Fifteen steps cover the first half-second tween, so the scale has reached about 2.
        EngineHost.Run(15);
        Assert.Equal(2f, go.transform.localScale.x, 1);
        EngineHost.Run(30);

        Assert.Equal(new Vector3(1, 1, 1), go.transform.localScale);
        // The second tween settles at exactly 1 and then the tween component is disabled, so it
        // stops changing the scale.
        Assert.False(go.GetComponent<TweenScale>().enabled);
    }

    [Fact] // commonui-13
    public void FadeInHoldFadeOutThenTellTheObjectOnce()
    {
        GameObject hint = new GameObject("Hint");
        UIFade fade = hint.AddComponent<UIFade>();
        fade.m_FadeInInterval = 0.5f;
        fade.m_KeepVisableInterval = 1f;
        fade.m_FadeOutInterval = 0.5f;
        Receiver end = hint.AddComponent<Receiver>();
        UILabel[] labels = { Label(hint, "Text"), Label(hint, "Title") };

        // Showing starts every label at alpha 0, not just the first one.
        fade.ShowUI();
        Assert.All(labels, l => Assert.Equal(0f, l.color.a));
        EngineHost.Run(20);
        Assert.All(labels, l => Assert.Equal(1f, l.color.a));
        // Eight more steps fall inside the one-second hold, so the alpha stays at 1 and no end
        // message has been sent yet.
        EngineHost.Run(8);
        Assert.All(labels, l => Assert.Equal(1f, l.color.a));
        Assert.Empty(end.Got);
        EngineHost.Run(22);

        Assert.All(labels, l => Assert.Equal(0f, l.color.a));
        // After the fade-out the end message arrives once, on the same object as the fade.
        Assert.Equal(new[] { "TweenColorEnd" }, end.Got);
    }

    [Fact] // commonui-14
    public void TextTipRisesAHundredWhileFadingThenGoes()
    {
        EngineHost.RegisterPrefab("PrefabN/UI/TextTip", () =>
        {
            GameObject tip = new GameObject("TextTip");
            tip.AddComponent<UILabel>();
            tip.AddComponent<TextTip>();
            return tip;
        });
        GameObject uiRoot = new GameObject("UI Root");
        GameObject tips = Child(uiRoot, "Tips");
        // 2/640 is the usual NGUI root scale for a 640-high screen. The tip's expected scale is
        // read against it.
        uiRoot.transform.localScale = new Vector3(2f / 640f, 2f / 640f, 2f / 640f);

        // The tip is created under "Tips" from the prefab path, with the given text, colour and
        // start position.
        TextTip.Add("PrefabN/UI/TextTip", tips, "经验+100", Color.red, new Vector3(50, 20, 0));
        Transform t = tips.transform.GetChild(0);
        UILabel label = t.GetComponent<UILabel>();
        Assert.Equal("经验+100", label.text);
        Assert.Equal(Color.red, label.color);
        Assert.Equal(new Vector3(20, 20, 1), t.localScale);

        EngineHost.Run(31);
        Assert.Equal(50f, t.localPosition.x, 2);
        // About halfway through, y has gone from 20 to 70, which is half of the hundred it rises.
        // x stays at 50, and alpha is about half.
        Assert.Equal(70f, t.localPosition.y, 0);
        Assert.Equal(0.5f, label.color.a, 1);
        // Only alpha fades. The red channel keeps its value.
        Assert.Equal(1f, label.color.r);
        EngineHost.Run(35);
        // Once the rise is over, the tip destroys itself and "Tips" is empty again.
        Assert.Equal(0, tips.transform.childCount);
    }

    [Fact] // commonui-15
    public void GoldShowsWanFromOneHundredThousandAndCoinShowsTheNumber()
    {
        UILabel goldLabel = Label(new GameObject("UI"), "Gold");
        Gold gold = Add<Gold>(new GameObject("GoldBox"), x => x.Lbl_Gold = goldLabel);
        // A new Gold shows 500 before any value is set.
        Assert.Equal("500", goldLabel.text);
        gold.Money = 99999;
        Assert.Equal("99999", goldLabel.text);
        gold.Money = 100000;
        // From 100000 up, the value is divided by 10000 and shown with 万. 1234567 becomes 123, so
        // the remainder is dropped, not rounded.
        Assert.Equal("10万", goldLabel.text);
        gold.Money = 1234567;
        Assert.Equal("123万", goldLabel.text);
        gold.Money = -5;
        // Negative amounts show as 0, for gold and for coin alike.
        Assert.Equal("0", goldLabel.text);

        UILabel coinLabel = Label(new GameObject("UI2"), "Coin");
        Coin coin = Add<Coin>(new GameObject("CoinBox"), x => x.Lbl_Coin = coinLabel);
        Assert.Equal("0", coinLabel.text);
        coin.Money = 250000;
        // Coin never shortens large values.
        Assert.Equal("250000", coinLabel.text);
        coin.Money = -3;
        Assert.Equal("0", coinLabel.text);
    }

    [Fact] // commonui-16
    public void StaticTextAndScreenFitApplyOnceAndRemoveThemselves()
    {
        // The screen is set wider than the 960 base, but its height stays 640, so only widths
        // should grow.
        Screen.SetResolution(1136, 640, true);
        GameObject root = new GameObject("UI Root (2D)");
        root.transform.localScale = new Vector3(2f / 640f, 2f / 640f, 2f / 640f);
        Camera cam = Child(root, "Camera").AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 1f;

        UILabel ok = Label(root, "OkLabel");
        // AutoText takes its text from the loaded data tables by index. Index 4 has to give the
        // text checked below.
        Add<AutoText>(ok.gameObject, x => x.index = 4);
        GameObject banner = Child(root, "Banner");
        banner.transform.localScale = new Vector3(100, 50, 1);
        banner.AddComponent<AutoSize>();
        GameObject button = Child(root, "Button");
        BoxCollider box = button.AddComponent<BoxCollider>();
        box.size = new Vector3(100, 50, 1);
        button.AddComponent<AutoColliderSize>();
        GameObject mask = Child(root, "Mask");
        BoxCollider full = mask.AddComponent<BoxCollider>();
        mask.AddComponent<FullScreenCllider>();
        // One step runs every start-up component. Each applies its change once and then removes
        // itself.
        EngineHost.Step();

        Assert.Equal("确定", ok.text);
        // 100 times 1136/960 gives about 118.33. The width grows with the screen width, and the
        // height of 50 stays the same.
        Assert.Equal(118.33f, banner.transform.localScale.x, 1);
        Assert.Equal(50f, banner.transform.localScale.y, 1);
        Assert.Equal(118.33f, box.size.x, 1);
        Assert.Equal(50f, box.size.y, 1);
        // The full-screen collider takes the screen size in pixels, 1136 by 640.
        Assert.Equal(1136f, full.size.x);
        Assert.Equal(640f, full.size.y);
        Assert.Null(ok.GetComponent<AutoText>());
        Assert.Null(banner.GetComponent<AutoSize>());
        Assert.Null(button.GetComponent<AutoColliderSize>());
        Assert.Null(mask.GetComponent<FullScreenCllider>());
    }

    [Fact] // commonui-17
    public void NameAndValueLabelsAreSetAndShownOrHidden()
    {
        GameObject row = new GameObject("AttrRow");
        UISetNameValue set = row.AddComponent<UISetNameValue>();
        set.m_LabelName = Label(row, "Name");
        set.m_LabelValue = Label(row, "Value");

        set.UpdateNameInfo_bw("攻击", "120");
        // The setter hides the value label. The name label is checked again after showing so both
        // directions are covered.
        set.SetVisible_bw = false;

        Assert.Equal("攻击", set.m_LabelName.text);
        Assert.Equal("120", set.m_LabelValue.text);
        Assert.False(set.m_LabelValue.gameObject.activeSelf);
        set.SetVisible_bw = true;
        Assert.True(set.m_LabelName.gameObject.active);
    }

    [Fact] // commonui-18
    public void DragCursorCarriesTheSpriteUnderTheMouse()
    {
        UIAtlas atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
        // Only these names are in the atlas. The frames of a named animation have to follow the
        // name+number_index pattern, as "fire2_0" does.
        foreach (string name in new[] { "sword", "fire2_0", "fire2_1", "ice1_0" })
        {
            atlas.spriteList.Add(new UIAtlas.Sprite { name = name });
        }
        GameObject cursor = new GameObject("DragCursor");
        UISprite sprite = cursor.AddComponent<UISprite>();
        cursor.AddComponent<UISpriteAnimationEX_bw>();
        UISprite power = Child(cursor, "ShenLi").AddComponent<UISprite>();
        cursor.AddComponent<UIDragCursor_bw>();
        Assert.False(cursor.activeSelf);
        // After start-up the cursor is hidden and its sprite is drawn at depth 100.
        Assert.Equal(100, sprite.depth);

        Input.mousePosition = new Vector3(600, 400, 0);
        UIDragCursor_bw.Set(atlas, "sword");
        Assert.True(cursor.activeSelf);
        Assert.Equal("sword", UIDragCursor_bw.GetSliderSpriteName_bw());
        // The mouse at (600,400) minus the centre (480,320) of the 960 by 640 screen gives
        // (120,80).
        Assert.Equal(new Vector3(120, 80, 0), cursor.transform.localPosition);
        Input.mousePosition = new Vector3(100, 50, 0);
        EngineHost.Step();
        // The cursor follows the mouse every step: (100,50) minus (480,320) gives (-380,-270).
        Assert.Equal(new Vector3(-380, -270, 0), cursor.transform.localPosition);

        UIDragCursor_bw.UpdatePowerSprite_bw("power1");
        Assert.Equal("power1", power.spriteName);
        // A null name hides the power sprite instead of clearing its name.
        UIDragCursor_bw.UpdatePowerSprite_bw(null);
        Assert.False(power.gameObject.activeSelf);
        // Name "fire" and number 2 select the frames starting with "fire2_". The sprite shows the
        // first frame right away.
        UIDragCursor_bw.UpdateAnim_bw("fire", 2, 10);
        Assert.Equal("fire2_0", sprite.spriteName);
        UIDragCursor_bw.SetLock();
        // While locked, the animation does not move past the first frame even after ten steps.
        EngineHost.Run(10);
        Assert.Equal("fire2_0", sprite.spriteName);
        UIDragCursor_bw.SetClear();
        Assert.Equal("", sprite.spriteName);
        UIDragCursor_bw.SelfUnActive_bw();
        Assert.False(cursor.activeSelf);
    }

    [Fact] // commonui-19
    public void TimedItemsAskServerTimeOnShowAndEveryHalfMinute()
    {
        // Port 0 lets the system pick a free port, which Start returns. The empty scenario gives
        // the server no scripted replies.
        Server server = new Server(new Scenario("{}"));
        int port = server.Start(0);
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)port, null);
        try
        {
            // Connecting happens in the background, so the test polls for up to about five seconds
            // before going on.
            for (int i = 0; i < 500 && !Game.ClientNetWork.IsConnected(); i++)
            {
                Thread.Sleep(10);
            }
            // Waits up to about a second for at least n requests, then checks the count is exactly
            // n, so one extra request also fails.
            Func<int, bool> received = n =>
            {
                for (int i = 0; i < 100 && server.Received().Count < n; i++)
                {
                    Thread.Sleep(10);
                }
                return server.Received().Count == n;
            };

            new GameObject("TimeItemBag").AddComponent<TimeItemControl>();
            // The control sends one server-time request as soon as it starts.
            Assert.True(received(1));
            EngineHost.Run(880);
            // No second request during the first 880 steps. Thirty more steps must bring exactly
            // one more.
            Assert.True(received(1));
            EngineHost.Run(30);
            Assert.True(received(2));
            Assert.All(server.Received(), r => Assert.Equal(C2S_ActionEnumEnum.C2S_GAIN_SERVER_TIME_REQ, r.MsgId));
        }
        finally
        {
            // Closing the client before stopping the server keeps a live socket from outliving the
            // test.
            Game.ClientNetWork.SocketClose();
            server.Stop();
        }
    }

    [Fact] // commonui-20
    public void DepthFollowsHeightUpToTheWalkableTop()
    {
        GameObject map = new GameObject("NearMap");
        // TopMax caps the height that counts toward depth. _BaseDepth is where depth starts at y
        // 0.
        map.AddComponent<MoveArea_bw>().TopMax = 300f;
        map.AddComponent<NearMapArea_bw>()._BaseDepth = 1000;
        GameObject actor = new GameObject("Actor");
        EasyMotion2D.SpriteRenderer renderer = actor.AddComponent<EasyMotion2D.SpriteRenderer>();
        actor.AddComponent<UpdateDepth>();

        actor.transform.position = new Vector3(0, 120, 0);
        EngineHost.Step();
        // Depth is the base minus the height: 1000 - 120 = 880.
        Assert.Equal(880, renderer.depth);
        actor.transform.position = new Vector3(0, 500, 0);
        EngineHost.Step();
        // A height of 500 is capped at TopMax 300, which gives 1000 - 300 = 700.
        Assert.Equal(700, renderer.depth);
    }

    [Fact] // commonui-21
    public void RenderModeAssetIsLoadedOnceFromResources()
    {
        SpriteRenderModeStruct_bw first = new SpriteRenderModeStruct_bw();
        EngineHost.RegisterAsset("RenderModeSetting/RenderMode", first);

        Assert.Same(first, RenderModelAssetLoader_bw.GetRenderModeAsset_bw());
        EngineHost.RegisterAsset("RenderModeSetting/RenderMode", new SpriteRenderModeStruct_bw());
        // The first loaded asset is kept, so registering a different one at the same path has no
        // effect.
        Assert.Same(first, RenderModelAssetLoader_bw.GetRenderModeAsset_bw());
    }

    [Fact] // commonui-22
    public void DraggedListMovesOnlyVerticallyWithinItsRows()
    {
        Camera cam = new GameObject("Camera").AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 320f;
        cam.transform.position = new Vector3(0, 0, -10);
        GameObject panel = new GameObject("Panel");
        panel.AddComponent<UIPanel>();
        GameObject list = Child(panel, "List");
        // Six rows of height 50 with four visible allow a vertical offset from 0 to (6 - 4) * 50 =
        // 100.
        list.AddComponent<UIGrid>().cellHeight = 50f;
        GameObject item = null;
        for (int i = 0; i < 6; i++)
        {
            item = Child(list, "Item" + i);
            item.AddComponent<OnDragList_bw>()._Row = 4;
        }
        EngineHost.Step();
        // The drag code reads the last NGUI camera and hit point, so they are set before the
        // press.
        UICamera.lastCamera = cam;
        UICamera.lastHit = new RaycastHit { point = Vector3.zero };

        item.SendMessage("OnPress", true);
        UICamera.lastTouchPosition = new Vector2(500, 380);
        item.SendMessage("OnDrag", new Vector2(20, 60));
        EngineHost.Step();
        // The drag delta (20,60) moves the list up by 60. The x part is ignored.
        Assert.Equal(new Vector3(0, 60, 0), list.transform.localPosition);

        UICamera.lastTouchPosition = new Vector2(480, 520);
        item.SendMessage("OnDrag", new Vector2(0, 140));
        EngineHost.Step();
        // 60 + 140 = 200 is clamped to the largest offset, 100.
        Assert.Equal(new Vector3(0, 100, 0), list.transform.localPosition);

        UICamera.lastTouchPosition = new Vector2(480, 0);
        item.SendMessage("OnDrag", new Vector2(0, -520));
        EngineHost.Step();
        // 100 - 520 would go below zero, so the list stops at 0, its first row.
        Assert.Equal(new Vector3(0, 0, 0), list.transform.localPosition);
        item.SendMessage("OnPress", false);
    }
}
