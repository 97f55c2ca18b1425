/*
 * Tab button that switches between the three bulletin pages according to its name field. The
 * chosen page is activated and moved to x 0, and the other two are deactivated and parked at x
 * 1480 or -1480, all at z -15.
 */
using UnityEngine;
using socket_struct;

public class GB_SwitchLabels : MonoBehaviour
{
    public GameObject GBGifts;
    public GameObject GBActivity;
    public GameObject GBAffiche;
    /// <summary>
    /// This public field hides the inherited Object.name; any value other than the three page names
    /// makes OnClick do nothing.
    /// </summary>
    public string name;
    public GameBulletinUI GbBullUI;
    void Start()
    {
       
    }
    void Update()
    {

    }

    void OnClick()
    {
        if (name == "GBGifts")
        {
            GBActivity.SetActive(false);
            GBActivity.transform.localPosition = new Vector3(1480, 0, -15);
            GBAffiche.SetActive(false);
            GBAffiche.transform.localPosition = new Vector3(-1480, 0, -15);
            GBGifts.SetActive(true);
            GBGifts.transform.localPosition = new Vector3(0, 0, -15);
        } if (name == "GBActivity")
        {
            // Before showing the activity page it asks the bulletin UI to re-sort, unless no UI is
            // assigned.
            if (GbBullUI != null)
            {
                GbBullUI.Paixu();
            }
            GBGifts.SetActive(false);
            GBGifts.transform.localPosition = new Vector3(1480, 0, -15);
            GBAffiche.SetActive(false);
            GBAffiche.transform.localPosition = new Vector3(-1480, 0, -15);
            GBActivity.SetActive(true);
            GBActivity.transform.localPosition = new Vector3(0, 0, -15);
        } if (name == "GBAffiche")
        {
            GBGifts.SetActive(false);
            GBGifts.transform.localPosition = new Vector3(1480, 0, -15);
            GBActivity.SetActive(false);
            GBActivity.transform.localPosition = new Vector3(-1480, 0, -15);
            GBAffiche.SetActive(true);
            GBAffiche.transform.localPosition = new Vector3(0, 0, -15);
        }
    }
}
