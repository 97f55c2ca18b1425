using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// start (hot update): BundleDownLoadControl's update path with both loader flags 0, from the start run:
// StreamingAssets copied into the cache on the first run, the version file and bundles of a file:// folder.
public class HotUpdateTests : IDisposable
{
    /// <summary>
    /// A new GUID per test instance, so no two tests share server or resources files.
    /// </summary>
    readonly string _root = Path.Combine(Path.GetTempPath(), "hotupdate-" + Guid.NewGuid().ToString("N"));
    readonly string _server;
    /// <summary>
    /// The cache and StreamingAssets paths are fixed by the engine and shared by all tests, which
    /// is why the constructor empties both.
    /// </summary>
    readonly string _cache = Application.persistentDataPath;
    readonly string _streaming = Application.streamingAssetsPath;

    public HotUpdateTests()
    {
        _server = Path.Combine(_root, "server");
        EngineHost.Reset();
        Game.GainLoginServerIP = false;
        EngineHost.ResourcesRoot = Path.Combine(_root, "Resources");
        Write(EngineHost.ResourcesRoot, "ClientConfig.txt", "ResLoaderFlag=0\nDataLoaderFlag=0\nPlatform=0\nClientVersion=1.0.0.0\n" +
            "ServerVersionUrl=file://" + _server + "/version\n");
        foreach (string dir in new[] { _cache, _streaming })
        {
            // Directory.Delete throws when the folder is missing, so both folders must exist
            // before any test is built.
            Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
        }
        // the installed client: one UI bundle, the data bundle, their MD5 list and the depend list
        Write(_streaming, "Assets/Resources/UI/Top.ab", "top 1");
        Write(_streaming, "Assets/Resources/UI/Icon.ab", "icon 1");
        Write(_streaming, "data.ab", Texts("installed"));
        // Each line pairs an asset name with its hash after a dollar sign; a changed hash marks a
        // bundle to download.
        Write(_streaming, "versionMD5.ab", "Assets/Resources/UI/Top.prefab$t1\nAssets/Resources/UI/Icon.prefab$i1\ndata$d1");
        // An empty JSON list: no bundle depends on another in the installed client.
        Write(_streaming, "bundleDepend.ab", "[]");
    }

