/*
 * Shows the attached text only while its Animation plays: GOTextPlay starts it, Update hides the
 * object once playback ends, and GOTextStop hides and stops it at once.
 */
using UnityEngine;
using EasyMotion2D;

[RequireComponent(typeof(Animation))]
public class BattlePlayGOText_bw : MonoBehaviour {
	
	BitmapFontTextRenderer _battlePlayGoText;

	public bool Working = false;
	public void GOTextPlay () {
		_battlePlayGoText.visible = true;
		gameObject.active = true;	
		Working = true;
		
		animation.Play();
	}
	
	void Awake () {
		_battlePlayGoText = GetComponent<BitmapFontTextRenderer>();
	}
	
	void Update () {
		if (!animation.isPlaying) {
			gameObject.active = false;
			_battlePlayGoText.visible = false;
		}
	}
	
	public void GOTextStop () {
		gameObject.active = false;
		_battlePlayGoText.visible = false;
		animation.Stop();
		Working = false;
	}
}
