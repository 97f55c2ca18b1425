/*
 * Shows a highlight object when something is claimable. Awake hides it, and Start sends a daily
 * award request with 0 and subscribes five game events. The handlers check for activity rewards
 * with rewardState 1 and for a zero day count on the login award, and only ever switch the effect
 * on. Apart from Awake, only Click_paixu can switch it off. OnDestroy removes the same five
 * handlers.
 */
using UnityEngine;
using System.Collections.Generic; 

public class GBEffect : MonoBehaviour
{
    public GameObject Gbeffect;
    /// <summary>
    /// Holds a reference to the caller's list, not a copy.
    /// </summary>
    private List<int> AwardCount;

    void Awake()
    {
        Gbeffect.SetActive(false);
    }
    void Start()
    {
        GameSendMsg.DailyAward_bw(0);
        Game.Instance.GetDailyAwardEvt += Click_paixu;
        Game.Instance.GetNEwAwardtoSuccs += ActivityEffevt;
        Game.Instance.GetNEwAwtoEff += NewEffect;
        Game.Instance.NewOnlineDzx += NewActivityEffect;
        Game.Instance.LoginActivity += DayLoginReward;
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        Game.Instance.GetDailyAwardEvt -= Click_paixu;
        Game.Instance.GetNEwAwardtoSuccs -= ActivityEffevt;
        Game.Instance.GetNEwAwtoEff -= NewEffect;
        Game.Instance.NewOnlineDzx -= NewActivityEffect;
        Game.Instance.LoginActivity -= DayLoginReward;
    }

    /// <summary>
    /// Lights the effect when login activity data exists and the day count for GC_OnlineLoginAward
    /// is still 0.
    /// </summary>
    private void DayLoginReward()
    {
        
        if (Game.GbNewActivity.GBDayLoginActy != null)
        {
            if (Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_OnlineLoginAward) == 0)
            {
                if (Gbeffect != null && !Gbeffect.active)
                {
                    Gbeffect.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Counts entries with rewardState 1 across the online reward list and every activity's reward
    /// list; a single one is enough. For example, 0 online and 2 activity entries give num 2, and
    /// the effect is shown. A count of 0 leaves the effect as it is rather than hiding it.
    /// </summary>
    private void NewActivityEffect()
    {
        int num = 0;
        foreach (socket_struct.StructActivityReward me in Game.GbNewActivity.GBDayOnLineReward)
        {
            if (me.rewardState == 1)
            {
                num += 1;
            }
        }
        foreach (socket_struct.StructActivityRewards son in Game.GbullMgr.GBActAwardListsz)
        {
            foreach (socket_struct.StructActivityReward son1 in son.rewards)
            {
                if (son1.rewardState == 1)
                {
                    num += 1;
                }
            }
        }
        if (num != 0)
        {
            if (Gbeffect != null)
            {
                Gbeffect.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Repeats the activity scan and then also runs the login and online checks, making it the
    /// fullest recheck of the three.
    /// </summary>
    private void NewEffect()
    {
        int num = 0;
        foreach (socket_struct.StructActivityRewards son in Game.GbullMgr.GBActAwardListsz)
        {
            foreach (socket_struct.StructActivityReward son1 in son.rewards)
            {
                if (son1.rewardState == 1)
                {
                    num += 1;
                }
            }
        }
        if (num != 0)
        {
            if (Gbeffect != null)
            {
                Gbeffect.SetActive(true);
            }
        }
        DayLoginReward();
        NewActivityEffect();
    }
    /// <summary>
    /// Only preaward 0 touches the effect directly. A non-empty curaward shows it and an empty one
    /// hides it. The scan that follows can turn it back on, so the hide must come before the scan.
    /// The login and online checks run for any preaward.
    /// </summary>
    void Click_paixu(int preaward, List<int> curaward, List<socket_struct.StructReward> awardtype, int arenarank)
    {
        if (preaward == 0)
        {

            AwardCount = curaward;
           
            if (curaward.Count > 0)
            {
                Gbeffect.SetActive(true);
            }
            else
            {
                Gbeffect.SetActive(false);
            }
           
            foreach (socket_struct.StructActivityRewards son in Game.GbullMgr.GBActAwardListsz)
            {
                foreach (socket_struct.StructActivityReward son1 in son.rewards)
                {
                    if (son1.rewardState == 1)
                    {
                        if (Gbeffect != null)
                        {
                            Gbeffect.SetActive(true);
                        }
                    }
                }
            }
        }
        DayLoginReward ( );
        NewActivityEffect ( );
    }

    /// <summary>
    /// Scans the list carried by the event rather than the stored Game.GbullMgr list.
    /// </summary>
    void ActivityEffevt(List<socket_struct.StructActivityRewards> NewSuccAwd)
    {
        foreach (socket_struct.StructActivityRewards son in NewSuccAwd)
        {
            foreach (socket_struct.StructActivityReward son1 in son.rewards)
            {
                if (son1.rewardState == 1)
                {
                    if (Gbeffect != null)
                    { 
                        Gbeffect.SetActive(true); 
                    }
                }
            }
        }
    }
}
