/*
 * Shows a combo counter. ComboPlay_bw hides both renderers for a count of 0. Otherwise it shows
 * the number and plays the Animation on the first hit. For later hits it resets the timer, which
 * Update turns into a short scale pulse. The pulse only runs while _currentTime is below _time, so
 * the starting value of 1 leaves the number at rest.
 */
using UnityEngine;
using EasyMotion2D;

[RequireComponent(typeof(Animation))]
public class BattlePlayComboText_bw : MonoBehaviour {
	
	public BitmapFontTextRenderer _comboNum;
	public BitmapFontTextRenderer _comboText;
	
	float _currentTime = 1;
	public float _time = 0.5f;
	
	public float _scale = 0.05f;
	
	ComboStatus _comboStatus;
	
	enum ComboStatus {
		ComboMove,
		ComboStay,
		ComboNone
	}
	
	public void DestroyAll_bw () {
		if (_comboNum != null) {
			_comboNum.Clear();
			Destroy(_comboNum.gameObject);
			_comboNum = null;
		}
		if (_comboText != null) {
			_comboText.Clear();
			Destroy(_comboText.gameObject);
			_comboText = null;
		}
		Destroy(gameObject);
	}
	
	//animation动画播放完毕
	void AnimationEnd () {
		_currentTime = 0;
	}
	
	//播放几连击时的效果
	public void ComboPlay_bw (int num) {
		if (num == 0) {
			gameObject.SetActiveRecursively(false);
			_comboNum.visible = false;
			_comboText.visible = false;
			_currentTime = 1;
		}
		else {
			gameObject.SetActiveRecursively(true);
			_comboNum.visible = true;
			_comboNum.text = num.ToString();
			_comboText.visible = true;
			if (num == 1) {
				animation.Play();
			}
			else {
				_currentTime = 0;
			}
			
		}
		
	}
	
	void ComboPlayEnd () {
		_currentTime = 0;
	}
	
	void Update () {
		
		_currentTime += Time.deltaTime;
		if (_currentTime  < _time * 0.5f) {
			// With _time 0.5 and _scale 0.05, at 0.25 s the scale is 1 + 0.25 / 0.5 * 2 * 0.05 =
			// 1.05.
			float s = 1 + _currentTime / _time * 2 * _scale;
			_comboNum.scaleFactor = s;
		}
		else if (_currentTime < _time) {
			float s = 1 + (_scale - _currentTime) * _scale;
			_comboNum.scaleFactor = s;
		}
	}
	
	void ComboMoveState_bw () {
		_comboStatus = ComboStatus.ComboMove;
	}
	
	void ComboStayState_bw () {
		_comboStatus = ComboStatus.ComboStay;
	}
}
