/*
 * Drives the strengthen page and works with the StrongMgr_bw on the same GameObject. Init asks
 * StrongMgr_bw once to build the weapon buttons. A button click records the clicked button and
 * shows the stuff panel, and GetSelectWeapon_bw reads the item from that button's Weapon
 * component. Visible toggles the StrongMgr_bw weapon list and attribute transforms. The selection
 * is never cleared here, so hiding the page keeps the last chosen weapon.
 */
using UnityEngine;

/// <summary>
/// 强化页: 装备栏的武器按钮 (由同一物体上的 StrongMgr_bw 建立) 与选中武器的材料面板
/// </summary>
public class CreateWeapon_bw : MonoBehaviour
{
    // 材料面板: 选中武器后显示
    public Transform _StuffPanel;

    // 武器按钮已建立
    private bool _Inited_Field;

    // 选中的武器按钮
    private GameObject _SelectWeapon_Field;

    // 强化页是否显示
    private bool _Visible_Field = true;

    /// <summary>
    /// 强化页是否显示: 显示或隐藏武器列表与属性框 (同一物体上的 StrongMgr_bw), 隐藏时也关闭材料面板
    /// </summary>
    public bool Visible
    {
        get { return _Visible_Field; }
        set
        {
            _Visible_Field = value;
            StrongMgr_bw strongMgr = GetComponent<StrongMgr_bw>();
            if (strongMgr != null && strongMgr._ParentTrans != null)
            {
                strongMgr._ParentTrans.gameObject.SetActiveRecursively(value);
            }
            if (strongMgr != null && strongMgr._AttrTrans != null)
            {
                strongMgr._AttrTrans.gameObject.SetActiveRecursively(value);
            }
            // Showing the page does not reopen the stuff panel; it appears again only on the next
            // weapon click.
            if (!value && _StuffPanel != null)
            {
                _StuffPanel.gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// 第一次进入强化页时建立装备栏的武器按钮
    /// </summary>
    public void Init()
    {
        if (_Inited_Field)
        {
            return;
        }
        // The flag is set before the build, so a later call returns early even if StrongMgr_bw was
        // missing and no buttons were built.
        _Inited_Field = true;
        StrongMgr_bw strongMgr = GetComponent<StrongMgr_bw>();
        if (strongMgr != null)
        {
            strongMgr.InitWeaponPanel_bw();
        }
    }

    /// <summary>
    /// 选中的武器 (没有选中时为 null)
    /// </summary>
    public ClientItem GetSelectWeapon_bw()
    {
        if (_SelectWeapon_Field == null)
        {
            return null;
        }
        Weapon weapon = _SelectWeapon_Field.GetComponent<Weapon>();
        // Returns null when the selected button has no Weapon component, as well as when nothing
        // is selected.
        return weapon != null ? weapon.GetItem_bw() : null;
    }

    // 武器按钮的 UIButtonMessage: 选中武器并显示材料面板
    void OnClickWeapon_bw(GameObject go)
    {
        _SelectWeapon_Field = go;
        if (_StuffPanel != null)
        {
            _StuffPanel.gameObject.SetActiveRecursively(true);
        }
    }
}