    public void Dispose()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        Singleton<GameClientConfig_bw>.Instance.Init();
        // Drops the data bundle loaded from the temporary folder, so the tables reload from the
        // normal Resources root.
        Singleton<GameDataLoader_bw>.Instance.SetDataAB(null);
        ExlDataMgr.Instance.Init();
        // Deleted last, after nothing loaded by the host can still point into it.
        Directory.Delete(_root, true);
    }

    static void Write(string dir, string name, string text)
    {
        string path = Path.Combine(dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    // a data bundle holding the Texts table, text 36 set to the given words, and the guide's empty tables
    static string Texts(string words)
    {
        // A table is a header naming the asset, then a row of column names, a row of column types
        // and tab-separated rows; text 36 is the only row, and InTurn and UnLock are written with
        // no rows.
        return "#asset Texts\nID\tText\tPriority\tColor\nint\tstring\tint\tint\n36\t" + words + "\t0\t0\n" +
            "#asset InTurn\nID\nint\n#asset UnLock\nID\nint\n";
    }

    void ServerVersion(string version)
    {
        // The version file gives the server's version and the folder the update downloads from.
        Write(_server, "version", "gameversion=" + version + "\nupdatepath=file://" + _server + "/\n");
    }

    string Cached(string name)
    {
        string path = Path.Combine(_cache, name);
        // Null when the file was never written, so asserts can tell a missing file from an empty
        // one.
        return File.Exists(path) ? File.ReadAllText(path) : null;
    }

    // the start run as the example drives it, until Global.ScreenTweenEnd has opened LoginUI
    void RunStart()
    {
        Program.LoadStart();
        // At most 200 frames; the loop stops as soon as LoginUI is loaded.
        for (int i = 0; i < 200 && Application.loadedLevelName != "LoginUI"; i++)
        {
            EngineHost.Step();
        }
        Assert.Equal("LoginUI", Application.loadedLevelName);
        // A run that reached LoginUI must also have logged no errors on the way.
        Assert.Empty(EngineHost.Errors);
    }

    // a first run against an equal server version, then the server moves on to the given version
    void FirstRunThenServer(string version)
    {
        ServerVersion("1.0.0.0");
        RunStart();
        // The reset clears the host but leaves the files on disk, so the cache from the first run
        // is what the second run starts from.
        EngineHost.Reset();
        ServerVersion(version);
    }

    [Fact] // start-2, start-3: first run
    public void FirstRunCopiesTheStreamingAssetsIntoTheCacheAndWritesTheVersion()
    {
        ServerVersion("1.0.0.0");

        RunStart();

        // Bundles are copied with their folder path kept, and the version file holds the client
        // version.
        Assert.Equal("top 1", Cached("Assets/Resources/UI/Top.ab"));
        Assert.Equal("[]", Cached("bundleDepend.ab"));
        Assert.Equal("1.0.0.0", Cached("version"));
        Assert.Contains("data$d1", Cached("versionMD5"));
        // Text 36 comes from the installed data bundle.
        Assert.Equal("installed", ExlDataMgr.GetText(GCGameText_bw.GC_Text_36));
    }

    [Fact] // start-2: newer resource version
    public void NewerResourceVersionDownloadsOnlyTheChangedBundlesAndRewritesTheVersion()
    {
        // The third part of the version moves, which the client treats as a resource update.
        FirstRunThenServer("1.0.1.0");
        // Only Top's hash changes (t1 to t2); Icon and data keep theirs.
        Write(_server, "versionMD5.ab", "Assets/Resources/UI/Top.prefab$t2\nAssets/Resources/UI/Icon.prefab$i1\ndata$d1");
        Write(_server, "bundleDepend.ab", "[{\"name\":\"Assets/Resources/UI/Top.prefab\",\"depends\":[\"Assets/Resources/UI/Icon.prefab\"]}]");
        Write(_server, "Assets/Resources/UI/Top.ab", "top 2");
        // The server's Icon differs, but since its hash did not change the cached copy must stay.
        Write(_server, "Assets/Resources/UI/Icon.ab", "icon 2");

        RunStart();

        Assert.Equal("top 2", Cached("Assets/Resources/UI/Top.ab"));
        Assert.Equal("icon 1", Cached("Assets/Resources/UI/Icon.ab"));
        Assert.Contains("Top.prefab$t2", Cached("versionMD5"));
        Assert.Equal("1.0.1.0", Cached("version"));
        // The depend list is also taken from the server: Top now depends on Icon.
        Assert.Equal(new List<string> { "Assets/Resources/UI/Icon.prefab" },
            Singleton<DependControl>.Instance.FindBundleDepends("Assets/Resources/UI/Top.prefab"));
    }

    [Fact] // start-2, start-3: newer data version
    public void NewerDataVersionReloadsTheDataBundleTheTablesAreReadFrom()
    {
        // Only the fourth part moves; the server's MD5 list is not written, yet the data bundle is
        // still fetched.
        FirstRunThenServer("1.0.0.3");
        Write(_server, "data.ab", Texts("updated"));

        RunStart();

        Assert.Equal("1.0.0.3", Cached("version"));
        Assert.Equal("updated", ExlDataMgr.GetText(GCGameText_bw.GC_Text_36));
    }

    [Fact] // start-2: equal versions
    public void EqualVersionsGoStraightToTheGameWithoutDownloads()
    {
        FirstRunThenServer("1.0.0.0");
        // The installed data bundle is removed and the server offers a new one; the installed text
        // still shows, so the tables come from the cache and nothing is downloaded.
        File.Delete(Path.Combine(_streaming, "data.ab"));
        Write(_server, "data.ab", Texts("updated"));

        RunStart();

        Assert.Equal("1.0.0.0", Cached("version"));
        Assert.Equal("installed", ExlDataMgr.GetText(GCGameText_bw.GC_Text_36));
    }

    [Fact] // start-2: newer code version
    public void NewerCodeVersionDownloadsTheClientHandsItToTheInstallerAndQuits()
    {
        // The second part moves, which the client treats as a new client package to install.
        FirstRunThenServer("1.1.0.0");
        Write(_server, "Default/BlackWing.apk", "client 1.1");

        // The loop waits for a quit request instead of LoginUI, since this path never opens the
        // game.
        Program.LoadStart();
        for (int i = 0; i < 200 && !EngineHost.QuitRequested; i++)
        {
            EngineHost.Step();
        }

        Assert.True(EngineHost.QuitRequested);
        Assert.Equal("client 1.1", Cached("Default/BlackWing.apk"));
        // The installer gets the package's cached path, and the scene stays at Start.
        Assert.Equal(BundleConfig.LOCAL_RESOURCE_PATH + "Default/BlackWing.apk", ChannelSdk.InstalledPackage);
        Assert.Equal("Start", Application.loadedLevelName);
    }

    [Fact] // start-7
    public void DownLoadCachesTheBundleWithItsDependsForLoadAndDestroy()
    {
        // Written before the first run, so the cache gets Top with its depend on Icon and Top's
        // bundle holding one text asset.
        Write(_streaming, "bundleDepend.ab", "[{\"name\":\"Assets/Resources/UI/Top.prefab\",\"depends\":[\"Assets/Resources/UI/Icon.prefab\"]}]");
        Write(_streaming, "Assets/Resources/UI/Top.ab", "#asset TopLabel\nhello");
        ServerVersion("1.0.0.0");
        RunStart();
        BundleDownLoadControl bundles = Global.Instance.BundleManagerN;
        List<object> done = new List<object>();

        // The callback receives the user argument "top" once the bundle and its depends are ready;
        // up to ten frames are allowed.
        bundles.DownLoad(new List<string> { "Assets/Resources/UI/Top.prefab" }, done.Add, "top", false);
        for (int i = 0; i < 10 && done.Count == 0; i++)
        {
            EngineHost.Step();
        }

        Assert.Equal(new object[] { "top" }, done);
        // Loading Top also loads Icon, its depend.
        Assert.True(bundles.CheckBundleExist("Assets/Resources/UI/Icon.prefab"));
        TextAsset label = (TextAsset)bundles.LoadBundleResource("Assets/Resources/UI/Top.prefab", "TopLabel", false, typeof(TextAsset));
        Assert.Equal("hello\n", label.text);
        // Music is loaded by name and returned under that same name.
        Assert.Equal("Music/Login", bundles.LoadMusic("Music/Login").name);
        // Destroying with true also releases the depends, so both Top and Icon are gone.
        bundles.DestroyBundle("Assets/Resources/UI/Top.prefab", true);
        Assert.False(bundles.CheckBundleExist("Assets/Resources/UI/Top.prefab"));
        Assert.False(bundles.CheckBundleExist("Assets/Resources/UI/Icon.prefab"));
    }
}
