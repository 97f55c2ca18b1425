/*
 * Per-button layout data. A button with _Enable set is hidden while its position (its local offset
 * plus the parent offset) lies at or right of hideArea.x and at or below hideArea.y, and is shown
 * otherwise. Buttons without _Enable are never re-checked.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

[Serializable]
public class SimpleBtnGO_bw
{
  public GameObject _Btn;
  public bool _Enable;
  public float _Size;
  public float _Space;

  public Vector3 GetPos_bw ()
  {
    return _Btn.transform.position;
  }
  private bool Invalid_bw (Vector3 hideArea, Vector3 parentLocalPostion)
  {
    Vector3 locV3 = _Btn.transform.localPosition;
    Vector3 V3 = parentLocalPostion + locV3;
    // With hideArea (100, -50), a point at (120, -80) is hidden, while (80, -80) and (120, 0) are
    // shown.
    return V3.x >= hideArea.x && V3.y <= hideArea.y;
  }

  public void OnTick_bw (Vector3 hideArea, Vector3 parentLocalPostion)
  {
    if (_Enable) {
      SetVisible_bw (hideArea, parentLocalPostion);
    }
  }

  public bool SetContent_bw (float x, float y, Vector3 hideArea, Vector3 parentLocalPostion)
  {
    if (_Enable) {
      // Visibility is judged at the current position before x and y are moved.
      SetVisible_bw (hideArea, parentLocalPostion);
      Transform tran = _Btn.transform;
      Vector3 locV3 = tran.localPosition;
      locV3.x = x;
      locV3.y = y;
      tran.localPosition = locV3;
      return true;
    }
    // A disabled button is deactivated, keeps its position and reports false.
    _Btn.SetActiveRecursively (false);
    return false;
  }

  private void SetVisible_bw (Vector3 hideArea, Vector3 parentLocalPostion)
  {
    bool bInValid = Invalid_bw (hideArea, parentLocalPostion);
    if (!_Btn.active) {
      if (!bInValid) {
        _Btn.SetActiveRecursively (true);
      }
    } else {
      if (bInValid) {
        _Btn.SetActiveRecursively (false);
      }
    }
  }
}
