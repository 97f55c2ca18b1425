/*
 * Shows a level-up effect over the player whenever the game reports a role level or experience
 * change flagged as a level-up. It subscribes in Awake and unsubscribes in OnDestroy, and builds
 * the effect object only once as a child, then reuses it for every later level-up.
 */
using UnityEngine;

public class PlayerLevelUpCtrl : MonoBehaviour {
	
	private Transform cityPlayer;
	
	public Transform CityPlayer{ get{return this.cityPlayer;} set{cityPlayer = value;} }
	
	GameObject EffectPrefab; 
	
	void ChangeRoleLevelExpDelegate ( bool levelup)
	{
		if(!levelup)
			return;
		
		// The effect object is built on the first level-up only and kept for reuse. Each later
		// call just reactivates it and replays the animation on the current CityPlayer.
		if( EffectPrefab == null )
		{
			GameObject _pObj = Resources.Load( "PrefabN/GameCity/LevelUpEffect_bw" ) as GameObject ;
			EffectPrefab = Instantiate( _pObj, new Vector3(0f, 0f, -10f), Quaternion.identity) as GameObject;
			EffectPrefab.transform.parent = this.transform;
		}
		
		EffectPrefab.SetActive(true);
		
        LevelUpEffect_bw _Effect = EffectPrefab.GetComponent<LevelUpEffect_bw>();
		_Effect.PlayEffectAnimation_bw( cityPlayer);
	}
	
	void OnDestroy()
	{
		Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= ChangeRoleLevelExpDelegate;
	}
	
	void Awake()
	{
		 Singleton<Game>.Instance.ChangeRoleLevelExpEvt += ChangeRoleLevelExpDelegate;
	}
}
