/*
 * Pools rising money popups. Each popup is a prefab instance with a MoneyDropData_bw that holds a
 * number renderer and an image renderer. MoneyDropPlay_bw reuses a queued instance or instantiates
 * one, places it near the actor, writes the amount in plain digits and adds it to the active list.
 * Update raises and fades each active popup, and after _moneyDropTime MoneyDropCache_bw returns it
 * to the queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// MoneyDrop_bw fetches this with GetComponent from each prefab instance, so the prefab must carry
/// it.
/// </summary>
public class MoneyDropData_bw : MonoBehaviour {
	
	public float _currentTime;
	public BitmapFontTextRenderer _numRender;
	public BitmapFontTextRenderer _imgRender;
	
}

public class MoneyDrop_bw : MonoBehaviour {
	
	public GameObject _moneyDropPrefab;
	
	Queue<MoneyDropData_bw> _moneyDropDataCacheQueue = new Queue<MoneyDropData_bw>();
	
	List<MoneyDropData_bw> _moneyDropDataList = new List<MoneyDropData_bw>();
	
	public float _moneyDropSpeed = 20;
	
	public float _moneyDropTime = 2;
	
	string[] _moneyDropArrs = new string[]{
		"0",  "1",  "2",  "3", "4", "5", "6", "7", "8", "9"
	};
	
	public void DestoryAll_bw () {
		if (_moneyDropDataCacheQueue != null) {
			while (_moneyDropDataCacheQueue.Count > 0) {
				MoneyDropData_bw data = _moneyDropDataCacheQueue.Dequeue();
				if (data != null) {
					Destroy (data.gameObject);
					data = null;
				}
			}
			_moneyDropDataCacheQueue.Clear();
			_moneyDropDataCacheQueue = null;
		}
		
		if (_moneyDropDataList != null) {
			for (int i = 0; i < _moneyDropDataList.Count; i ++) {
				MoneyDropData_bw data = _moneyDropDataList[i];
				if (data != null) {
					Destroy (data.gameObject);
					data = null;
					_moneyDropDataList[i] = null;
				}
			}
			_moneyDropDataList.Clear();
			_moneyDropDataList = null;
		}
		Destroy (gameObject);
	}
	
	
	string ParseMoneyDrop_bw (int num) {
		
		string value = _moneyDropArrs[num % 10];
		int n = num / 10;
		while (n != 0) {
			value = _moneyDropArrs[n % 10] + value;
			n /= 10;
		}
		return value;
	}
	
	void MoneyDropCache_bw (MoneyDropData_bw data) {
		
		data._numRender.visible = false;
		data._imgRender.visible = false;
		data.gameObject.SetActiveRecursively(false);
		
		data._currentTime = 0;
		_moneyDropDataCacheQueue.Enqueue (data);
	}
	
	void Update () {
		for (int i = 0; i < _moneyDropDataList.Count; i ++) {
			// With the defaults a popup rises 20 units a second and fades to alpha 0 over 2 s. At
			// 60 frames a second each step is about 0.33, and its integer part of 0 leaves depth
			// unchanged.
			float dis = _moneyDropSpeed * Time.deltaTime;
			
			MoneyDropData_bw data = _moneyDropDataList [i];
			data._currentTime += Time.deltaTime;
			Vector3 pos = data.gameObject.transform.position;
			pos.y += dis;
			data.gameObject.transform.position = pos;
			
			data._numRender.color.a = 1 - data._currentTime / _moneyDropTime;
			data._numRender.depth += (int) dis;
			
			data._imgRender.color.a = 1 - data._currentTime / _moneyDropTime;
			data._imgRender.depth += (int) dis;
			
			if (data._currentTime > _moneyDropTime) {
				
				// Stepping i back after RemoveAt keeps the next popup from being skipped.
				_moneyDropDataList.RemoveAt(i);
				i --;
				MoneyDropCache_bw (data);
			}
			
		}
	}
	
	public void MoneyDropPlay_bw (int num, ActorObjectPojo_bw po, Color topColor, Color bottomColor) {
		MoneyDropData_bw data = null;
		if (_moneyDropDataCacheQueue.Count > 0) {
			data = _moneyDropDataCacheQueue.Dequeue();
			data.gameObject.SetActiveRecursively(true);
		}
		else {
			data = ((GameObject) (GameObject.Instantiate (_moneyDropPrefab))).GetComponent<MoneyDropData_bw>();
			
		}
		// Starts 220 units left of the actor and 200 units up, or 210 when B_Att is 2; any other
		// B_Att value leaves the height unchanged.
		Vector3 v = po._gameObject.transform.position;
		v.x -= 220;
		if (po._moveMgr.PlayerPojo.B_Att == 0) {
			v.y += 200;
		}
		else if (po._moveMgr.PlayerPojo.B_Att == 1) {
			v.y += 200;
		}
		else if (po._moveMgr.PlayerPojo.B_Att == 2) {
			v.y += 210;
		}
		else if (po._moveMgr.PlayerPojo.B_Att == 3) {
			v.y += 200;
		}
		
		data.gameObject.transform.position = v;
		data._numRender.text = ParseMoneyDrop_bw (num);
		// Depth restarts at 0 because Update raised it while the popup was last shown.
		data._numRender.depth = 0;
		data._imgRender.depth = 0;
		_moneyDropDataList.Add (data);
		data.gameObject.SetActiveRecursively(true);
		data._numRender.visible = true;
		data._imgRender.visible = true;
	}
}
