/*
 * Click handler for a tab button: the name field selects which gift panel to show, Daily or Up,
 * and the other panel is hidden.
 */
using UnityEngine;

/// <summary>
/// VIP切换
/// </summary>

public class VIP_switching : MonoBehaviour {

    public GameObject VipUI;
    public GameObject Daily_gift;
    public GameObject Up_gift;

    public string name;

    public UILabel vip_leveUp;  //VIP等级 
    public UILabel vipLevelup_Label; //升级文字

    private int viplevel;

	void Start () {
	
	}

    void OnClick()
    {
        if (name == "Daily")
        {
            if (!(Daily_gift.active))
            {
                Daily_gift.SetActiveRecursively(true);
            }
            Up_gift.SetActiveRecursively(false);

            #region 2014-08-04(判断它的VIP等级，达到12级后去掉升级文字)
            // At VIP level 12 or above the two level-up labels are hidden, and nothing here shows
            // them again.
            viplevel = Game.VipMgr.Vip.Level;//当前VIP level
            if (viplevel >= 12)
            {
                vip_leveUp.gameObject.SetActive(false);
                vipLevelup_Label.gameObject.SetActive(false);
            }
            #endregion

        }
        if (name == "Up")
        {
            if (!(Up_gift.active))
            {
                Up_gift.SetActiveRecursively(true);
                // UpgiftTrue is sent only when the Up panel was inactive, and no error occurs if
                // VipUI has no receiver for it.
                VipUI.SendMessage("UpgiftTrue", SendMessageOptions.DontRequireReceiver);
            }
            Daily_gift.SetActiveRecursively(false);
        }

	}

}
