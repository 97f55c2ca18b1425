/*
 * Opens the city UI whenever this object is enabled and closes it whenever it is disabled, but
 * only while the city manager instance exists.
 */
using UnityEngine;

public class SetPlayersVisible:MonoBehaviour {

  public Component targetCity;
  void OnDisable(){
    if(GameCityMgr_bw.Instance != null)
    {
      GameCityMgr_bw.Instance.CloseGameCityUI_bw();
    }
  }

  void OnEnable()
  {
    if(GameCityMgr_bw.Instance != null)
    {
      GameCityMgr_bw.Instance.OpenGameCityUI_bw();
    }
  }
}
