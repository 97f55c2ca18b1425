using UnityEngine;

/// <summary>
/// 下载新版本客户端界面（Global._downLoadApp）
/// </summary>
public class DownloadApp : MonoBehaviour
{
}
