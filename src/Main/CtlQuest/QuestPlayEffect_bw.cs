/*
 * Plays quest accept and finish effects through one QuestEffectMgr_bw instance, loaded from
 * Resources and created the first time it is needed. Awake subscribes the accept and finish
 * handlers to the game's quest events and OnDestroy removes them; the daily handlers are not
 * subscribed in this class. Each handler ignores its quest id.
 */
using UnityEngine;

public class QuestPlayEffect_bw : MonoBehaviour
{
    private GameObject EffectPrefab;

    public void FinishDailyQuestEffect_bw(int id)
    {
        QuestEffectMgr_bw ins = LoadAnimationPrefab();
        ins.FinishDailyQuestEffect_bw();
    }
    public void AcceptDailyQuestEffect_bw(int id)
    {
        QuestEffectMgr_bw ins = LoadAnimationPrefab();
        ins.AcceptDailyQuestEffect_bw();
    }
    public void FinishQuestEffect_bw(int id)
    {
        QuestEffectMgr_bw ins = LoadAnimationPrefab();
        ins.FinishQuestEffect_bw();
    }
    public void AcceptQuestEffect_bw(int id)
    {
        QuestEffectMgr_bw ins = LoadAnimationPrefab();
        ins.AcceptQuestEffect_bw();
    }


    private QuestEffectMgr_bw LoadAnimationPrefab()
    {
        if (EffectPrefab == null)
        {
            GameObject obj = (GameObject)Resources.Load("PrefabN/GameCity/QuestEffect_bw");
            // Created once at world position (0, -50, -10) and kept in EffectPrefab; reparenting
            // it on later calls keeps that world position.
            EffectPrefab = (GameObject)Instantiate(obj, new Vector3(0, -50, -10), Quaternion.identity);
        }

        // Reactivated on every call, so an effect that was deactivated earlier can play again.
        EffectPrefab.SetActive(true);
        QuestEffectMgr_bw ins = EffectPrefab.GetComponent<QuestEffectMgr_bw>();
        ins.transform.parent = this.transform;
        return ins;
    }
    void Update()
    {

    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.AcceptQuestEvt -= AcceptQuestEffect_bw;
        Singleton<Game>.Instance.FinishQuestEvt -= FinishQuestEffect_bw;
    }
    void Awake()
    {
        Singleton<Game>.Instance.AcceptQuestEvt += AcceptQuestEffect_bw;
        Singleton<Game>.Instance.FinishQuestEvt += FinishQuestEffect_bw;
    }
}
