/*
 * Manages the game's resource bundles in two stages. At startup it reconciles the cached version
 * with the installed package and the server, copies or downloads changed files, and then loads the
 * dependency table and the data bundle. During play it loads queued bundle batches one at a time
 * and serves assets from them. InitNew is the entry point: it either copies packaged files into
 * the cache through MoveStreamingAssetToCache or goes straight to CompareLocalAndServerVersion,
 * and both paths end in DoInitLocalData. The per-file MD5 values in _dictLocalMD5 decide which
 * files are copied or downloaded, and DownLoad queues batches that Update hands to DoDownLoad,
 * which fills _dictLocalCatchs for LoadBundleResource and FindBundleInCache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// InitNew must run before anything else, because it creates _localResourceControl, which
/// LoadMusic, DoDownLoad and the update coroutines use without a null check.
/// </summary>
public class BundleDownLoadControl : MonoBehaviour
{
    /// <summary>
    /// Called with the userData given to DownLoad, once its batch has finished, or at once when
    /// ResLoaderFlag is 1.
    /// </summary>
    public delegate void DownLoadCallbackDel(object userData);

    /// <summary>
    /// Base names of the MD5 list, the dependency table and the data bundle. They are joined with
    /// BundleConfig.ExtendABName both for server URLs and for local cache file names.
    /// </summary>
    public const string Md5FileName = "versionMD5";
    public const string DependFileName = "bundleDepend";
    public const string DataFileName = "data";
    /// <summary>
    /// Shared progress value (0 to 1) exposed by SliderVal. Each phase (copying, MD5 updates,
    /// client download, batch loading) resets it and drives it in turn.
    /// </summary>
    private float _sliderVal = 0;

    /// <summary>
    /// Status text shown to the player; every phase and failure path of the update coroutines
    /// overwrites it.
    /// </summary>
    public UILabel m_textLabel;

    /// <summary>
    /// Loaded bundles keyed by the asset name passed to DownLoad, such as a path with its original
    /// extension, not by the ".ab" file name read from disk.
    /// </summary>
    Dictionary<string, AssetBundle> _dictLocalCatchs = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// FIFO queue of batches from DownLoad; Update starts the head only when no batch is in
    /// progress, and DoDownLoad removes it when finished.
    /// </summary>
    LinkedList<ResourceLoadInfo> mResourceLoadInfos = new LinkedList<ResourceLoadInfo>();

    LocalBundleControl_bw _localResourceControl;

    /// <summary>
    /// Asset name to MD5 for files already in the local cache, loaded in InitNew and updated
    /// together with the local MD5 file after each copied or downloaded file.
    /// </summary>
    Dictionary<string, string> _dictLocalMD5 = new Dictionary<string, string>();

    /// <summary>
    /// Root URL taken from the server version file; the client package, MD5 list, dependency file,
    /// data bundle and each resource file are requested relative to it.
    /// </summary>
    string m_urlHttpRoot = string.Empty;

    /// <summary>
    /// Returns null when bundles are in use and the bundle for assetName has not been loaded by a
    /// DownLoad batch; this method never loads a bundle itself.
    /// </summary>
    public UnityEngine.Object LoadBundleResource(string assetName, string resName,bool bMainAsset, Type type,bool isUI = false)
    {
        // Resources.Load wants a path relative to a Resources folder without extension, e.g.
        // "Assets/Resources/UI/Main.prefab" becomes "UI/Main". Split cuts at the first dot, so a
        // name containing an extra dot loses everything after it.
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 1 || isUI)
        {
            assetName = assetName.Replace("Assets/Resources/", string.Empty);
            assetName = assetName.Split('.')[0];

            return Resources.Load(assetName);
        }

        AssetBundle ab = FindBundleInCache(assetName,false);
        UnityEngine.Object obj = null;
        if (ab != null)
        {
            // bMainAsset picks the bundle's main asset and ignores resName and type; otherwise the
            // named asset of the given type is loaded from the bundle.
            if (bMainAsset)
            {
                obj = ab.mainAsset;
            }
            else
            {
                obj = ab.Load(resName, type);
            }
        }
        return obj;
    }

    /// <summary>
    /// 现在只支持同步加载
    /// </summary>
    /// <returns></returns>
    public AudioClip LoadMusic(string musicPath)
    {
        AudioClip audioClip = null;
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 1)
        {
            // In Resources mode the path is used as given, with no extension, so callers pass e.g.
            // "Sound/bgm" for both modes.
            return Resources.Load(musicPath) as AudioClip;
        }
        string assetName = "Assets/Resources/" + musicPath + ".mp3";

        assetName = "Assets/Resources/" + musicPath + ".mp3";
        // In bundle mode the audio file is read from the local cache under its full asset path,
        // e.g. "Sound/bgm" is read as "Assets/Resources/Sound/bgm.mp3". The clip is created as a
        // 2D clip in streaming mode and renamed to the short path.
        WWW www = _localResourceControl.Read(assetName);
        if (www != null)
        {
            audioClip = www.GetAudioClip(false, true, AudioType.MPEG);
            audioClip.name = musicPath;
        }
        return audioClip;
    }


    public static string GetDownLoadAssetPath(string name)
    {
        // Null or empty names map to an empty string rather than the bare
        // "Assets/Resources/.asset"; e.g. "Map01" becomes "Assets/Resources/Map01.asset".
        if (name == null || name == string.Empty)
        {
            return string.Empty;
        }
        return "Assets/Resources/" + name + ".asset";
    }

    /// <summary>
    /// 从缓存里查找ab包
    /// </summary>
    public AssetBundle FindBundleInCache(string assetName, bool destoryInCacheBundle)
    {
        AssetBundle bundle = null;
        _dictLocalCatchs.TryGetValue(assetName, out bundle);
        // With the flag set, the entry is only removed from the cache, not unloaded, so the caller
        // takes over the returned bundle and must unload it itself.
        if (destoryInCacheBundle)
        {
            _dictLocalCatchs.Remove(assetName);
        }
        return bundle;
    }

    /// <summary>
    /// 检测相应资源AB包是否存在
    /// </summary>
    public bool CheckBundleExist(string assetName)
    {
        return _dictLocalCatchs.ContainsKey(assetName);
    }

    /// <summary>
    /// Parses the main text asset of an MD5 bundle, one "name$md5" pair per line, into cacheMd5.
    /// Dictionary.Add throws on a name that is already present, and a line without '$' has no
    /// val[1]. The bundle and its text are unloaded afterwards, so the caller must not use the
    /// bundle's assets again.
    /// </summary>
    void GetVersionMd5List(AssetBundle ab, Dictionary<string, string> cacheMd5)
    {
        TextAsset txt = ab.mainAsset as TextAsset;
        MemoryStream m = new MemoryStream(txt.bytes);
        StreamReader reader = new StreamReader(m);

        while (!reader.EndOfStream)
        {
            string str = reader.ReadLine();
            string[] val = str.Split('$');
            if (val[0] != null)
            {
                cacheMd5.Add(val[0], val[1]);
            }
        }
        reader.Close();
        ab.Unload(true);
        Resources.UnloadAsset(txt);
    }

    /// <summary>
    /// The dependency bundle's main asset is a JSON text handed to DependControl.Begin_bw; the
    /// bundle and the text asset are unloaded right after.
    /// </summary>
    void InitBundleDepend(AssetBundle ab)
    {
        TextAsset txt = ab.mainAsset as TextAsset;
        string strJSon = txt.text;
        Singleton<DependControl>.Instance.Begin_bw(strJSon);
        ab.Unload(true);
        Resources.UnloadAsset(txt);
    }

    /// <summary>
    /// Unloads the bundle and then each of its listed dependencies that is cached, even if another
    /// cached bundle also depends on it. A cached null entry is only removed, not unloaded.
    /// </summary>
    public void DestroyBundle(string assetName, bool unloadAllLoadObjects)
    {
        if (_dictLocalCatchs.ContainsKey(assetName))
        {
            AssetBundle ab = _dictLocalCatchs[assetName];
            if (ab != null)
            {
                ab.Unload(unloadAllLoadObjects);
            }
            _dictLocalCatchs.Remove(assetName);
            List<string> lNames = Singleton<DependControl>.Instance.FindBundleDepends(assetName);
            if (lNames != null)
            {
                foreach (string dependName in lNames)
                {
                    if (_dictLocalCatchs.ContainsKey(dependName))
                    {
                        AssetBundle dependAb = _dictLocalCatchs[dependName];
                        dependAb.Unload(unloadAllLoadObjects);
                        _dictLocalCatchs.Remove(dependName);
                    }
                }
            }
        }
    }

    public void DestoryAllBundle(bool unloadAllLoadObjects)
    {
        // Each bundle is unloaded inside the loop and the dictionary is cleared only afterwards,
        // because removing entries while enumerating a Dictionary throws.
        foreach (var v in _dictLocalCatchs)
        {
            var ab = v.Value;
            ab.Unload(unloadAllLoadObjects);
        }
        _dictLocalCatchs.Clear();
    }

    //明确指定资源的时候使用
    public void DownLoad(List<string> assets,DownLoadCallbackDel callbackDel, object userData,bool isMp3, bool useLocal = true)
    {
        // An empty or null list returns without calling the callback, so callers waiting on it are
        // never notified.
        if (assets == null || assets.Count == 0)
        {
            return;
        }
        //解析依赖
        List<string> loadAssets = new List<string>();
        // Each asset's dependencies are added first, without duplicates, and the asset follows
        // them, so DoDownLoad loads dependencies before their dependents. E.g. [A] with A
        // depending on [B, C] gives [B, C, A]. The asset itself is not deduplicated, but
        // DoDownLoad skips names already cached.
        for (int i = 0; i < assets.Count; ++i)
        {
            string resName = assets[i];
            List<string> lDependAssets = Singleton<DependControl>.Instance.FindBundleDepends(resName);
            if (lDependAssets != null)
            {
                foreach (var dependAsset in lDependAssets)
                {
                    if (!loadAssets.Contains(dependAsset))
                    {
                        loadAssets.Add(dependAsset);
                    }
                }
            }
            loadAssets.Add(resName);
        }
        ResourceLoadInfo unit = new ResourceLoadInfo();
        unit.assets = loadAssets;
        unit.callbackDel = callbackDel;
        unit.useLocal = useLocal;
        unit.userData = userData;
        unit.isMp3 = isMp3;
        // In Resources mode nothing is queued and the callback fires synchronously, before
        // DownLoad returns.
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 1)
        {
            if (unit.callbackDel != null)
            {
                unit.callbackDel(unit.userData);
            }
        }
        else
        {
            mResourceLoadInfos.AddLast(unit);
        }
    }

    /// <summary>
    /// Audio names are used as is; any other asset maps to its bundle file by keeping the text
    /// before the first dot, e.g. "UI/Main.prefab" becomes "UI/Main.ab".
    /// </summary>
    string GetLocalLoadName(string asset, bool isMp3)
    {
        if (isMp3)
        {
            return asset;
        }
        else
        {
            
                return asset.Split('.')[0] + ".ab";
            
        }  
    }

    /// <summary>
    /// Maps to the bundle file name through GetAssetLoadName and then escapes only spaces. E.g.
    /// "UI/my icon.png" becomes "UI/my icon.ab" and then "UI/my%20icon.ab"; other characters are
    /// appended unchanged.
    /// </summary>
    string GetResHttpUrl(string assetName)
    {
        assetName = GetAssetLoadName(assetName);

        StringBuilder url = new StringBuilder();
        foreach (char c in assetName)
        {
            if (c == ' ')
            {
                url.Append(@"%20");
            }
            else
            {
                url.Append(c);
            }
        }
        return url.ToString();
    }

    /// <summary>
    /// Loads one queued batch in order, one file per yield. Read or load errors are only logged, so
    /// the callback still runs with the failed names left out of the cache.
    /// </summary>
    IEnumerator DoDownLoad(ResourceLoadInfo downLoadUnit)
    {
        Debug.Log("开始一个资源集合下载......");
        // Set before the first yield, and StartCoroutine runs synchronously up to that yield, so
        // the next Update sees the flag and does not start the same head entry again.
        _bInLoading = true;
        int index = 0;
        foreach (string asset in downLoadUnit.assets)
        {
            index++;
            // Progress counts positions in the list, including skipped cached entries. E.g. with 4
            // assets, after the second it is 2/4 = 0.5.
            _sliderVal = (float)index / downLoadUnit.assets.Count;
            if(_dictLocalCatchs.ContainsKey(asset))
            {
                continue;
            }
            string assetName = GetLocalLoadName(asset, downLoadUnit.isMp3);
            WWW www = _localResourceControl.Read(assetName);
            yield return www;

            if (www.error != null)
            {
                Debug.Log("DownLoad Error: " + www.error);
            }
            else
            {
                // Rechecked after the yield because the same name can appear twice in a batch, and
                // Dictionary.Add would throw on the second insert.
                if (!_dictLocalCatchs.ContainsKey(asset))
                {
                    _dictLocalCatchs.Add(asset, www.assetBundle);
                }
            }
        }

        if (mResourceLoadInfos != null && mResourceLoadInfos.Contains(downLoadUnit))
        {
            mResourceLoadInfos.Remove(downLoadUnit);
        }
        _bInLoading = false;
        if (downLoadUnit.callbackDel != null)
        {
            downLoadUnit.callbackDel(downLoadUnit.userData);
        }
    }

    string UpdateServerVersionToLocal(string localVersionStr, string serverVersion, int type)
    {
        string[] localVersion = localVersionStr.Split('.');
        string[] serVersion = serverVersion.Split('.');
        localVersion[type] = serVersion[type];
        string allVersion = localVersion[0] + "." + localVersion[1] + "." + localVersion[2] + "." + localVersion[3];
        _localResourceControl.WriteNewVersionFile(allVersion);
        return allVersion;
    }
     /// <summary>
     /// Builds the relative path of the client package as a platform folder plus a fixed file name.
     /// Six platforms share "CK/", and an unmatched platform gets no folder, leaving the bare file
     /// name at the root URL.
     /// </summary>
     string GetUpdateClientName()
     {
        int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
        string platDir = string.Empty;
        if(platform == (int)GPLATTYPE_bw_bw.PLAT_UC)
        {
            platDir = "UC/";
        }
        else if(platform == (int)GPLATTYPE_bw_bw.PLAT_360)
        {
            platDir = "QH360/";
        }
        else if (platform == (int)GPLATTYPE_bw_bw.PLAT_DK)
        {
            platDir = "DK/";
        }
        else if (platform == (int)GPLATTYPE_bw_bw.PLAT_DJ)
        {
            platDir = "DJ/";
        }
        else if (platform == (int)GPLATTYPE_bw_bw.PLAT_GFAN)
        {
            platDir = "Gfan/";
        }
        else if (platform == (int)GPLATTYPE_bw_bw.PLAT_WDJ)
        {
            platDir = "WDJ/";
        }
        else if(platform == (int)GPLATTYPE_bw_bw.PLAT_ANZHI ||
            platform == (int)GPLATTYPE_bw_bw.PLAT_KUPAI || 
            platform == (int)GPLATTYPE_bw_bw.PLAT_YYH ||
            platform == (int)GPLATTYPE_bw_bw.PLAT_DANGLE ||
            platform == (int)GPLATTYPE_bw_bw.PLAT_JIFENG ||
            platform == (int)GPLATTYPE_bw_bw.PLAT_OPPO)
        {
            platDir = "CK/";
        }
        else if (platform == (int)GPLATTYPE_bw_bw.PLAT_NORMAL)
        {
            platDir = "Default/";
        }
        string installName = "BlackWing.apk";
        installName = "BlackWing.apk";
        installName = platDir + installName;
        return installName;
     }

    /// <summary>
    /// Runs the server update chain in order: version file, then the client package (install and
    /// quit), then the changed resources, then the data bundle, and finally DoInitLocalData. Any
    /// failure shows a message and stops the chain, so DoInitLocalData is not reached.
    /// </summary>
    IEnumerator CompareLocalAndServerVersion()
    {
        //读取服务器版本文件
        Debug.Log("开始对比版本......");
        WWW serverVersionWWW = new WWW(BundleConfig.ServerVersionUrl);

        _downLoadTimeout = 0;
        // Stall check used by most downloads here. Frame time accumulates only while progress
        // stays at 0, and any progress resets it. More than 15 seconds without a first byte
        // aborts; yield return 1 waits one frame.
        while (!serverVersionWWW.isDone)
        {
            if (serverVersionWWW.progress == 0)
            {
                _downLoadTimeout += Time.deltaTime;
            }
            else
            {
                _downLoadTimeout = 0;
            }
            if (_downLoadTimeout > 15)
            {
                m_textLabel.text = GameTexts_bw.ConnectFails;
                serverVersionWWW.Dispose();
                Debug.LogError("Server version url can't load !!!");
                yield break;
            }
            yield return 1;
        }

        if (serverVersionWWW.error != null)
        {
            m_textLabel.text = GameTexts_bw.ConnectFails;
            Debug.LogError("Server version url can't load !!!");
            yield break;
        }
        
        //解析服务器版本文件
        ResVersionUrlConfig_bw serverVersion = new ResVersionUrlConfig_bw(serverVersionWWW.bytes);
        serverVersionWWW.Dispose();
        serverVersionWWW = null;
        m_urlHttpRoot = serverVersion.updatepath;
        //读取本地版本文件
        string localVersionStr = _localResourceControl.GetLocalCacheVersion();
        // The local version is the cache version file as written by InitNew or
        // MoveStreamingAssetToCache, which puts the package's first two parts into it.
        VersionManager_bw localVersion = VersionManager_bw.FormatVersion(localVersionStr);

        //比较版本文件
        bool isNewCode = serverVersion.IsNewCode(localVersion);
        //如果客户端要下载强更客户端
        if (isNewCode)
        {
            Debug.Log("客户端版本要更新......");
            string installName = GetUpdateClientName();
            m_textLabel.text = GameTexts_bw.UpdateClient;
            string versionName = "000";
            // The package is downloaded only when the server's game version string differs from
            // "000"; otherwise installation starts directly from the local path.
            if(versionName != serverVersion.gameversion.strVersion)
            {
                //下载最新的安装包
                _sliderVal = 0;
                WWW clientWWW = new WWW(m_urlHttpRoot + installName);
                _downLoadTimeout = 0;
                while (!clientWWW.isDone)
                {
                    if (clientWWW.progress == 0)
                    {
                        _downLoadTimeout += Time.deltaTime;
                    }
                    else
                    {
                        _downLoadTimeout = 0;
                    }
                    if (_downLoadTimeout > 15)
                    {
                        m_textLabel.text = GameTexts_bw.ConnectFails;
                        clientWWW.Dispose();
                        yield break;
                    }
                    _sliderVal = clientWWW.progress;
                    yield return 1;
                }
                if (clientWWW.error != null)
                {
                    m_textLabel.text = GameTexts_bw.UpdateClientFails;
                    Debug.Log("Server client can't load" + clientWWW.error);
                    yield break;
                }
                _localResourceControl.Write(clientWWW.bytes, installName);
                //安装它
                m_textLabel.text = GameTexts_bw.BulidInstall;
            }
            // Installs from the local resource path joined with the same relative name written
            // above, so Write and this path must agree on the folder.
            Singleton<PluginMgr>.Instance.InstallDownLoadClient(BundleConfig.LOCAL_RESOURCE_PATH + installName);
            Application.Quit();
            yield break;
        }
        bool isNewRes = serverVersion.IsNewResource(localVersion);
        List<string> allDownLoadList = new List<string>();
        // Resource updates are skipped entirely in Resources mode, even when the server reports
        // newer resources.
        if (isNewRes && GameDataLoaderConfig_bw.ResLoaderFlag == 0)
        {
            Debug.Log("资源版本需要更新......");
            //读取服务器MD5
            m_textLabel.text = GameTexts_bw.UpdateResource1;
            
            WWW serverMd5WWW = new WWW(m_urlHttpRoot + Md5FileName + BundleConfig.ExtendABName);
            _downLoadTimeout = 0;
            while (!serverMd5WWW.isDone)
            {
                 if (serverMd5WWW.progress == 0)
                {
                    _downLoadTimeout += Time.deltaTime;
                }
                else
                {
                    _downLoadTimeout = 0;
                }
                if (_downLoadTimeout > 15)
                {
                    m_textLabel.text = GameTexts_bw.ConnectFails;
                    serverMd5WWW.Dispose();
                    Debug.LogError("Server md5Data can't load !!!");
                    yield break;
                }
                yield return 1;
            }
            if (serverMd5WWW.error != null)
            {
                m_textLabel.text = GameTexts_bw.UpdateResourceFails1;
                Debug.LogError("Server md5Data can't load !!!" + serverMd5WWW.error);
                yield break;
            }
            //读取DependABWWW

            WWW dependMd5WWW = new WWW(m_urlHttpRoot + DependFileName + BundleConfig.ExtendABName);
            _downLoadTimeout = 0;
            while (!dependMd5WWW.isDone)
            {
                if (dependMd5WWW.progress == 0)
                {
                    _downLoadTimeout += Time.deltaTime;
                }
                else
                {
                    _downLoadTimeout = 0;
                }
                if (_downLoadTimeout > 15)
                {
                    m_textLabel.text = GameTexts_bw.ConnectFails;
                    dependMd5WWW.Dispose();
                    Debug.LogError("Server dependAB can't load !!!");
                    yield break;
                }
                yield return 1;
            }
            if (dependMd5WWW.error != null)
            {
                m_textLabel.text = GameTexts_bw.UpdateResourceFails2;
                Debug.LogError("Server dependAB can't load !!!" + dependMd5WWW.error);
                yield break;
            }
            //Destory当前的AB包
            AssetBundle bDependAssetBundle = dependMd5WWW.assetBundle;
            // The server dependency table is loaded first, so that it is in place for the rest of
            // the update; the local table is read again in DoInitLocalData.
            InitBundleDepend(bDependAssetBundle);
            if (bDependAssetBundle != null)
            {
                bDependAssetBundle.Unload(false);
            }
            dependMd5WWW = null;
            //缓存MD5所有列表
            Dictionary<string, string> serverMd5List = new Dictionary<string, string>();
            // Only after both the MD5 list and the dependency file have arrived is the server MD5
            // list read; the comparison below loops over it.
            GetVersionMd5List(serverMd5WWW.assetBundle, serverMd5List);

            int index = 0;
            _sliderVal = 0;
            foreach (KeyValuePair<string, string> kv in serverMd5List)
            {
                index++;
                _sliderVal = (float)index / serverMd5List.Count;
                string assetName = kv.Key;
                string url = GetResHttpUrl(assetName);
                string md5Value = kv.Value;
                // 0 means the MD5 is unchanged, 1 means the asset has no local record (its MD5
                // line is appended), and 2 means the MD5 differs (its line is replaced). Assets
                // that exist only locally are left untouched.
                int updateType = 0;
                if (_dictLocalMD5.ContainsKey(assetName))
                {
                    string localMd5 = _dictLocalMD5[assetName];
                    if (md5Value != localMd5)
                    {
                        updateType = 2;
                    }
                }
                else
                {
                    updateType = 1;
                }
                if (updateType != 0)//需要更新
                {
                    m_textLabel.text = GameTexts_bw.UpdateResource2 + "(" + index + "/" + serverMd5List.Count + ")";
                    WWW updateFileWWW = new WWW(m_urlHttpRoot + url);
                    _downLoadTimeout = 0;
                    while (!updateFileWWW.isDone)
                    {
                        if (updateFileWWW.progress == 0)
                        {
                            _downLoadTimeout += Time.deltaTime;
                        }
                        else
                        {
                            _downLoadTimeout = 0;
                        }
                        if (_downLoadTimeout > 15)
                        {
                            m_textLabel.text = GameTexts_bw.ConnectFails;
                            updateFileWWW.Dispose();
                            Debug.LogError("Server file can't load !!!");
                            yield break;
                        }
                        yield return 1;
                    }
                    if (updateFileWWW.error != null)
                    {
                        Debug.LogError("Server file can't load !!!");
                        m_textLabel.text = GameTexts_bw.ConnectFails;
                        yield break;
                    }
                    // The file is written before its MD5 record, and the version number is raised
                    // only after every file. An interrupted update therefore repeats on the next
                    // launch but skips files whose MD5 already matches.
                    _localResourceControl.Delete(url);
                    _localResourceControl.Write(updateFileWWW.bytes, url);
                    if (updateType == 1)
                    {
                        _localResourceControl.AppendMD5ToFile(assetName, md5Value); ;
                        _dictLocalMD5[assetName] = md5Value;
                    }
                    else if (updateType == 2)
                    {
                        _localResourceControl.ReplaceMd5ToFile(assetName, md5Value);
                        _dictLocalMD5[assetName] = md5Value;
                    }
                    allDownLoadList.Add(assetName);
                    // Audio files are raw, not bundles, so only other files have the bundle
                    // created by the download unloaded, keeping its assets from staying in memory.
                    if (!assetName.ToString().Contains(".mp3") && !assetName.ToString().Contains(".ogg"))
                    {
                        if (updateFileWWW.assetBundle != null)
                        {
                            updateFileWWW.assetBundle.Unload(false);
                        }
                    }
                    updateFileWWW.Dispose();
                    updateFileWWW = null;

                }
                else
                {
                    //无需更新
                    m_textLabel.text = GameTexts_bw.OverDocument + "(" + index + "/" + serverMd5List.Count + ")";
                    // Yields one frame per unchanged file so the status text and progress update
                    // during long runs of matching files.
                    yield return 0;
                }
            }
            // The same dependency file is fetched again here, and its bytes are stored in the
            // local cache for DoInitLocalData.
            string bundlePath = m_urlHttpRoot + DependFileName + BundleConfig.ExtendABName;
            m_textLabel.text = GameTexts_bw.ResourceDocument;
            _sliderVal = 0;
            WWW bundleWWW = new WWW(bundlePath);
            _downLoadTimeout = 0;
            while (!bundleWWW.isDone)
            {
                if (bundleWWW.progress == 0)
                {
                    _downLoadTimeout += Time.deltaTime;
                }
                else
                {
                    _downLoadTimeout = 0;
                }
                if (_downLoadTimeout > 15)
                {
                    m_textLabel.text = GameTexts_bw.ConnectFails;
                    bundleWWW.Dispose();
                    Debug.LogError("Server depend file can't read.");
                    yield break;
                }
                _sliderVal = bundleWWW.progress;
                yield return 1;
            }

            if (!string.IsNullOrEmpty(bundleWWW.error))
            {
                m_textLabel.text = GameTexts_bw.UpdateResourceFails;
                Debug.LogError("Server depend file can't read. Error:" + bundleWWW.error);
                yield break;
            }
            _localResourceControl.Delete(DependFileName + BundleConfig.ExtendABName);
            _localResourceControl.Write(bundleWWW.bytes, DependFileName + BundleConfig.ExtendABName);
            bundleWWW.assetBundle.Unload(false);
            bundleWWW.Dispose();
            bundleWWW = null;
            // Only part 2 of the version (the resource part) is taken from the server, so a failed
            // data step later does not mark data as current.
            localVersionStr = UpdateServerVersionToLocal(localVersionStr, serverVersion.gameversion.strVersion, 2);
        }

        bool isNewData = serverVersion.IsNewData(localVersion);
        WWW serverData = null;
        if (isNewData && GameDataLoaderConfig_bw.DataLoaderFlag == 0)
        {
            Debug.Log("数据版本需要更新......");
            //资源处理的比较复杂，数据处理非常简单，暂时整体覆盖
            m_textLabel.text = GameTexts_bw.GameData;
            serverData = new WWW(m_urlHttpRoot + DataFileName + BundleConfig.ExtendABName);
            _sliderVal = 0;
            // Unlike the other downloads, this one is polled every 0.01 seconds with no stall
            // limit, and it waits until the request completes or errors.
            while (!serverData.isDone)
            {
                _sliderVal = serverData.progress;
                yield return new WaitForSeconds(0.01f);
            }
            if (serverData.error != null)
            {
                m_textLabel.text = GameTexts_bw.GameDataFails;
                Debug.LogError("Server data can't download !!!" + serverData.error);
                yield break;
            }

            // Data is replaced as a whole file rather than by MD5 comparison; the version's part 3
            // is updated only after the write.
            _localResourceControl.Delete(DataFileName + BundleConfig.ExtendABName);
            _localResourceControl.Write(serverData.bytes, DataFileName + BundleConfig.ExtendABName);
            serverData.assetBundle.Unload(false);
            serverData.Dispose();
            serverData = null;
            localVersionStr = UpdateServerVersionToLocal(localVersionStr, serverVersion.gameversion.strVersion, 3);
        }
     
        InitLocalData();
    }

    public void InitLocalData()
    {
        StartCoroutine(DoInitLocalData());
    }

    /// <summary>
    /// Loads the cached dependency table and data bundle, then frees unused assets and ends the
    /// loading screen. A read error stops the coroutine before ScreenTweenEnd, so the loading
    /// screen is not closed.
    /// </summary>
    IEnumerator DoInitLocalData()
    {
        m_textLabel.text = GameTexts_bw.GoGame;
      
        //读取并解析本地的依赖关系
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 0 )
        {
            // Reads the cached copy written by MoveStreamingAssetToCache or
            // CompareLocalAndServerVersion, not the server file.
            WWW DependABWWW = _localResourceControl.Read(DependFileName + BundleConfig.ExtendABName);
            yield return DependABWWW;
            if (DependABWWW.error != null)
            {
                Debug.LogError("local depend can't load !!!" + DependABWWW.error);
                yield break;
            }
            AssetBundle bDependAssetBundle = DependABWWW.assetBundle;
            InitBundleDepend(bDependAssetBundle);
            if (bDependAssetBundle != null)
            {
                bDependAssetBundle.Unload(false);
            }
            DependABWWW.Dispose();
            DependABWWW = null;
            
        }

        //读取数据
        if (GameDataLoaderConfig_bw.DataLoaderFlag == 0)
        {
            WWW localDataWWW = _localResourceControl.Read(DataFileName + BundleConfig.ExtendABName);
            yield return localDataWWW;
            if (localDataWWW.error != null)
            {
                Debug.LogError("local data can't load !!!");
                yield break;
            }
            // The data bundle is handed over still loaded; per the note below, it stays alive
            // while the game uses it.
            Singleton<GameDataLoader_bw>.Instance.SetDataAB(localDataWWW.assetBundle);
            //这里不能Destory掉，游戏过程中要用的，切地图再Destory
        }
        // Progress is forced to 1 because the loads above do not update it.
        _sliderVal = 1;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Global.Instance.ScreenTweenEnd();    
    }
    public void CompareVersions()
    {
        StartCoroutine(CompareLocalAndServerVersion());
    }
    public float SliderVal
    {
        get { return _sliderVal; }
    }
    
    /// <summary>
    /// Same mapping as GetLocalLoadName, but audio is detected from the name itself,
    /// case-insensitively, by ".mp3" or ".ogg" anywhere in it. E.g. "Sound/Hit.OGG" is kept, and
    /// "Fx/boom.prefab" becomes "Fx/boom.ab".
    /// </summary>
    string GetAssetLoadName(string name)
    {
        if (name.ToLower().Contains(".mp3") || name.ToLower().Contains(".ogg"))
        {
            return name;
        }
        string[] valNames = name.Split('.');
        name = valNames[0] + ".ab";
        return name;
    }

    /// <summary>
    /// Entry point of the startup flow. It creates the local cache control and MD5 table, then
    /// picks one of three paths: finish at once, copy packaged files first, or go straight to the
    /// server comparison.
    /// </summary>
    public void InitNew()
    {
        Debug.Log("初始化BundleManager.....");
        Singleton<GameClientConfig_bw>.Instance.Init();
        BundleConfig config = new BundleConfig();
        _localResourceControl = new LocalBundleControl_bw();
        _dictLocalMD5 = _localResourceControl.InitLocalMd5List();
        // When both resources and data come from the client build, no version handling or server
        // contact happens at all.
        if(GameDataLoaderConfig_bw.ResLoaderFlag == 1 && GameDataLoaderConfig_bw.DataLoaderFlag == 1)
        {
            Debug.Log("Res and data all load in client ......");
            _sliderVal = 1;
            Global.Instance.ScreenTweenEnd();
            return;
        }
        Global.Instance._isLoading = true;
        bool isExist = _localResourceControl.IsExistVersion(); //版本文件是否存在
        Debug.Log("versionFileValid....:" + isExist);

        if (isExist) //本地缓存的资源是否存在
        {
            // Both versions have four dot-separated parts, and int.Parse throws on a non-numeric
            // part. Only part 2 (resources) decides whether the installed package is newer than
            // the cache.
            string[] dirVersion = _localResourceControl.GetLocalCacheVersion().Split('.');
            string[] steamVersion = GamePlayerConfig_bw.ClientVersion.Split('.');
            int d_version = int.Parse(dirVersion[2]);
            int d_number = int.Parse(dirVersion[3]);
            int r_version = int.Parse(steamVersion[2]);
            int r_number = int.Parse(steamVersion[3]);
            string newVersion = string.Empty;
            if (d_version < r_version && BundleConfig.MINI_CLIENT == 0) //直接更新安装包的版本
            {
                newVersion = steamVersion[0] + "." + steamVersion[1] + "." + r_version + "." + r_number;
                StartCoroutine(MoveStreamingAssetToCache(newVersion));
            }
            else
            {
                newVersion = steamVersion[0] + "." + steamVersion[1] + "." + dirVersion[2] + "." + dirVersion[3];
                _localResourceControl.WriteNewVersionFile(newVersion);
                CompareVersions();
            }
        }
        else
        {
            string newVersion = string.Empty;
            // With no version file, a full client takes the package version and copies its files.
            // A mini client writes its first two parts plus "-1" for the resource and data parts
            // and goes straight to the server comparison.
            if (BundleConfig.MINI_CLIENT == 0)
            {
                newVersion = GamePlayerConfig_bw.ClientVersion;
            }
            else
            {
                string[] ClientVersionArray = GamePlayerConfig_bw.ClientVersion.Split('.');
                newVersion = ClientVersionArray[0] + "." + ClientVersionArray[1] + ".-1.-1";
            }
            if (BundleConfig.MINI_CLIENT == 0)
            {
                StartCoroutine(MoveStreamingAssetToCache(newVersion));
            }
            else
            {
                _localResourceControl.WriteNewVersionFile(newVersion);
                CompareVersions();
            }
        }
    }


    /// <summary>
    /// Copies packaged files into the cache: only entries whose name is missing from the local MD5
    /// table or whose MD5 differs are copied. The dependency file and the version are written last,
    /// and the server comparison runs afterwards. Any read error stops the copy without writing the
    /// version, so the copy is retried on the next launch.
    /// </summary>
    IEnumerator MoveStreamingAssetToCache(string version)
    {
        Debug.Log("开始客户端复制文件:......");
        string md5Path = BundleConfig.STEAMASSET_PATH + Md5FileName + BundleConfig.ExtendABName;
        WWW md5WWW = new WWW(md5Path);
        yield return md5WWW;
        if (!string.IsNullOrEmpty(md5WWW.error))
        {
            Debug.LogError("Client md5 file can't read. Error:" + md5WWW.error);
            yield break;
        }

        Dictionary<string, string> tmpMD5List = new Dictionary<string, string>();
        GetVersionMd5List(md5WWW.assetBundle, tmpMD5List);
        if (md5WWW.assetBundle != null)
        {
            md5WWW.assetBundle.Unload(false);
        }
        md5WWW.Dispose();
        md5WWW = null;
        m_textLabel.text = GameTexts_bw.InitialResource1;
        _sliderVal = 0;
        int index = 0;

        foreach (KeyValuePair<string, string> kv in tmpMD5List)
        {
            index++;
            // Progress counts skipped entries too. E.g. with 200 entries, reaching the 50th gives
            // 0.25 whether or not it was copied.
            _sliderVal = (float)index / tmpMD5List.Count;
            string assetName = kv.Key;
            string md5Value = kv.Value;
            bool isNew = true;

            if(_dictLocalMD5.ContainsKey(assetName))
            {
                isNew = false;
                string localV =  _dictLocalMD5[assetName];
                if(localV.Equals(md5Value))
                {
                    continue;
                }
            }
            // Packaged files are read by their bundle file name (audio names unchanged), and the
            // cache file is written under that same name.
            string file = GetAssetLoadName(assetName);
            m_textLabel.text = GameTexts_bw.InitialResource2 + "(" + index + "/" + tmpMD5List.Count + ")";
            WWW www = new WWW(BundleConfig.STEAMASSET_PATH + file);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("Client depend can't read. Error:" + www.error);
                yield break;
            }
            _localResourceControl.Delete(file);
            _localResourceControl.Write(www.bytes, file);
            // A new name gets its MD5 line appended and a changed one is replaced, keeping the
            // local MD5 file in step with _dictLocalMD5.
            if(isNew)
            {
                _localResourceControl.AppendMD5ToFile(assetName,md5Value);
                _dictLocalMD5[assetName] = md5Value;
            }
            else
            {
                _localResourceControl.ReplaceMd5ToFile(assetName,md5Value);
                _dictLocalMD5[assetName] =md5Value;
            }

            if (!assetName.ToString().Contains(".mp3") && !assetName.ToString().Contains(".ogg"))
            {
                if (www.assetBundle != null)
                {
                    www.assetBundle.Unload(false);
                }

            }
            www.Dispose();
            www = null;
        }
        //最后保存依赖关系
        string bundlePath = BundleConfig.STEAMASSET_PATH + DependFileName + BundleConfig.ExtendABName;
        WWW bundleWWW = new WWW(bundlePath);
        yield return bundleWWW;
        if (!string.IsNullOrEmpty(bundleWWW.error))
        {
            Debug.LogError("Client md5 file can't read. Error:" + bundleWWW.error);
            yield break;
        }
        _localResourceControl.Delete(DependFileName + BundleConfig.ExtendABName);
        _localResourceControl.Write(bundleWWW.bytes, DependFileName + BundleConfig.ExtendABName);
        bundleWWW.assetBundle.Unload(false);
        bundleWWW.Dispose();
        bundleWWW = null;

        // The version is written only after all files and the dependency table are copied, so it
        // never claims a copy that did not finish.
        _localResourceControl.WriteNewVersionFile(version);
        CompareVersions();
    }
    float _downLoadTimeout = 0;
    bool _bInLoading = false;
    ResVersionUrlConfig_bw _serverVersion = null;
    /// <summary>
    /// Starts the head batch only when none is running, so batches load strictly one after another
    /// in queue order.
    /// </summary>
    void Update()
    {
        if (!_bInLoading && mResourceLoadInfos.Count > 0)
        {
            StartCoroutine(DoDownLoad(mResourceLoadInfos.First.Value));
        }
    }
    /// <summary>
    /// Reports batch progress only while DoDownLoad is running; at any other time it returns 0,
    /// even if a startup phase is updating _sliderVal.
    /// </summary>
    public float GetDownLoadPercent()
    {
        if(_bInLoading)
        {
            return _sliderVal;
        }
        return 0;
    }
}
/// <summary>
/// A dependency tree node: a resource name, a type label and its child dependencies keyed by name.
/// Only the name is set by the constructor.
/// </summary>
public class DependInfo_bw
{
    public string _Type;
    public string _resName;
    public Dictionary<string, DependInfo_bw> _dictDepends = new Dictionary<string, DependInfo_bw>();
    public DependInfo_bw(string asset)
    {
        _resName = asset;
    }
}
