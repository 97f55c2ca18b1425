/*
 * On click, destroys mainPanel if the player is in a union; otherwise loads the levelName scene
 * asynchronously with the configured state.
 */
using UnityEngine;

public class LeagueListClose : MonoBehaviour {
    public GameObject mainPanel;
    public string levelName;
    public GameClientStatus_bw state = GameClientStatus_bw.GC_Null;

    void OnClick()
    {
        if (Game.TradeUnionMgr.Id > 0)
        {
            Destroy(mainPanel);
        }
        else
        {
            Singleton<Game>.Instance.LoadSceneLevelAsync_bw(levelName, state);
        }
    }
}
