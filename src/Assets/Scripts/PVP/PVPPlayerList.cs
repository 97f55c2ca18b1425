/*
 * Rebuilds the player rows under a UIGrid and keeps at most one row highlighted.
 */
using socket_struct;
using System.Collections.Generic;
using UnityEngine;

public class PVPPlayerList_bw : MonoBehaviour
{
	public UIGrid _List;
	public GameObject _ItemProfab;

	void Awake()
	{
		OnSelectItem(-1);
	}

	public void FillItem_bw()
	{
		// Old rows are removed at once so that Reposition lays out only the new ones.
		NGUITools.RemoveChildImmediate(_List.transform);
		List<StructPvpBattleRoom> list = new List<StructPvpBattleRoom>();
		foreach (var data in list)
		{
			Object itemobj = Instantiate(_ItemProfab);
			var item = (itemobj as GameObject).GetComponent<PVPPlayerItem_bw>();
            item.InitSelf(1, "dew", 2, _List.transform);
		}
		_List.Reposition();
	}

	public void OnSelectItem(int index)
	{
		// Clears the highlight on every row, then highlights the row at index. The -1 passed from
		// Awake leaves all rows cleared; any other index must be a valid child position.
		for (var i = (int)_List.transform.GetChildCount(); i-- > 0; )
		{
			var item = _List.transform.GetChild(i).gameObject.GetComponent<PVPPlayerItem_bw>();
			item._Selected.SetActiveRecursively(false);
		}

		if (index >= 0)
		{
			var item = _List.transform.GetChild(index).gameObject.GetComponent<PVPPlayerItem_bw>();
			item._Selected.SetActiveRecursively(true);
		}

	}
}
