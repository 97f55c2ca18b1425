/*
 * Remembers the login account and password between runs in PlayerPrefs: OnCreateResp stores them
 * after a successful login, and Create copies them back into the GameClientConfig_bw singleton. A
 * value is restored only when its save flag was 1.
 */
using UnityEngine;

/// <summary>
/// 通行证资料：记住的账号、密码（PlayerPrefs）
/// </summary>
public class CreatePassport : Singleton<CreatePassport>
{
    public const string UserNameKey = "UserName";
    public const string PassWordKey = "PassWord";
    public const string SaveAccountKey = "SaveAccount";
    public const string SavePasswordKey = "SavePassword";

    /// <summary>
    /// 读取记住的通行证资料到客户端设置
    /// </summary>
    public void Create()
    {
        GameClientConfig_bw config = Singleton<GameClientConfig_bw>.Instance;
        config.SaveAccount = PlayerPrefs.GetInt(SaveAccountKey, 0);
        config.SavePassword = PlayerPrefs.GetInt(SavePasswordKey, 0);
        // Any flag other than 1, including the default 0 when no key exists, yields an empty name.
        config.UserName = config.SaveAccount == 1 ? PlayerPrefs.GetString(UserNameKey, string.Empty) : string.Empty;
        config.PassWord = config.SavePassword == 1 ? PlayerPrefs.GetString(PassWordKey, string.Empty) : string.Empty;
    }

    /// <summary>
    /// 登录时记下通行证: 结果为0时按勾选保存账号、密码 (未勾选的清掉)
    /// </summary>
    public void OnCreateResp(string userName, string passWord, int result, int saveAccount, int savePassword)
    {
        // Any nonzero result keeps the previously saved values.
        if (result != 0)
        {
            return;
        }
        PlayerPrefs.SetInt(SaveAccountKey, saveAccount);
        PlayerPrefs.SetInt(SavePasswordKey, savePassword);
        PlayerPrefs.SetString(UserNameKey, saveAccount == 1 ? userName : string.Empty);
        PlayerPrefs.SetString(PassWordKey, savePassword == 1 ? passWord : string.Empty);
    }
}
