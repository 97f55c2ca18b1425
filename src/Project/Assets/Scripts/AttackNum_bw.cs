/*
 * Shows a short popup sprite for a dodge, crit, sunder or block result. A Play method places it,
 * sets its scale to 0.2 and alpha to 1, attaches the matching sprite and sets _status to 1. Update
 * then starts the coroutine for the current stage each frame, and the coroutines move _status
 * forward as scale and alpha reach their limits. The sprite grows, holds with a brief 1.01 pulse,
 * shrinks and fades, and is finally hidden, which stops Update's work.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public class AttackNum_bw : MonoBehaviour {
	
	SpriteRenderer _spriteRender;
	Transform _transform;
	
	long _currentDisplayTime;
	public long _totalDisplayTime = 700;
	
	int _currentValue;
	/// <summary>
	/// _currentValue counts finished hold cycles in stage 2; once it reaches _maxValue the popup
	/// moves on to fading.
	/// </summary>
	int _maxValue = 1;
	
	int _status = 1; //1攻击判定数每个内部从小到大放大1；2一直停留再从大缩小至消失；3结束显示
	
	bool _ifWaitToPlay;
	
	public Sprite _critSprite;
	public Sprite _blockSprite;
	public Sprite _sunderSprite;
	public Sprite _dodgeSprite;
	
	bool _ifWorking;
	/// <summary>
	/// Setting Visible also sets the working flag, so hiding the object is what stops Update from
	/// driving the stages.
	/// </summary>
	public bool Visible {
		get {
			return gameObject.active;
		}
		set {
			_spriteRender.visible = value;
			gameObject.SetActiveRecursively(value);
			_ifWorking = value;
		}
	}
	
	public bool Working {
		get {
			return _ifWorking;
		}
	}
	void Awake () {
		_transform = transform;
		_spriteRender = GetComponent<SpriteRenderer>();
	}
	
	/// <summary>
	/// With the default 700, this waits 0.07 s, then sets the scale to 1.01 and raises the wait
	/// flag so that Update picks the wait step next.
	/// </summary>
	IEnumerator AttackNumToSmall_bw () {

		yield return new WaitForSeconds(_totalDisplayTime / 10000.0f);
		_spriteRender.scaleFactor = 1.01f;
		_ifWaitToPlay = true;
	}
	
	IEnumerator AttackNumToWait_bw () {

		// 700 / 8000 gives a 0.0875 s pause before the final resize to 1.0 may start.
		yield return new WaitForSeconds(_totalDisplayTime / 8000.0f);
		_ifWaitToPlay = false;
	}

	/// <summary>
	/// Restores scale 1.0 at once, and after 0.07 s counts one finished cycle.
	/// </summary>
	IEnumerator AttackNumToBigEnd_bw () {

		_spriteRender.scaleFactor = 1.0f;
		yield return new WaitForSeconds(_totalDisplayTime / 10000.0f);
		_currentValue++;
		if (_currentValue >= _maxValue) {
			_status = 3;
		}
	}
	
	IEnumerator AttackNumClear_bw () {
		// Yielding 1 skips one frame. Each run lowers scale and alpha by 0.4, so alpha goes 1,
		// 0.6, 0.2 and then clamps to 0, which sets stage 4.
		yield return 1;
		_spriteRender.scaleFactor -= 0.4f;
		if (_spriteRender.scaleFactor < 0) {
			_spriteRender.scaleFactor = 0;
		}
		Color c = _spriteRender.color;
		c.a -= 0.4f;
		if (c.a < 0) {
			c.a = 0;
			_status = 4;
		}
		_spriteRender.color = c;
		
	}
	
	/// <summary>
	/// From 0.2, scale grows by 0.4 per run until it exceeds 1, where it is clamped to 1 and stage
	/// 2 begins.
	/// </summary>
	IEnumerator AttackNumToBigStart_bw () {

		yield return 1;
		_spriteRender.scaleFactor += 0.4f;
		if (_spriteRender.scaleFactor > 1) {
			_spriteRender.scaleFactor = 1;
			_status = 2;
		}
	}
	
	public void PlayDodgeEffect_bw (float x, float y) {
		
		Vector3 pos = this.transform.position;
		pos.x = x;
		pos.y = y;
		this.transform.position = pos;
		Visible = true;
		_spriteRender.scaleFactor = 0.2f;
		Color c = _spriteRender.color;
		c.a = 1;
		_spriteRender.color = c;
		
		_status = 1;
		
		_spriteRender.Clear();
		_spriteRender.AttachSprite (_dodgeSprite);
		
		_currentDisplayTime = Game.GainServerTimeInMills_bw();
	}
	
	public void PlayCritEffect_bw (float x, float y) {
		
		Vector3 pos = this.transform.position;
		pos.x = x;
		pos.y = y;
		this.transform.position = pos;
		Visible = true;
		_spriteRender.scaleFactor = 0.2f;
		Color c = _spriteRender.color;
		c.a = 1;
		_spriteRender.color = c;
		
		_status = 1;
		
		_spriteRender.Clear();
		_spriteRender.AttachSprite (_critSprite);
		
		_currentDisplayTime = Game.GainServerTimeInMills_bw();
	}
	
	public void PlaySunderEffect_bw (float x, float y) {
		Vector3 pos = this.transform.position;
		pos.x = x;
		pos.y = y;
		this.transform.position = pos;
		Visible = true;
		_spriteRender.scaleFactor = 0.2f;
		Color c = _spriteRender.color;
		c.a = 1;
		_spriteRender.color = c;
		
		_status = 1;
		
		_spriteRender.Clear();
		_spriteRender.AttachSprite (_sunderSprite);
		
		_currentDisplayTime = Game.GainServerTimeInMills_bw();
	}
	
	public void PlayBlockEffect_bw (float x, float y) {
		Vector3 pos = this.transform.position;
		pos.x = x;
		pos.y = y;
		this.transform.position = pos;
		Visible = true;
		_status = 1;
		
		_spriteRender.scaleFactor = 0.2f;
		Color c = _spriteRender.color;
		c.a = 1;
		_spriteRender.color = c;
		
		_spriteRender.Clear();
		_spriteRender.AttachSprite (_blockSprite);
		
		_currentDisplayTime = Game.GainServerTimeInMills_bw();
	}
	
	
	void Update () {
		if (Working) {
			if (_status == 1) {
				//大放大
				StartCoroutine("AttackNumToBigStart_bw");
			}
			else if (_status == 2) {
				//变小数次，停顿数次，变大取消
				if (_spriteRender.scaleFactor == 1.0f) {
					// The exact comparison holds because the coroutines assign 1 and 1.0 directly.
					StartCoroutine("AttackNumToSmall_bw");
				}
				else {
					if (_ifWaitToPlay) {
						StartCoroutine("AttackNumToWait_bw");
					}
					else {
						StartCoroutine("AttackNumToBigEnd_bw");
					}
				}
			}
			else if (_status == 3) {
				//清理
				StartCoroutine("AttackNumClear_bw");
			}
			else {
				//消失是正常逻辑
				Visible = false;
			}
		}
	}
}
