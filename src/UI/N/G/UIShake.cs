/*
 * Moves the local position randomly in Update, with the largest offset shrinking linearly as the
 * remaining time runs down.
 */
using UnityEngine;

/// <summary>
/// 震动效果: Shake() 后在 _Duration 秒内让物体在原位置附近随机抖动, 幅度逐渐减小, 结束时回到原位置
/// </summary>
public class UIShake : MonoBehaviour
{
    public float _Duration = 0.3f;
    public float _Strength = 10f;

    private Vector3 _OrgPos_Field;
    private float _LeftTime_Field;

    /// <summary>
    /// 开始震动 (震动中再次调用时从头开始)
    /// </summary>
    public void Shake()
    {
        // The rest position is taken only when idle, so restarting mid-shake still returns to the
        // true rest position, not a shaken one.
        if (_LeftTime_Field <= 0f)
        {
            _OrgPos_Field = transform.localPosition;
        }
        _LeftTime_Field = _Duration;
    }

    void Update()
    {
        if (_LeftTime_Field <= 0f)
        {
            return;
        }

        _LeftTime_Field -= Time.deltaTime;
        if (_LeftTime_Field <= 0f)
        {
            transform.localPosition = _OrgPos_Field;
            return;
        }

        // With strength 10, duration 0.3 and 0.15 s left, offsets reach up to ±5 on X and Y.
        float range = _Strength * _LeftTime_Field / _Duration;
        transform.localPosition = _OrgPos_Field + new Vector3(Random.Range(-range, range), Random.Range(-range, range), 0f);
    }
}
