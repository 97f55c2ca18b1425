/*
 * Holds the five labels of one auto-fight result row, which AutoFightMgr_bw fills in.
 */
using UnityEngine;
public class AutoFightItem_bw : MonoBehaviour
{
	public UILabel _nameLab;
	public UILabel _expLab;
	public UILabel _strLab;
	public UILabel _orderLab;
	public UILabel _awardLab;
}
