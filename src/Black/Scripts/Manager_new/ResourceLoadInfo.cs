/*
 * Bundles one queued download: its asset names, the completion callback, caller data handed
 * through, and two flags.
 */
using System.Collections.Generic;

/// <summary>
/// 一次排队的资源下载
/// </summary>
public class ResourceLoadInfo
{
    public List<string> assets;

    public BundleDownLoadControl.DownLoadCallbackDel callbackDel;

    public bool useLocal;

    public object userData;

    public bool isMp3;
}
