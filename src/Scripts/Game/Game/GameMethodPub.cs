#define __USE_AUTOBLADE__
#define __DISTINCT_DEVICE__
#define __ALPHA_VERSION__
#define __DEVELOPMENT_VERSION__
using UnityEngine;

/// <summary>
/// 游戏公共方法实现
/// </summary>
public partial class Game : Singleton<Game>
{
}
