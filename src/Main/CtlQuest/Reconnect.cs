/*
 * On click, closes the logic-server socket and opens it again, sending auth once connected. While
 * the game status is GC_Reconecttion, Update retries every 8 seconds for up to 3 tries and then
 * switches to login and restarts. The wait and try counters are static, so every instance shares
 * them.
 */
using UnityEngine;

public class Reconnect : MonoBehaviour
{
    static float _MaxWaitTime = 8f;
    static int _MaxTryNum = 3;

    static float _WaitTime;
    static int _TryNum;

    private bool isReconnect = false;

    private void ConnectCallBack()
    {
        GameSendMsg.TransmitAuth_bw();
    }

    void OnClick()
    {
        // isReconnect is never reset in this class, so each instance reacts to one click only.
        if (isReconnect)
            return;

        isReconnect = true;

        if (Game.ClientNetWork.IsConnected())
        {
            GameSendMsg.TransmitLogout_bw();
        }

        Game.ClientNetWork.SocketClose();

        Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LogicServerIP, GameIpConfig_bw.LogicServerPort, ConnectCallBack);
        _WaitTime = _MaxWaitTime;
        _TryNum = 0;
    }

    private void LoginGameAgain()
    {
        Singleton<Game>.Instance.CurStatus = GameClientStatus_bw.GC_Login;
        Global.Instance.BattleGameStart_bw();
    }

    void Update()
    {
        if (Singleton<Game>.Instance.CurStatus == GameClientStatus_bw.GC_Reconecttion && _TryNum < _MaxTryNum)
        {
            // For example, after a click, retries start at about 8, 16 and 24 seconds; the third
            // one also triggers LoginGameAgain in the same frame.
            _WaitTime -= Time.deltaTime;
            if (_WaitTime <= 0)
            {
                Game.ClientNetWork.SocketConnect(GameIpConfig_bw.LogicServerIP, GameIpConfig_bw.LogicServerPort, ConnectCallBack);

                _WaitTime = _MaxWaitTime;
                _TryNum++;
            }
            // After this, _TryNum equals _MaxTryNum, so the outer condition stops any further
            // retries.
            if (_TryNum == _MaxTryNum)
            {
                LoginGameAgain();
            }
        }
    }
}
