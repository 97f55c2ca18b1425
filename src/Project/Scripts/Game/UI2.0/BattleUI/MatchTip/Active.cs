/*
 * On click, stores the BattleMultipleUI scene as the next scene and starts loading it
 * asynchronously with the GC_PveMulity client status.
 */
using UnityEngine;

public class Active : MonoBehaviour
{
	void OnClick()
	{
        Game.NextScene = "BattleMultipleUI";              

        Singleton<Game>.Instance.LoadSceneLevelAsync_bw(Game.NextScene, GameClientStatus_bw.GC_PveMulity);
	}
}
