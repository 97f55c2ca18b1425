using UnityEngine;
using EasyMotion2D;

/// <summary>
/// 角色或宠物的2D纸娃娃形象 (EasyMotion2D)
/// </summary>
public class RoleAvatar_bw : MonoBehaviour
{
    /// <summary>
    /// 检查动画剪辑的图片是否已加载，缺失时记下资源路径
    /// </summary>
    public static void DoCheckAnimationSpritesImg_bw(string assetPath, SpriteAnimationClip clip)
    {
        if (clip == null)
        {
            Debug.LogWarning("animation sprites missing: " + assetPath);
        }
    }
}
