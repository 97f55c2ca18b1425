using UnityEngine;

/// <summary>
/// 宝石面板 (强化界面 StrongPanel 下): 镶嵌与合成时选中的宝石
/// </summary>
public class LoadGemStoneUI_bw : MonoBehaviour
{
    // 选中要镶嵌的宝石
    private ClientItem _LayInGem_Field;
    // 选中要合成的宝石
    private ClientItem _ComposeGem_Field;

    /// <summary>
    /// 选中要镶嵌的宝石 (背包中点了"镶嵌")
    /// </summary>
    public void SetGemLayIn_bw(ClientItem gem)
    {
        _LayInGem_Field = gem;
    }

    /// <summary>
    /// 选中要合成的宝石 (背包中点了"合成")
    /// </summary>
    public void SetGemCompose_bw(ClientItem gem)
    {
        _ComposeGem_Field = gem;
    }
}
