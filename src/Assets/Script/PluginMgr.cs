using UnityEngine;

/// <summary>
/// 渠道SDK插件管理：登录、注销、退出、安装新客户端
/// </summary>
public class PluginMgr : Singleton<PluginMgr>
{
    /// <summary>
    /// 按客户端设置的渠道启动SDK
    /// </summary>
    public void Init()
    {
        ChannelSdk.Init(Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform"));
    }

    public void UCSDKExit()
    {
        ChannelSdk.Exit((int)GPLATTYPE_bw_bw.PLAT_UC);
    }

    public void DuoKuSDKLogOut()
    {
        ChannelSdk.Logout((int)GPLATTYPE_bw_bw.PLAT_DK);
    }

    public void GfanSDKLogout()
    {
        ChannelSdk.Logout((int)GPLATTYPE_bw_bw.PLAT_GFAN);
    }

    public void WDJSDKLogout()
    {
        ChannelSdk.Logout((int)GPLATTYPE_bw_bw.PLAT_WDJ);
    }

    /// <summary>
    /// 游戏退出时关闭SDK
    /// </summary>
    public void OnAppQuit()
    {
        ChannelSdk.Exit(ChannelSdk.Channel);
    }

    /// <summary>
    /// 安装下载的新客户端
    /// </summary>
    public void InstallDownLoadClient(string path)
    {
        if (!ChannelSdk.Install(path))
        {
            Debug.LogError("Client install failed: " + path);
        }
    }
}
