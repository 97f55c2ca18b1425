/*
 * Clicking a reward button shows a tooltip listing what that reward contains. It clears earlier
 * tips under the AwardTips holder, adds a fresh tip prefab at the button's world position, and has
 * GBTipLabel fill it from the activity list that matches the parent bulletin's Id.
 */
using UnityEngine;
using socket_struct;
public class GBTipAward : MonoBehaviour
{
    public GameObject AwardTipPrefab;
    public GameObject GbawardTip;
    private GBTipLabel tiplab;
    private Camera _UICamera;
    void Start()
    {
        if (GbawardTip == null)
        {
            GbawardTip = GameObject.Find("AwardTips");
        }
    }

    void OnClick()
    {
        Transform tran = GbawardTip.transform;
        // Removing the previous tips first keeps at most one tooltip on screen.
        NGUITools.RemoveChildImmediate(tran);
        GameObject lab = NGUITools.AddChild(GbawardTip, AwardTipPrefab).gameObject;
        lab.transform.position = base.transform.position;
        Vector3 Vect = lab.transform.localPosition;
        // Setting local z to -1 draws the tip in front of its holder.
        Vect.z = -1;
        lab.transform.localPosition = Vect;      
        GB_GameBulletin giftbullet = base.gameObject.transform.parent.gameObject.GetComponent<GB_GameBulletin>();
        // Uses the same Id codes as GB_GameBulletin.CSendMsg: -1 and -2 pick the two daily lists,
        // and any other Id picks the general activity list.
        if (giftbullet.Id == -1)
        {
            lab.GetComponent<GBTipLabel>().Fill(Game.GbNewActivity.GBDayOnlineAcyList, giftbullet.AwardId);
        }
        else if (giftbullet.Id == -2)
        {
            lab.GetComponent<GBTipLabel>().Fill(Game.GbNewActivity.GBDayLoginList, giftbullet.AwardId);
        }
        else
        {
            lab.GetComponent<GBTipLabel>().Fill(Game.GbullMgr.GBActivityListsz, giftbullet.AwardId);
        }        
    }
}
