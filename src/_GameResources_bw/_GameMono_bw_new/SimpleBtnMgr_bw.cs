/*
 * Lays out a list of buttons in a row or a column, activating the enabled ones and deactivating
 * the rest. A button becomes enabled when the guide manager reports it active during OnEnable, or
 * when OnGuideOpen names it, which lays the list out again at once. Setting _RefreshNow asks for a
 * new layout on the next enable or Update.
 */
using UnityEngine;

using socket_struct;

public class SimpleBtnMgr_bw : MonoBehaviour {
  public enum Direction {
    CrossBtn_E_Horizonta,
    CrossBtn_E_Vertical
  };

  public SimpleBtnGO_bw[] _BtnList;
  public Direction dir;
  public bool _RefreshNow = false;

  private void OnEnable () {
    if (_RefreshNow) {
      Reset_bw ();
      _RefreshNow = false;
    }
    // These flags are set after any layout above, so buttons enabled here are only placed at the
    // next Reset_bw call.
    foreach (SimpleBtnGO_bw item in _BtnList) {
      if (Game.GuideMgr.CheckBtnActived_bw(item._Btn.name)) {
        item._Enable = true;
      }
    }
  }

  void Update () {
    if (_RefreshNow) {
      Reset_bw ();
      _RefreshNow = false;
    }
  }

  public void OnGuideOpen(string strBtn) {
    foreach (SimpleBtnGO_bw item in _BtnList) {
      if (item._Btn.name == strBtn) {
        item._Enable = true;
        Reset_bw();
        break;
      }
    }
  }

  public void Reset_bw () {
    if (dir == Direction.CrossBtn_E_Horizonta) {
      float rightSide = 0;
      for (int i = 0; i < _BtnList.Length; i ++) {
        SimpleBtnGO_bw item = _BtnList [i];
        if (item._Enable) {
          if (!item._Btn.active) {
            item._Btn.SetActiveRecursively (true);
          }
          // HelperBtn and BillBoard are activated but keep their own position and take up no space
          // in the row.
          if (item._Btn.name != "HelperBtn" && item._Btn.name != "BillBoard") {
            Transform tran = item._Btn.transform;
            Vector3 locV3 = tran.localPosition;
            // Buttons stack leftward from x = 0. With sizes 50 and 40 and space 10, the first
            // lands at x -50 and the second at -60 - 40 = -100.
            locV3.x = -rightSide - item._Size;
            tran.localPosition = locV3;
            rightSide += item._Size + item._Space;
          }
        } else if (item._Btn.active) {
          item._Btn.SetActiveRecursively (false);
        }
      }
    } else {
      float highSide = 0;
      for (int i = 0; i < _BtnList.Length; i ++) {
        SimpleBtnGO_bw item = _BtnList [i];
        // ActiveBtn is always shown and laid out in the column case, even when it is not enabled.
        if (item._Enable || item._Btn.name == "ActiveBtn") {
          if (!item._Btn.active) {
            item._Btn.SetActiveRecursively (true);
          }
          Transform tran = item._Btn.transform;
          Vector3 locV3 = tran.localPosition;
          // Buttons stack downward, and the space is added to each button but not accumulated.
          // With sizes 40 and 40 and space 10, the first lands at y -30 and the second at -70.
          locV3.y = -highSide - item._Size / 2f - item._Space;
          tran.localPosition = locV3;
          highSide += item._Size;
        } else if (item._Btn.active) {
          item._Btn.SetActiveRecursively (false);
        }
      }
    }
  }
}
