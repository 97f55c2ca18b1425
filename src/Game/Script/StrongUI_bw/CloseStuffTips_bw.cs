using UnityEngine;

/// <summary>
/// 材料提示框: 名字与说明, 点击关闭
/// </summary>
public class CloseStuffTips_bw : MonoBehaviour
{
    public UILabel _NameLbl;
    public UILabel _AttrLbl;

    void OnClick()
    {
        Destroy(gameObject);
    }
}
