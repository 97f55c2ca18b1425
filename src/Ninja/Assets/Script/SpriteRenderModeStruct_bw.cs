/// <summary>
/// 精灵渲染方式的设置资源 (Resources/RenderModeSetting/RenderMode)
/// </summary>
public class SpriteRenderModeStruct_bw : UnityEngine.Object
{
}
