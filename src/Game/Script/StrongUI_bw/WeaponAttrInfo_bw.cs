/*
 * On click, shows the attribute panel and fills its label and texture from the item held by the
 * Weapon component on the same object. StrongMgr_bw assigns the panel, label and texture when it
 * creates the slot.
 */
using UnityEngine;


public class WeaponAttrInfo_bw : MonoBehaviour
{
    public Transform _AttrTrans;
    public UITexture _Tex;
    public int _Depth;
    public UILabel _AttrLabel;
    public object _Effect;

    private Weapon _WeaponInfo;
	
	public void SetWeaponAttr_bw()
    {		
        // The panel is activated first so the check below passes; nothing here hides it again.
        if (!_AttrTrans.gameObject.active)
        {
            _AttrTrans.gameObject.SetActiveRecursively(true);
        }

        if (_AttrTrans.gameObject.active
			&& null != _AttrTrans)
        {
            // The Weapon lookup is cached after the first success.
            if (_WeaponInfo == null)
            {
                 _WeaponInfo = this.GetComponent<Weapon>();
            }
            if (_WeaponInfo != null)
            {
                ClientItem item = _WeaponInfo.GetItem_bw ();
				
				string str = item.GetEquipAttrTTStr_bw () ;
				
				_AttrLabel.text = str ;
				
				_Tex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw ( item.GetItemIconStr_bw (), _Tex, false ) ;
				_Tex.depth = _Depth ;
            }
        }
    }

    void OnClick()
    {
        SetWeaponAttr_bw();
    }
}
