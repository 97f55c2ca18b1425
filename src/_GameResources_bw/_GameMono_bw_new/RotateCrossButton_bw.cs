/*
 * Each click while enabled tweens the target with ease-in-out over _Duration seconds. The tween
 * alternates between the target's first-seen local rotation and that rotation turned by the
 * _ClickV3 Euler angles.
 */
using System.Net.Sockets;
using UnityEngine;
using socket_struct;

public class RotateCrossButton_bw : MonoBehaviour
{
  public Vector3 _ClickV3 = Vector3.zero;
  public float _Duration = 0.2f;
  public Transform _Target;
  private bool _BInit = false;
  Quaternion _Rot = new Quaternion();

  private bool _DoRotate = true;

  private void InitData_bw ()
  {
    _BInit = true;
    // The base rotation is captured on the first click, not at startup.
    _Rot = _Target.localRotation;
  }

  private void OnClick () {
    if (enabled) {
      if (!_BInit) {
        InitData_bw ();
      }
      TweenRotation twR = TweenRotation.Begin (_Target.gameObject, _Duration, 
        _DoRotate ? _Rot * Quaternion.Euler (_ClickV3) : _Rot);
      twR.method = UITweener.Method.EaseInOut;
      _DoRotate = !_DoRotate;
    }
  }
}
