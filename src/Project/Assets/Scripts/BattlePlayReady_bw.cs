/*
 * Plays a one-off ready animation loaded from an asset bundle. Once its clip length has passed, it
 * sends the message named in BattleReadyPlay_bw to _messageTarget, which has to be assigned
 * beforehand. LateUpdate does the timing only while a play is pending and sends once.
 */
using System;
using UnityEngine;
using EasyMotion2D;

public class BattlePlayReady_bw : MonoBehaviour {
	
	float _battlePlayReadyTime;
	
	float _battlePlayReaderCurrentTime;
	
	bool _ifPlaying = false;
	
	SpriteAnimation _Animation;
	
	public GameObject _messageTarget;
	public string _messageFunction;
	
	
	public static string _battleReadyName = "SpecialEffect/Scene/t_secne_06";
	void LateUpdate () {
		if (!_ifPlaying)
		{
			return;
		}
		_battlePlayReaderCurrentTime += Time.smoothDeltaTime;
		// A clip of zero length never triggers the message, so the play stays pending.
		if (_battlePlayReadyTime > 0
			&& _battlePlayReaderCurrentTime >= _battlePlayReadyTime)
		{
			if (_messageTarget != null
				&& _messageFunction != null)
			{
				_messageTarget.SendMessage (_messageFunction);
			}
			_ifPlaying = false;
		}
			
	}
	
	/// <summary>
	/// Returns without starting the timer when the object has no SpriteAnimation or the clip fails
	/// to load.
	/// </summary>
	public void BattleReadyPlay_bw (string funcName) {
		
		_Animation = GetComponent<SpriteAnimation>();
		if (_Animation == null) {
			return;
		}
		
		SpriteAnimationClip clip = Global.Instance.BundleManagerN.LoadBundleResource(BundleDownLoadControl.GetDownLoadAssetPath(_battleReadyName), string.Empty, true, typeof (UnityEngine.Object), false) as SpriteAnimationClip;
		RoleAvatar_bw.DoCheckAnimationSpritesImg_bw(BundleDownLoadControl.GetDownLoadAssetPath(_battleReadyName), clip);
		if (clip == null) {
			return;
		}
		_Animation.AddClip(clip);
		_Animation.StopAll();
		_battlePlayReadyTime = clip.length;
		_ifPlaying = true;
		_battlePlayReaderCurrentTime = 0;
		_messageFunction = funcName;
		_Animation.Play(clip.name);
	}
	
	public void DestoryAll(){
		_ifPlaying = false;
		
		// The object is deactivated and its animation cleared before it is destroyed, and the
		// bundle is released afterwards.
		gameObject.SetActive(false);
		if(_Animation != null){
			_Animation.StopAll();
			_Animation.Clear();
		}
		_Animation = null;
		GameObject.DestroyImmediate(gameObject);
		Global.Instance.BundleManagerN.DestroyBundle (_battleReadyName, true);
	}
}
