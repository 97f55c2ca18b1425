/*
 * On click, loads the named scene through the Game singleton, either asynchronously or not, with
 * the configured client state. In battle type 2, the BattleMgr's battle UI is torn down first. An
 * empty name does nothing.
 */
using UnityEngine;
public class OpenLevel : MonoBehaviour
{
	public bool async;
	public string levelName;
	public GameClientStatus_bw state = GameClientStatus_bw.GC_Null;

	private void OnClick()
	{
		if (!string.IsNullOrEmpty(this.levelName))
		{
			if (Game.CurSceneAttrInfo.BattleType == 2)
			{
				GameObject gameObject = GameObject.Find("BattleMgr");
				if (gameObject != null)
				{
					BattleMgr_bw component = gameObject.GetComponent<BattleMgr_bw>();
					if (component != null)
					{
						component.BattleUIAllDestory_bw();
					}
				}
			}
			if (this.async)
			{
				Singleton<Game>.Instance.LoadSceneLevelAsync_bw(this.levelName, this.state);
			}
			else
			{
				Singleton<Game>.Instance.LoadSceneLevel_bw(this.levelName, this.state);
			}
		}
	}
}
