/*
 * Holds per-row payment data that PayMoneyUIII writes and reads back.
 */
using UnityEngine;

public class PaymentList : MonoBehaviour {
	public UILabel _PayName ;
	public string payType;
	public string payNum;
	public bool isPhoneCard;

}
