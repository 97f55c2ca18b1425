/*
 * Passes channel-SDK actions from the game to ChannelSdk: startup, login and user-center screens,
 * payments, logout, exit and installing a downloaded client. Each public method makes one call.
 * Login and user-center methods send a command string through ChannelSdk.Request. Payments go
 * through Pay_bw, which hands a call name plus string arguments to ChannelSdk.Pay. Some methods
 * name a fixed platform from GPLATTYPE_bw_bw, while OnAppQuit and the CK requests use
 * ChannelSdk.Channel, whichever channel is current. Outcomes arrive through SDK callbacks or as a
 * bool that is only logged, so no method here returns a result to its caller.
 */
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
        // The channel number is the integer stored under "Platform" in the player config, passed
        // on unchanged.
        ChannelSdk.Init(Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform"));
    }

    public void UCSDKExit()
    {
        // Exits the UC platform by its constant, whatever ChannelSdk.Channel currently holds;
        // OnAppQuit is the variant that follows the current channel.
        ChannelSdk.Exit((int)GPLATTYPE_bw_bw.PLAT_UC);
    }

    public void DuoKuSDKLogOut()
    {
        // Each logout method names its own platform constant, so calling one sends that platform's
        // id even when a different channel is active.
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
        // Uses the current channel rather than a constant, so it closes whichever SDK is active.
        ChannelSdk.Exit(ChannelSdk.Channel);
    }

    /// <summary>
    /// 安装下载的新客户端
    /// </summary>
    public void InstallDownLoadClient(string path)
    {
        // A false result is only written to the error log with the path; the caller is not told
        // that the install failed.
        if (!ChannelSdk.Install(path))
        {
            Debug.LogError("Client install failed: " + path);
        }
    }

    /// <summary>
    /// UC 充值 (金额在SDK界面中选)
    /// </summary>
    public void UCSDKPay(string roleId, string roleName)
    {
        Pay_bw("UCSDKPay", roleId, roleName);
    }

    /// <summary>
    /// 360 充值: money 为 0 时在SDK界面中选金额
    /// </summary>
    public void QiHoo360SDKPay(string roleId, string roleName, int money)
    {
        // The amount travels as text: money 60 becomes "60", and 0 becomes "0".
        Pay_bw("QiHoo360SDKPay", roleId, roleName, money.ToString());
    }

    public void DuoKuSDKPay()
    {
        Pay_bw("DuoKuSDKPay");
    }

    public void DJSDKPay()
    {
        Pay_bw("DJSDKPay");
    }

    public void WDJSDKPay(int money)
    {
        Pay_bw("WDJSDKPay", money.ToString());
    }

    public void AZPay(string money)
    {
        Pay_bw("AZPay", money);
    }

    /// <summary>
    /// CK: 取计费点列表 (SDK 回调 onPaymentResultSucc)
    /// </summary>
    public void CKGetPayList()
    {
        Pay_bw("CKGetPayList");
    }

    /// <summary>
    /// CK: 先用虚拟货币账户支付 (SDK 回调 gsCommunicateCallback)
    /// </summary>
    public void CKgsCommunicate(int money)
    {
        Pay_bw("CKgsCommunicate", money.ToString());
    }

    /// <summary>
    /// CK: 账户余额不足时按计费点直接支付
    /// </summary>
    public void PayNoAccount(string payId, string platform)
    {
        Pay_bw("PayNoAccount", payId, platform);
    }

    /// <summary>
    /// CK: 充值卡支付
    /// </summary>
    public void PayByAccount(string payId, string platform, string cardNum, string cardPassword)
    {
        // The SDK receives the arguments by position, so payId, platform, cardNum and cardPassword
        // must stay in this order.
        Pay_bw("PayByAccount", payId, platform, cardNum, cardPassword);
    }

    // 充值只交给渠道SDK, 客户端不记账
    private void Pay_bw(string call, params string[] args)
    {
        // The call name selects the SDK action and the args follow in order. For example,
        // WDJSDKPay(30) becomes Pay("WDJSDKPay", {"30"}), and DuoKuSDKPay passes an empty array. A
        // false return is logged at normal level, as "WDJSDKPay: not paid", not as an error.
        if (!ChannelSdk.Pay(call, args))
        {
            Debug.Log(call + ": not paid");
        }
    }

    /// <summary>
    /// CK用户中心: 切换账号后回到登录页时显示手机绑定页
    /// </summary>
    public bool isCKChangeAccout = false;

    // 各渠道SDK的登录界面, 结果由SDK回调登录页
    public void UCSDKLogin()
    {
        // Only opens the channel's login UI; nothing is returned here.
        ChannelSdk.Request((int)GPLATTYPE_bw_bw.PLAT_UC, "Login");
    }

    public void QiHoo360SDKLogin()
    {
        ChannelSdk.Request((int)GPLATTYPE_bw_bw.PLAT_360, "Login");
    }

    public void DuoKuSDKLogin()
    {
        ChannelSdk.Request((int)GPLATTYPE_bw_bw.PLAT_DK, "Login");
    }

    public void DJSDKLogin()
    {
        ChannelSdk.Request((int)GPLATTYPE_bw_bw.PLAT_DJ, "Login");
    }

    public void GfanSDKLogin()
    {
        ChannelSdk.Request((int)GPLATTYPE_bw_bw.PLAT_GFAN, "Login");
    }

    public void WDJSDKLogin()
    {
        ChannelSdk.Request((int)GPLATTYPE_bw_bw.PLAT_WDJ, "Login");
    }

    /// <summary>
    /// UC用户中心
    /// </summary>
    public void UCSDKUserCenter()
    {
        ChannelSdk.Request((int)GPLATTYPE_bw_bw.PLAT_UC, "UserCenter");
    }

    /// <summary>
    /// 多酷用户中心
    /// </summary>
    public void DKSDKUserCenter()
    {
        ChannelSdk.Request((int)GPLATTYPE_bw_bw.PLAT_DK, "UserCenter");
    }

    /// <summary>
    /// CK用户中心: 用记住的账号自动登录
    /// </summary>
    public void CKAutoLogin()
    {
        // CK requests use ChannelSdk.Channel instead of a platform constant, so they go to
        // whichever channel is active.
        ChannelSdk.Request(ChannelSdk.Channel, "AutoLogin");
    }

    /// <summary>
    /// CK用户中心: 用户名登录
    /// </summary>
    public void CKUsernameLogin(string userName, string password)
    {
        ChannelSdk.Request(ChannelSdk.Channel, "UsernameLogin", userName, password);
    }

    /// <summary>
    /// CK用户中心: 用户名注册
    /// </summary>
    public void CKUsernameRegister(string userName, string password)
    {
        ChannelSdk.Request(ChannelSdk.Channel, "UsernameRegister", userName, password);
    }

    /// <summary>
    /// CK用户中心: 手机号加验证码登录 (切换账号)
    /// </summary>
    public void CKLoginphonenumber(string phone, string code, bool changeAccount)
    {
        ChannelSdk.Request(ChannelSdk.Channel, "Loginphonenumber", phone, code);
    }

    /// <summary>
    /// CK用户中心: 给手机发验证码
    /// </summary>
    public void CKlogingetVerifyCode(string phone)
    {
        ChannelSdk.Request(ChannelSdk.Channel, "GetVerifyCode", phone);
    }
}
