/*
 * Shows an online-hang effect on the player while hanging is active. It hides and stops the effect
 * when the cancel event fires. The effect object is created lazily as a child and reused, and
 * assigning CityPlayer replays an existing effect on the new player.
 */
using UnityEngine;

public class PlayerOnlineHangControl : MonoBehaviour {
	
	OnlineHangEffect_bw effect;
	
	private Transform cityPlayer;
	
	public Transform CityPlayer{ get{return this.cityPlayer;} 
		set{
			this.cityPlayer = value;
				
			// The effect is replayed here only if a hang has already created it; otherwise
			// OnBeginHang attaches it later.
			if(effect != null)
			{
			effect.PlayEffectAnimation_bw( cityPlayer);}
		}
	}
	
	GameObject EffectPrefab;
		
	void OnCancelHang()
	{
		if( EffectPrefab != null )
		{
			 EffectPrefab.SetActive(false);
		}
		if( effect != null )
		{
			effect.StopEffectAnimation_bw();
		}
	}
	
	void OnBeginHang()
	{
		if( EffectPrefab == null )
		{
			GameObject _pObj = Resources.Load( "PrefabN/GameCity/OnlineHangEffect_bw" ) as GameObject ;
			EffectPrefab = Instantiate( _pObj, new Vector3(0f, 0f, -10f), Quaternion.identity) as GameObject;
			EffectPrefab.transform.parent = this.transform;
		}
		
		EffectPrefab.SetActive(true);
		
        effect = EffectPrefab.GetComponent<OnlineHangEffect_bw>();
		effect.PlayEffectAnimation_bw( cityPlayer);
	}
	
	void OnDestroy()
	{
		Singleton<Game>.Instance.OnlineHangBeginEvt -= OnBeginHang;
		Singleton<Game>.Instance.CancelOnlineHangEvt -= OnCancelHang;
	}
	
	void OnEnable()
	{
		 // OnEnable can run many times. Removing the handlers before adding them keeps each one
		 // subscribed once, so a single event never plays the effect twice.
		 Singleton<Game>.Instance.OnlineHangBeginEvt -= OnBeginHang;
		 Singleton<Game>.Instance.CancelOnlineHangEvt -= OnCancelHang;
		 Singleton<Game>.Instance.OnlineHangBeginEvt += OnBeginHang;
		 Singleton<Game>.Instance.CancelOnlineHangEvt += OnCancelHang;
		
		// A hang may already be running when this is enabled, and its begin event would have been
		// missed. A positive remaining time starts the effect at once.
		if( Singleton<Game>.Instance._OnlineHangLastTime > 0f )
		{
			OnBeginHang();
		}
	}
}
