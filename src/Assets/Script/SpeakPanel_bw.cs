using UnityEngine;

/// <summary>
/// 战斗中的对话(剧情说话)面板
/// </summary>
public class SpeakPanel_bw : MonoBehaviour
{
}
