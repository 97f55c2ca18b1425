using UnityEngine;

/// <summary>
/// 材料提示框: 点材料时在材料下建立提示框 (同时只有一个), 按文字行数调整高度
/// </summary>
public class CreateTipsInfoMgr_bw : MonoBehaviour
{
    // 提示框预设 (带 CloseStuffTips_bw)
    public GameObject _TipsPrefab;

    // 当前的提示框
    private GameObject _Tips_Field;

    /// <summary>
    /// 在 parent 下建立提示框 (先关闭原来的); 材料 itemID, 提示文字 str (空时由调用者填写)
    /// </summary>
    public void CreateTips_bw(GameObject parent, string str, int itemID)
    {
        if (_Tips_Field != null)
        {
            Destroy(_Tips_Field);
        }
        _Tips_Field = NGUITools.AddChild(parent, _TipsPrefab);
        _Tips_Field.name = "StuffTips_" + itemID;
        CloseStuffTips_bw tips = _Tips_Field.GetComponentInChildren<CloseStuffTips_bw>();
        if (tips != null && tips._AttrLbl != null && !string.IsNullOrEmpty(str))
        {
            tips._AttrLbl.text = str;
        }
    }

    /// <summary>
    /// 提示框背景的高度
    /// </summary>
    public void ResetSize_bw(float height)
    {
        if (_Tips_Field == null)
        {
            return;
        }
        UISlicedSprite bg = _Tips_Field.GetComponentInChildren<UISlicedSprite>();
        if (bg != null)
        {
            Vector3 scale = bg.transform.localScale;
            bg.transform.localScale = new Vector3(scale.x, height, scale.z);
        }
    }
}
