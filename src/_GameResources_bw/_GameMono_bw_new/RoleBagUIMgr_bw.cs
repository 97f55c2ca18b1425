/*
 * Switches the role panel between three exclusive pages (bag, detail and attribute) by activating
 * one page object and deactivating the other two. The parameterless SetRoleUIState*_bw methods
 * forward to SetRoleUIState_bw with a fixed page. The attribute variant also shows or hides the
 * obj entries according to the VIP table row for the next VIP level. Awake opens the bag page
 * first.
 */
using UnityEngine;
using System.IO.Compression;
using System.Security.Cryptography;


public class RoleBagUIMgr_bw : MonoBehaviour {

  public enum ERoleUIState {
    RoleUI_Bag,
    RoleUI_Detail,
    RoleUI_Attribute,
  };

  public GameObject _BagGO;
  public GameObject _DetailGO;
  public GameObject _AttributeGO;

  public UISlicedSprite _BagBtn;
  public UISlicedSprite _DetailBtn;
  public UISlicedSprite _AttributeBtn;
  public GameObject[] obj;
  private Vector3 _ScaleSmall;
  private Vector3 _ScaleBig;

  /// <summary>
  /// Holds the current page: 0 is bag, 1 is detail and 2 is attribute. It stays -1 until Awake
  /// makes the first call.
  /// </summary>
  private int _RoleUIFlag = -1;
  public void SetRoleUIState_bw(ERoleUIState status){
    if (status == ERoleUIState.RoleUI_Bag) {
      _RoleUIFlag = 0;
      _BagGO.SetActiveRecursively (true);
      _DetailGO.SetActiveRecursively (false);
      _AttributeGO.SetActiveRecursively (false);
    } else if (status == ERoleUIState.RoleUI_Detail) {
      _RoleUIFlag = 1;
      _BagGO.SetActiveRecursively (false);
      _DetailGO.SetActiveRecursively (true);
      _AttributeGO.SetActiveRecursively (false);
    } else if (status == ERoleUIState.RoleUI_Attribute) {
      _RoleUIFlag = 2;
      _BagGO.SetActiveRecursively (false);
      _DetailGO.SetActiveRecursively (false);
      // The attribute page is activated and refreshed only when it was inactive, so choosing it
      // again while it is shown does not run the refresh again.
      if(!_AttributeGO.active){
        _AttributeGO.SetActiveRecursively (true);
        // The refresh runs only while isSave is false. It passes attr0 to attr2 as strings
        // together with that flag.
        if(!Game.AttrMgr.isSave){
          CultivateFairyUI_bw script = _AttributeGO.GetComponent<CultivateFairyUI_bw>();
          script.Refresh_bw(Game.AttrMgr.attr0.ToString(),Game.AttrMgr.attr1.ToString(),Game.AttrMgr.attr2.ToString(),Game.AttrMgr.isSave);
        }
      }
    }
  }

  public void SetRoleUIStateAttribute_bw(){
    SetRoleUIState_bw(ERoleUIState.RoleUI_Attribute);
    int nLevel = Game.VipMgr.Vip.Level;
    // Reads the row one level above the current VIP level. For example, VIP level 3 reads row 4.
    ExlRow_bw mVipTable = ExlDataMgr.Vip.GetRowByIndex(nLevel + 1);
    // If Function_7 is 1 and Function_8 is 0, objects at indices 0 to 3 are shown and the rest are
    // hidden. If Function_8 is 1, all objects are shown. Any other combination hides all of them.
    if((int)mVipTable.GetRowField(ExlField_Vip.Function_7) == 1 && (int)mVipTable.GetRowField(ExlField_Vip.Function_8) == 0){
      for(int i = 0 ; i < obj.Length ; i++)
      {
        if(i <= 3){
          obj[i].SetActive(true);
        }
        else
        {
          obj[i].SetActive(false);
        }
      }
    }
    else if((int)mVipTable.GetRowField(ExlField_Vip.Function_8) == 1){
      for(int i = 0 ; i < obj.Length ; i++)
      {
        obj[i].SetActive(true);
      }
    }
    else
    {
      for(int i = 0 ; i < obj.Length ; i++)
      {
        obj[i].SetActive(false);
      }
    }
  }

  public void SetRoleUIStateDetail_bw(){
    SetRoleUIState_bw (ERoleUIState.RoleUI_Detail);
  }

  public void SetRoleUIStateBag_bw(){
    SetRoleUIState_bw (ERoleUIState.RoleUI_Bag);
  }

  void Awake(){
    _ScaleSmall = new Vector3 (100, 41, 1);
    _ScaleBig = new Vector3 (110, 46, 1);
    // Starting on the bag page also deactivates the detail and attribute page objects.
    SetRoleUIState_bw (ERoleUIState.RoleUI_Bag);
  }
}
