// The host's part of the start, as Unity plays it: builds the objects of the first scene that the scripts
// read (the inspector references set here), registers the builders of the scenes the run loads, then runs
// the player loop one frame at a time and prints each step as it happens.
using System;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        LoadStart();

        string[] last = new string[0];
        for (int frame = 1; frame <= frames && !EngineHost.QuitRequested; frame++)
        {
            EngineHost.Step();
            string[] now = State();
            for (int i = 0; i < now.Length; i++)
            {
                if (i >= last.Length || now[i] != last[i])
                {
                    Console.WriteLine("[frame " + frame + "] " + now[i]);
                }
            }
            last = now;
            Thread.Sleep((int)(EngineHost.FixedStep * 1000));
        }
        Console.WriteLine(EngineHost.QuitRequested ? "quit" : "stopped after " + frames + " frames");
        return EngineHost.Errors.Count == 0 ? 0 : 1;
    }

    /// Registers the scenes and prefabs the run loads and loads the first scene, as the player does.
    internal static void LoadStart()
    {
        EngineHost.RegisterScene("Start", BuildStart);
        EngineHost.RegisterScene("LoginUI", BuildLoginUI);
        EngineHost.RegisterPrefab(MessageBox.mMBPrefabPath, BuildMessageBox);
        Application.LoadLevel("Start");
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// The first scene: one root object holding Global, BundleDownLoadControl and BackSoundMgr_bw,
    /// with the background sprite (its fade-in TweenColor waits disabled), the progress slider and the status label.
    static void BuildStart()
    {
        GameObject root = new GameObject("Global");
        GameObject bg = Child(root, "BgSprite");
        UISprite bgSprite = bg.AddComponent<UISprite>();
        TweenColor fade = bg.AddComponent<TweenColor>();
        fade.from = Color.black;
        fade.to = Color.white;
        fade.duration = 1f;
        fade.enabled = false;

        Global global = root.AddComponent<Global>();
        global._BgSprite = bgSprite;
        global._JingDu = Child(root, "JingDu").AddComponent<UISlider>();
        BundleDownLoadControl bundles = root.AddComponent<BundleDownLoadControl>();
        bundles.m_textLabel = Child(root, "Text").AddComponent<UILabel>();
        root.AddComponent<BackSoundMgr_bw>();
    }

    /// LoginUI: the UI root "Main" (message boxes go under it) holding the LoginMain_bw object.
    static void BuildLoginUI()
    {
        GameObject main = new GameObject("Main");
        Child(main, "LoginMain").AddComponent<LoginMain_bw>();
    }

    static GameObject BuildMessageBox()
    {
        GameObject box = new GameObject("MessageBox");
        UIMessageBoxController controller = box.AddComponent<UIMessageBoxController>();
        controller.m_LabelMessage = Child(box, "Message").AddComponent<UILabel>();
        controller.m_OkBtn = Child(box, "OkBtn").AddComponent<UIImageButton>();
        controller.m_CancelBtn = Child(box, "CancelBtn").AddComponent<UIImageButton>();
        return box;
    }

    /// What the run has reached, one line a step.
    static string[] State()
    {
        Global global = Global.Instance;
        TweenColor fade = global != null ? global._BgSprite.GetComponent<TweenColor>() : null;
        GameObject main = GameObject.Find("Main");
        UIMessageBoxController box = main != null ? main.GetComponentInChildren<UIMessageBoxController>() : null;
        return new string[]
        {
            "scene " + Application.loadedLevelName,
            "Global.Start: " + (global != null),
            "fade-in playing: " + (fade != null && fade.enabled),
            "progress: " + (global != null ? global._JingDu.sliderValue : 0f),
            "socket connected: " + Game.ClientNetWork.IsConnected(),
            "login-server address: " + (Game.GainLoginServerIP ? GameIpConfig_bw.LoginServerIp + ":" + GameIpConfig_bw.LoginServerPort : "not yet"),
            "message box: " + (box != null ? box.Message : "none"),
        };
    }
}
