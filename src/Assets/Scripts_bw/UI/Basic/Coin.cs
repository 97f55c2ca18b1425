/*
 * Shows a coin amount in a label. Setting Money stores the value and redraws the label, and the
 * redraw clamps negatives to zero, so reading Money afterwards returns 0.
 */
using System;
using UnityEngine;

public class Coin : MonoBehaviour
{
    private const Int64 MAXCOIN = 100000;
    private Int64 _CoinValue = 0; 

    public Int64 Money
    {
        set
        {
            _CoinValue = value;

            SetUILabel_bw();
        }
        get { return _CoinValue; }
    }
     
    public UILabel Lbl_Coin = null;

    void SetUILabel_bw()
    {
        if (_CoinValue < 0) _CoinValue = 0;
        Lbl_Coin.text = _CoinValue.ToString();
    }

    void Awake()
    {
        SetUILabel_bw();
    }

}
