/*
 * Exposes NextScene, the target scene name LoadSceneLevelAsync_bw stores on the singleton before
 * it loads Loading.
 */
using UnityEngine;

/// <summary>
/// 城市之间通过传送门跳转的脚本流程
/// </summary>
public partial class Game : Singleton<Game>
{
    public static string NextScene
    {
        get
        {
            return Game.Instance._FollowingScene;
        }
        set
        {
            Game.Instance._FollowingScene = value;
        }
    }
}
