/*
 * On click, and only while this component is enabled, asks the server to sort the main bag when
 * the stock-take check says it needs arranging.
 */
using UnityEngine;

public class PackageResortBtn_bw : MonoBehaviour {

    void OnClick()
    {
        if (enabled&&Game.StockTake.CheckPlayerBagNeedArrange_bw(PackageUIMgr_bw.PackageUIEnum))
        {
            //排列信息
            GameSendMsg.BagResort_bw(PackageUIMgr_bw.PackageUIEnum);
        }
    }
}
