/*
 * Holds inspector references to the city hall's corner, bottom and cross-button controls.
 */
using UnityEngine;

public class CityHallMgr_bw : MonoBehaviour
{
    //右上角和底部变量初始化
    public SimpleBtnMgr_bw _RightTopH;
    public MainCrossBtnMgr_bw _BottomH;
    public MainCrossBtnMgr_bw _BottomV;

    public CrossButtonMove_bw _CrossBtn;
}
