/*
 * Shows the player's current hang time from the VIP data, along with the next VIP level's hang
 * time and tips from the HangHint table. It turns on a matching number of progress line objects. A
 * checkbox toggles Game.ShowOnlineHangInfo. Start first hides the first two line sets, then lets
 * InitData turn on the right number, and finally hides the extend labels and the third set.
 */
using UnityEngine;
using EasyMotion2D;



public class OnlineHangInfoUI : MonoBehaviour
{
    public UILabel curLabel;
    public UILabel curInfoLabel;
    
    public UILabel VIPLabel;
    public UILabel VIPInfoLabel;
    
    public UILabel extendLabel;
    public UILabel extendInfoLabel;

    public UILabel topTipsLabel;
    public UILabel centerTipsLabel;
    public UILabel bottomTipsLabel;
    public UICheckbox cbox;
    public GameObject[] ProcessLine1;
    public GameObject[] ProcessLine2;
    public GameObject[] ProcessLine3;
    private bool isSelect = false;

    // Use this for initialization
    void Start()
    {
        foreach (GameObject go in ProcessLine1)
        {
            go.SetActive(false);
        }
        foreach (GameObject go in ProcessLine2)
        {
            go.SetActive(false);
        }
        // isSelect starts false, so the check mark starts hidden.
        cbox.checkSprite.gameObject.SetActiveRecursively(isSelect);

        InitData();


        //隐藏拓展部分
        extendLabel.gameObject.SetActive(false);
        extendInfoLabel.gameObject.SetActive(false);
        foreach (GameObject go in ProcessLine3)
        {
            go.SetActive(false);
        }
    }

    private void InitData()
    {
        int vip = Game.VipMgr.Vip.Level;

        //当前挂机信息
        int count = Game.VipMgr.Vip.Afk / 2;
        for (int i = 0; i < count; ++i)
        {
            GameObject line = ProcessLine1[i];
            line.SetActive(true);
        }
        curLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3801);
        curInfoLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3802), Game.VipMgr.Vip.Afk.ToString());

        //下次挂机信息
        int hupVip = 0;
        string hangtime = string.Empty;
        int showCount = 0;
        string text1 = string.Empty;
        string text2 = string.Empty;
        // Fields are read before the test, so the values kept belong to the first row whose HupVip
        // exceeds the player's VIP level. If no row does, the last row's values stay. For VIP 3
        // and rows 1, 3 and 5, row 5 is kept.
        for (int index = 0; index < ExlDataMgr.HangHint.GetRowCount(); index++)
        {
            // int.Parse throws if the field is not an integer.
            hupVip = int.Parse(ExlDataMgr.HangHint.GetFieldByRowAndNum(index, ExlField_HangHint.HupVip).ToString());
            hangtime = ExlDataMgr.HangHint.GetFieldByRowAndNum(index, ExlField_HangHint.HangTime).ToString();
            showCount = int.Parse(ExlDataMgr.HangHint.GetFieldByRowAndNum(index, ExlField_HangHint.Show).ToString());
            text1 = ExlDataMgr.HangHint.GetFieldByRowAndNum(index, ExlField_HangHint.Text_1).ToString();
            text2 = ExlDataMgr.HangHint.GetFieldByRowAndNum(index, ExlField_HangHint.Text_2).ToString();
            if (hupVip > vip)
            {
                break;
            }
        }

        VIPLabel.text = string.Format("VIP{0}", hupVip.ToString());
        VIPInfoLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_3802), hangtime);
        topTipsLabel.text = text1;
        centerTipsLabel.text = text2;
        // The Show column decides how many ProcessLine2 objects appear.
        for (int i = 0; i < showCount; ++i)
        {
            GameObject line = ProcessLine2[i];
            line.SetActive(true);
        }
    }

    /// <summary>
    /// Repeated calls with the same state are ignored. Ticking the box sets ShowOnlineHangInfo to
    /// false, and unticking sets it to true.
    /// </summary>
    void OnActivate(bool changeAll)
    {
        if (isSelect == changeAll)
            return;
        Game.ShowOnlineHangInfo = !changeAll;
        isSelect = changeAll;
        cbox.checkSprite.gameObject.SetActiveRecursively(isSelect);
    }

}
