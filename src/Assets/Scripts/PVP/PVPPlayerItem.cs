/*
 * One row of the PVP player list: InitSelf fills the labels, reparents the row and resets its
 * scale, and a press sends the row's index to the PVPPlayerList_bw two levels up, which owns the
 * highlight.
 */
using UnityEngine;

public class PVPPlayerItem_bw : MonoBehaviour 
{
	public int _Index;
	
	public UILabel _NameLabel;
	public UILabel _LevelLabel;

	public GameObject _Selected;

	void Awake()
	{
		_Selected.SetActiveRecursively(false);
	}

	void OnPress()
	{
		transform.parent.parent.gameObject.GetComponent<PVPPlayerList_bw>().OnSelectItem(_Index);
	}
	
	public void InitSelf(int id, string name, int level, Transform tParent)
	{
		_Index = id;
		_NameLabel.text = name;
		_LevelLabel.text = level.ToString();
		transform.parent = tParent;

		Vector3 ptScale = transform.localScale;
		ptScale.x = 235f;
		ptScale.y = 3f;
		ptScale.z = 1f;
		transform.localScale = ptScale;

		_Selected.SetActiveRecursively(false);
	}
}
