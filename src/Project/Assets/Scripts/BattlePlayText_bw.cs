/*
 * Fills a battle HUD from three bitmap-font renderers: elapsed time, a count against a total, and
 * a label. ParseTextNum_bw turns digits into glyph strings, using "0"-"9" for time and "a"-"j" for
 * counts. Counts below 10 are padded with "a", the glyph for 0. Each Display method stores the
 * total, resets the shown count to 0 and hides the renderers its mode does not use.
 */
using UnityEngine;
using EasyMotion2D;

public class BattlePlayText_bw : MonoBehaviour {

	public BitmapFontTextRenderer _battlePlayNumRender;
	
	public BitmapFontTextRenderer _battlePlayTextRender;
	
	public BitmapFontTextRenderer _battlePlayTimeRender;
	
	string _totalKillNum;
	
	string _totalEscapeNum;
	
	Camera2D _camera2D;
	
	string _splitOne = "k";
	
	string _splitTwo = "c";
	
	string _splitThree = "d";
	
	string _killText = "a";
	
	string _escapeText = "f";
	
	string[] _timeArrs = new string[]{
		"0",  "1",  "2",  "3", "4", "5", "6", "7", "8", "9"
	};
	
	string[] _numArrs = new string[]{
		"a",  "b",  "c",  "d", "e", "f", "g", "h", "i", "j"
	};
	
	/// <summary>
	/// The setter acts only when the state changes. It finds Camera2D by name once, caches it, and
	/// places the HUD 40 units below the top of the screen.
	/// </summary>
	public bool Visible {
		get {
			return gameObject.active;
		}
		set {
			if (value != gameObject.active) {
				if (_camera2D == null) {
					_camera2D = GameObject.Find("Camera2D").GetComponent<Camera2D>();
				}
				
				if (_camera2D != null) {
					Vector3 v = this.transform.position;
					v.y = _camera2D.transform.position.y + _camera2D.screenHeight / 2.0f - 40;
					this.transform.position = v;
				}
				_battlePlayNumRender.visible = value;
				_battlePlayTextRender.visible = value;
				_battlePlayTimeRender.visible = value;
				gameObject.SetActiveRecursively(value);
			}
		}
	}
	
	/// <summary>
	/// Example: 83.5 s becomes 83500 ms, which gives minute 1, second 23 and 500 ms; the
	/// milliseconds are cut to 50, so the text is "01c23d50".
	/// </summary>
	public void SetBattlePlayTime_bw (float time) {
		if (_battlePlayTimeRender != null) {
			int ti = (int) (time * 1000);
			int minute = ti / 60000;
			int second = (ti % 60000) / 1000;
			int milSec = ((ti % 60000) % 1000);
			string text = string.Empty;
			if (minute < 10) {
				text += "0" + ParseTextNum_bw (minute, _timeArrs) + _splitTwo;
			}
			else {
				text += ParseTextNum_bw (minute, _timeArrs) + _splitTwo;
			}
			if (second < 10) {
				text += "0" + ParseTextNum_bw (second, _timeArrs) + _splitThree;
			}
			else {
				text += ParseTextNum_bw (second, _timeArrs) + _splitThree;
			}
			if (milSec >= 100) {
				milSec /= 10;
			}
			if (milSec < 10) {
				text = text + "0" + ParseTextNum_bw (milSec, _timeArrs);
			}
			else {
				text += ParseTextNum_bw (milSec, _timeArrs);
			}
			_battlePlayTimeRender.text = text;
		}
	}
	
	/// <summary>
	/// Builds the string from the lowest digit upward, so 120 gives vs[1]+vs[2]+vs[0]. cnt must not
	/// be negative, because a negative remainder is not a valid index.
	/// </summary>
	string ParseTextNum_bw (int cnt, string[] vs) {
		if (vs != null) {
			string value = vs[cnt % 10];
			int num = cnt / 10;
			while (num != 0) {
				value = vs[num % 10] + value;
				num /= 10;
			}
			return value;
		}
		return null;
	}
	
	public void SetBattlePlayEscapeNum_bw (int num) {
		string text = string.Empty;
		if (num < 10) {
			text = "a" + ParseTextNum_bw (num, _numArrs);
		}
		else {
			text = ParseTextNum_bw (num, _numArrs);
		}
		if (_battlePlayNumRender != null) {
			_battlePlayNumRender.text = text + _splitOne + _totalEscapeNum;
		}
	}
	
	public void BattlePlayTimeDisplay_bw (float t, int num) {
		
		SetBattlePlayTime_bw (t);
		
		Visible = true;
		
		if (num < 10) {
			_totalKillNum = "a" + ParseTextNum_bw (num, _numArrs);
		}
		else {
			_totalKillNum = ParseTextNum_bw (num, _numArrs);
		}
		
		SetBattlePlayAttackNum_bw(0);
		
		// Visible shows the renderers only when the state changes, so these lines come after it
		// and leave only the time showing.
		_battlePlayNumRender.visible = false;
		_battlePlayTextRender.visible = false;
	}
	
	public void BattlePlayTimeDisplay_bw (float t) {
		
		SetBattlePlayTime_bw(t);
		
		Visible = true;
		
		
		_battlePlayNumRender.visible = false;
		_battlePlayTextRender.visible = false;
	}
	
	public void BattlePlayAttackDisplay_bw (int tnum) {
		
		if (tnum < 10) {
			_totalKillNum = "a" + ParseTextNum_bw (tnum, _numArrs);
		}
		else {
			_totalKillNum = ParseTextNum_bw (tnum, _numArrs);
		}
		
		SetBattlePlayAttackNum_bw (0);
		
		Visible = true;
		
		
		_battlePlayTimeRender.visible = false;
		
		_battlePlayTextRender.text = _killText;
		
	}
	
	
	/// <summary>
	/// For num 3 and a stored total of 12, this shows "ad" + "k" + "bc", that is "adkbc".
	/// </summary>
	public void SetBattlePlayAttackNum_bw (int num) {
		string text = string.Empty;
		
		if (num < 10) {
			text = "a" + ParseTextNum_bw (num, _numArrs);
		}	
		else {
			text = ParseTextNum_bw (num, _numArrs);
		}
		if (_battlePlayNumRender != null) {
			_battlePlayNumRender.text = text + _splitOne + _totalKillNum;
		}
	}
	
	public void BattlePlayEscapeDisplay_bw (int tnum) {
		
		if (tnum < 10) {
			_totalEscapeNum = "a" + ParseTextNum_bw (tnum, _numArrs);
		}
		else {
			_totalEscapeNum = ParseTextNum_bw (tnum, _numArrs);
		}
		
		SetBattlePlayEscapeNum_bw(0);
		
		Visible = true;
		
		
		_battlePlayTimeRender.visible = false;
		
		_battlePlayTextRender.text = _escapeText;
		
	}
}
