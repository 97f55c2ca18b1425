/*
 * When clicked, sends a reward claim for the level shown on the parent panel.
 */
using UnityEngine;

public class VIP_Bt : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void OnClick()
    {

        VIP_Upgrade viptr = this.transform.parent.GetComponent<VIP_Upgrade>();
        int viplvel = int.Parse(viptr.VIP_leve.text);

        // Level 0 sends nothing.
        if (viplvel > 0)
        {
            GameSendMsg.VipAwardGet_bw(viplvel);
        }
    }
}
