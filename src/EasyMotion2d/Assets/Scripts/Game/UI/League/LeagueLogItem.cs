/*
 * Shows one log line by writing the given text into its label.
 */
using UnityEngine;

public class LeagueLogItem : MonoBehaviour {
    public UILabel m_LogInfo;

    public void InitData(string log)
    {
        m_LogInfo.text = log;
    }
}
