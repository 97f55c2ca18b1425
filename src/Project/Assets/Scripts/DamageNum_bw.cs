/*
 * Pools floating damage numbers. DamageNumPlay_bw takes a cached entry from the queue, or
 * instantiates the prefab when the queue is empty. It places the entry above the target's sprite
 * bounds, writes the number as glyph letters with a top-to-bottom colour gradient, and adds it to
 * the active list. Update moves each active entry through three phases: shrink from scale 4 to 1,
 * hold, then rise and fade. When an entry finishes, DamageNumCache_bw resets it, hides it and
 * queues it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// _currentNumScaleTime times both the shrink and the hold, and _currentNumPlayTime times the rise.
/// </summary>
public class DamageNumData_bw {
	
	public GameObject _obj;
	public BitmapFontTextRenderer _textRender;
	public bool _ifScaleEnd = false;
	public float _currentNumScaleTime = 0;
	public float _currentNumPlayTime = 0;
	
}

public class DamageNum_bw : MonoBehaviour {
	
	public GameObject _damgeNumPrefab;
	
	Queue<DamageNumData_bw> _damageNumQueue = new Queue<DamageNumData_bw>();
	
	List<DamageNumData_bw> _damageDataList = new List<DamageNumData_bw>();
	
	float _damageNumScaleSpeed = 300;
	
	float _damageNumScaleTime = 0.2f;
	
	Vector3 _damegeNumInitScale = new Vector3 (4, 4, 1);
	
	float _damegeNumTotalScaleTime = 0.15f;
	
	float _damegeNumWaitTime = 0.15f;
	
	string[] _damageNumArrs = new string[]{
		"a",
		"b",
		"c",
		"d",
		"e",
		"f",
		"g",
		"h",
		"i",
		"j"
	};
	
	public void DamageNumPlay_bw (int num, GameObject o, Color topColor, Color bottomColor) {
		DamageNumData_bw data = null;
		if (_damageNumQueue.Count > 0) {
			data = _damageNumQueue.Dequeue();
			data._obj.active = true;
			data._textRender.visible = true;
		}
		else {
			data = new DamageNumData_bw ();
			data._obj = (GameObject) (GameObject.Instantiate (_damgeNumPrefab));
			data._textRender = data._obj.GetComponent<BitmapFontTextRenderer>();
		}
		SpriteRenderer sprender = o.GetComponent<SpriteRenderer> ();
		Vector3 v = o.transform.position;
		v.y += sprender.boundingAABB.position.height;
		data._obj.transform.position = v;
		data._textRender.text = ParseDamageNum_bw (num);
		data._textRender.depth = 0;
		data._textRender.colorLT = topColor;
		data._textRender.colorRT = topColor;
		data._textRender.colorLB = bottomColor;
		data._textRender.colorRB = bottomColor;
		
		_damageDataList.Add (data);
	}
	
	
	/// <summary>
	/// Fills the pool with count hidden instances so that later plays can reuse them instead of
	/// instantiating.
	/// </summary>
	public void DamageNumInit_bw (int count) {
		for (int i = 0; i < count; i ++) {
			DamageNumCreate_bw ();
		}
	}
	
	void DamageNumCreate_bw () {
		DamageNumData_bw data = new DamageNumData_bw ();
		data._obj = (GameObject) (GameObject.Instantiate (_damgeNumPrefab));
		data._textRender = data._obj.GetComponent<BitmapFontTextRenderer>();
		DamageNumCache_bw (data);
	}
	
	
	void DamageNumCache_bw (DamageNumData_bw data) {
		data._textRender.color.a = 1.0f;
		data._ifScaleEnd = false;
		data._currentNumScaleTime = 0;
		data._textRender.visible = false;
		data._obj.active = false;
		data._currentNumPlayTime = 0;
		_damageNumQueue.Enqueue (data);
	}
	
	string ParseDamageNum_bw (int num) {
		
		// Digits map to "a"-"j", so 305 becomes "dag".
		string value = _damageNumArrs[num % 10];
		int n = num / 10;
		while (n != 0) {
			value = _damageNumArrs[n % 10] + value;
			n /= 10;
		}
		return value;
	}
	
	
	public void DestoryAll_bw () {
		if (_damageDataList != null) {
			for (int i = 0; i < _damageDataList.Count; i ++) {
				DamageNumData_bw nd = _damageDataList[i];
				GameObject.DestroyImmediate (nd._obj);
				nd = null;
				_damageDataList[i] = null;
			}
			_damageDataList.Clear();
			_damageDataList = null;
		}
		
		if (_damageNumQueue != null) {
			while (_damageNumQueue.Count > 0) {
				DamageNumData_bw nd = _damageNumQueue.Dequeue();
				if (nd != null) {
					GameObject.DestroyImmediate (nd._obj);
					nd = null;
				}
			}
			_damageNumQueue.Clear();
			_damageNumQueue = null;
		}
		
		GameObject.DestroyImmediate (gameObject);
	}
	
	void Update () {
		for (int i = 0; i < _damageDataList.Count; i ++) {
			DamageNumData_bw data = _damageDataList [i];
			if (!data._ifScaleEnd) {
				// Vector3.Lerp clamps its factor to 0..1, so a frame that passes 0.15 s still ends
				// at scale 1.
				Vector3 s = Vector3.Lerp (_damegeNumInitScale, new Vector3 (1, 1, 1), data._currentNumScaleTime / _damegeNumTotalScaleTime);
				data._obj.transform.localScale = s;
				data._currentNumScaleTime += Time.deltaTime;
				if (data._currentNumScaleTime > _damegeNumTotalScaleTime) {
					data._ifScaleEnd = true;
				}
			}
			else if (data._currentNumScaleTime < _damegeNumTotalScaleTime + _damegeNumWaitTime) {
				data._currentNumScaleTime += Time.deltaTime;
				continue;
			}
			else {
				// At 60 frames a second, each frame raises the number 5 units and its depth by 5,
				// and alpha reaches 0 after 0.2 s.
				float dis = _damageNumScaleSpeed*Time.deltaTime;
				data._currentNumPlayTime += Time.deltaTime;
				Vector3 v = data._obj.transform.position;
				v.y += dis;
				data._obj.transform.position = v;
				data._textRender.color.a = 1 - data._currentNumPlayTime / _damageNumScaleTime;
				data._textRender.depth += (int)dis;
				if (data._currentNumPlayTime > _damageNumScaleTime) {
					// Stepping i back after RemoveAt keeps the next entry from being skipped.
					_damageDataList.RemoveAt (i);
					i --;
					DamageNumCache_bw (data);
				}
			}
			
		}
	}
}
