/*
 * Picks which union screen to show under this object. Players in a union get the main screen once
 * the server sends union info; others get the join list at once. Create and init events swap in
 * the main screen. When the local player quits or is kicked, the main screen is destroyed and the
 * list is shown again.
 */
using UnityEngine;

public class LeagueLoadPrefab : MonoBehaviour {
    private static string m_LeagueListPrefab = "PrefabN/UI/League/LeagueListUI";
    private static string m_LeagueMainPrefab = "PrefabN/UI/League/LeagueMainUI";

	// Use this for initialization
	void Start () {
        if (Game.TradeUnionMgr.Id > 0)
        {
            GameSendMsg.SendRequireTradeUnionInfo();
        }
        else {          
            InitLeagueListPanel();
        }
	}

    private void OnEnable() {
        Game.TradeUnionMgr.CreateTradeUnion += this.RefreshTradeUnionUI;
        Game.TradeUnionMgr.InitTradeUnion += this.RefreshTradeUnionUI;
        Game.TradeUnionMgr.TradeUnionQuitSuccess += this.OnQuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionKickSuccess += this.OnQuitTradeUnion;

    }

    private void OnDisable() {
        Game.TradeUnionMgr.CreateTradeUnion -= this.RefreshTradeUnionUI;
        Game.TradeUnionMgr.InitTradeUnion -= this.RefreshTradeUnionUI;
        Game.TradeUnionMgr.TradeUnionQuitSuccess -= this.OnQuitTradeUnion;
        Game.TradeUnionMgr.TradeUnionKickSuccess -= this.OnQuitTradeUnion;
    }

    private void OnBuffLimit()
    {
        Destroy(this.gameObject);
    }

    void InitLeagueListPanel() {
        // This guard stops the list from being added for a union member, whichever path calls it.
        if (Game.TradeUnionMgr.Id > 0)
        {
            return;
        }
        GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(LeagueLoadPrefab.m_LeagueListPrefab, string.Empty, true, typeof(Object), true) as GameObject;
        GameObject reLeague = NGUITools.AddChild(this.gameObject, go);
    }

    void RefreshTradeUnionUI() {
        if (Game.TradeUnionMgr.Id > 0)
        {
            GameObject go = Global.Instance.BundleManagerN.LoadBundleResource(LeagueLoadPrefab.m_LeagueMainPrefab, string.Empty, true, typeof(Object), true) as GameObject;
            LeagueMainUI = NGUITools.AddChild(this.gameObject, go);
        }
        else
        {
            InitLeagueListPanel();
        }
    }

    /// <summary>
    /// Main screen instance added by RefreshTradeUnionUI, kept so OnQuitTradeUnion can destroy it;
    /// it is null until then.
    /// </summary>
    GameObject LeagueMainUI;
    void OnQuitTradeUnion(long roleId)
    {
        // Quit and kick events fire for any member, but only the local player's own departure
        // swaps the screens.
        if (roleId == Game.ClientRoleInfo.role_id)
        {
            if (LeagueMainUI != null)
            {
                Destroy(LeagueMainUI);
            }

            InitLeagueListPanel();

        }
    }
}
