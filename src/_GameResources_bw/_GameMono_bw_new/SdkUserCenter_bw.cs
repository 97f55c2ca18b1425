/*
 * Shows a user-center button only for platform values 1 and 3, using the sprite that matches the
 * platform. A click opens that platform's SDK user center through PluginMgr.
 */
using UnityEngine;

public class SdkUserCenter_bw : MonoBehaviour {
  public UISprite sprite;
  /// <summary>
  /// Read from the player config when the component is constructed, which happens before Awake
  /// runs.
  /// </summary>
  private int platform = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
  void Awake(){
    gameObject.SetActive(false);
    if (platform == 1){
      gameObject.SetActive(true);
      sprite.spriteName = "UCUserCenter";
    }else if (platform == 3){
      gameObject.SetActive(true);
      gameObject.SetActive(true);
      sprite.spriteName = "DKUserCenter";
    }
  }
  void OnClick(){
    if (platform == 1) {
      Singleton<PluginMgr>.Instance.UCSDKUserCenter ();
      Debug.Log ("------------------UCSDKUserCenter");
    }else if (platform == 3){
      Singleton<PluginMgr>.Instance.DKSDKUserCenter();
      Debug.Log ("------------------DKSDKUserCenter");
    }
  }
}
