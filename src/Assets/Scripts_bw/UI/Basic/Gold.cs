/*
 * Shows a gold amount in a label, switching to units of 10000 through text entry 5208 once the
 * amount reaches m_UpperLimitToCut. Setting Money clamps negatives to zero and redraws the label.
 */
using System;
using UnityEngine;


public class Gold : MonoBehaviour
{
    private const Int64 MAXMONEY = 100000;
    private const Int64 WAN = 10000;

    private Int64 mMoney = 500 ;
    
    public Int64 Money
    {
        set
        {
            if (value < 0) value = 0;
            mMoney = value;
            
            SetUILabel_bw();
        }


        get { return mMoney; }
    }

    public UILabel Lbl_Gold = null;
    public Int64 m_UpperLimitToCut = 0;
    public bool IsInitText = true;

    void SetUILabel_bw()
    {
        if (mMoney >= m_UpperLimitToCut)
        {
            // Integer division drops the remainder, so 123456 shows as 12, while 99999 is below
            // the 100000 limit and shows as is.
            Int64 wan = mMoney / WAN;
            Lbl_Gold.text = string.Format(Game.GetText(5208), wan);
        }
        else
        {
            Lbl_Gold.text = mMoney.ToString();
        }

    }

    void Awake()
    {
        m_UpperLimitToCut = MAXMONEY;//为了解决第一次初始化界面数据显示不正确
        if(IsInitText)
            SetUILabel_bw();
    }
}
