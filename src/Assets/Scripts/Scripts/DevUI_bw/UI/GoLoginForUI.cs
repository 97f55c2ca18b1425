/*
 * Offers three confirmation dialogs that each call GameSendMsg.TransmitLogout_bw: one then quits
 * the application, one calls Global.Instance.BattleGameStart_bw and a platform-specific SDK
 * logout, and one requests a role change. The role change finishes later: its confirm callback
 * only sets a flag, and OnLoadLogout, subscribed to the game's logout event from Awake to
 * OnDestroy, completes it.
 */
using UnityEngine;

public class GoLoginForUI : MonoBehaviour
{
    /// <summary>
    /// Set only by the change-role confirmation, so a logout event raised for any other reason does
    /// not trigger the role-change restart.
    /// </summary>
    private bool _ChangeRole = false;

    private void Awake()
    {
        Singleton<Game>.Instance.LogOutGameEvt += new Game.LogOutGameDelegate(this.OnLoadLogout);
        this._ChangeRole = false;
    }

    private void GoLogin()
    {
        new MessageBox().Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_321), 2), base.gameObject, delegate ()
        {
            GameSendMsg.TransmitLogout_bw();
            Application.Quit();
        }, null);
    }

    private void OnChangeAccount()
    {
        new MessageBox().Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_319), 2), base.gameObject, delegate ()
        {
            GameSendMsg.TransmitLogout_bw();
            Global.Instance.BattleGameStart_bw();
            int integer = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
            // Platforms 3, 5 and 6 each call their own SDK logout, 7, 8 and 10 to 13 only set
            // PluginMgr.isCKChangeAccout, and any other value does nothing further.
            if (integer == 3)
            {
                Singleton<PluginMgr>.Instance.DuoKuSDKLogOut();
            }
            else if (integer == 5)
            {
                Singleton<PluginMgr>.Instance.GfanSDKLogout();
            }
            else if (integer == 6)
            {
                Singleton<PluginMgr>.Instance.WDJSDKLogout();
            }
            else if (((integer == 7) || (integer == 8)) || (((integer == 10) || (integer == 11)) || ((integer == 12) || (integer == 13))))
            {
                Singleton<PluginMgr>.Instance.isCKChangeAccout = true;
            }
        }, null);
    }

    private void OnChangeRole()
    {
        new MessageBox().Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_320), 2), base.gameObject, delegate ()
        {
            GameSendMsg.TransmitLogout_bw();
            this._ChangeRole = true;
        }, null);
    }

    private void OnDestroy()
    {
        Singleton<Game>.Instance.LogOutGameEvt -= new Game.LogOutGameDelegate(this.OnLoadLogout);
    }

    /// <summary>
    /// Runs on every logout event but acts only after OnChangeRole was confirmed, marking the game
    /// as changing role before restarting.
    /// </summary>
    private void OnLoadLogout()
    {
        if (this._ChangeRole)
        {
            Singleton<Game>.Instance._IsChangeRole = true;
            Global.Instance.BattleGameStart_bw();
        }
    }
}
