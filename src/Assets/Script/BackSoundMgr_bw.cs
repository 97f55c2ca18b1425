using UnityEngine;

/// <summary>
/// 背景音乐播放管理器（与Global同在首场景根物体上）
/// </summary>
public class BackSoundMgr_bw : MonoBehaviour
{
}
