/*
 * Drives the role equipment panel. It implements IEquipDataOwner_bw so that an EquipPartMgr_bw
 * built with this owner can push equipment changes to the role avatar and read the craft cells and
 * item cells. Game events for entering, level changes and battle-attribute changes refresh the
 * name, level and stat labels. OnEnable and OnDisable switch the part manager on and off together
 * with those subscriptions. Start finds the avatar by object name when none is assigned, activates
 * it and runs the full refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO.Compression;
using System.Security.Cryptography;
using socket_struct;

public class RoleEquipInfo_Mgr : MonoBehaviour, IEquipDataOwner_bw {
  public EquipDeCraftCellMgr_bw[] _CraftCells;

  public UILabel _LevelLable;
  public UILabel _RoleNameLable;
  public UILabel _LifeLable;
  public UILabel _StrLable;
  public UILabel _IntLable;
  public UILabel _StuntLable;

  public RoleAvatar_bw _RoleAvatar;
  private EquipPartMgr_bw _EquipPart;
  private ItemPlus_bw[] _ItemList;

  private bool _BSetRoleName = false;

  /// <summary>
  /// Clearing the weapon or body slot resets that avatar part with an empty string. Clearing any
  /// other slot leaves the avatar unchanged.
  /// </summary>
  void IEquipDataOwner_bw.ClearEquipData_bw(int slotID) {
    if (_RoleAvatar != null) {
      if (slotID == ExlField_GameEquipSlot.WEAPON) {
        _RoleAvatar.SetWeaponEquip_bw(string.Empty);
      } else if (slotID == ExlField_GameEquipSlot.BODY) {
        _RoleAvatar.SetBodyEquip_bw(string.Empty);
      }
    }
  }

  void IEquipDataOwner_bw.SetEquipData_bw(ClientItem equip) {
    if (_RoleAvatar != null && equip != null && equip.Const != null) {
      // Fashion items go through the same body setter as body equipment, so the later of the two
      // calls decides what the body shows.
      int partType = equip.Const.GetPartType_bw ();
      if (partType == ExlField_GameEquipSlot.WEAPON) {
        _RoleAvatar.SetWeaponEquip_bw(equip.Const.GetEquipAvatar_bw ());
      } else if (partType == ExlField_GameEquipSlot.BODY) {
        _RoleAvatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw ());
      }else if(partType == ExlField_GameEquipSlot.FASHION)
      {
        _RoleAvatar.SetBodyEquip_bw(equip.Const.GetEquipAvatar_bw ());
      }
    }
  }

  EquipDeCraftCellMgr_bw[] IEquipDataOwner_bw.GetCraftDatas_bw () {
    return _CraftCells;
  }

  ItemPlus_bw[] IEquipDataOwner_bw.GetItemCellData_bw () {
    // The list is built once, on the first request, and then cached. Children are ordered by
    // GameObject name compared as strings, so Item10 sorts before Item2.
    if (_ItemList == null) {
      _ItemList = gameObject.transform.GetComponentsInChildren<ItemPlus_bw> ();

      List<string> db = new List<string> ();

      foreach (ItemPlus_bw item in _ItemList) {
        db.Add (item.gameObject.name);
      }

      db.Sort ();
      List<ItemPlus_bw> sortItemList = new List<ItemPlus_bw> ();

      // If two children share a name, each copy of that name matches the first script found. That
      // script is added twice and the other one is left out.
      foreach (string item in db) {
        foreach (ItemPlus_bw script in _ItemList) {
          if (script.gameObject.name == item) {
            sortItemList.Add (script);
            break;
          }
        }
      }

      _ItemList = sortItemList.ToArray ();
    }

    return _ItemList;
  }

  public void RefreshEquip_bw () {
    _EquipPart.Enable ();
  }

  private void RefreshExpLv_bw () {
    socket_struct.StructRoleInfo stRoleInfo = Game.ClientRoleInfo;
    if (stRoleInfo != null) {
      int level = stRoleInfo.role_level;
      int exp = (int)stRoleInfo.experience;
      int lvExp = (int)ExlDataMgr.Experience.GetField (level, ExlField_Experience.Exp);
      // Only the level is displayed, formatted into the game text entry GC_Text_1005.
      _LevelLable.text = string.Format (ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), level);
    }
  }

  public void RefreshAvatarData_bw () {
    if (_RoleAvatar != null && _RoleAvatar.gameObject != null) {
      _RoleAvatar.gameObject.SetActiveRecursively (true);
      SetAvatarCareer_bw ();
      _EquipPart.RefreshAllEquip_bw ();
    }
  }

  private void OnEnterRespons_bw () {
    SetRoleName_bw ();
    RefreshExpLv_bw ();
    SetBattleAttr_bw ();
    RefreshAvatarData_bw ();
  }

  private void SetRoleName_bw () {
    // The name is written once. While ClientRoleInfo is null, each enter event tries again until
    // it succeeds.
    if (_BSetRoleName == false) {
      if (Game.ClientRoleInfo != null) {
        _RoleNameLable.text = _RoleNameLable.font.GetPrintText (Game.ClientRoleInfo.role_name, 5f, false, true);
        _BSetRoleName = true;
      }
    }
  }

  private void OnChangeLevel_bw (bool levelup) {
    RefreshExpLv_bw ();
  }

  private void SetAvatarCareer_bw () {
    if (Game.ClientRoleInfo != null && _RoleAvatar != null) {
      _RoleAvatar.SetProfession_bw (Game.ClientRoleInfo.profession);
    }
  }

  private void OnAttrChanged_bw () {
    SetBattleAttr_bw ();
  }

  private void SetBattleAttr_bw () {
    socket_struct.StructFightAttribute stBattleInfo = Game.RoleBattleData.Battle;
    if (stBattleInfo != null) {
      // The same blood value fills both sides, giving for example 1200/1200.
      _LifeLable.text = string.Format ("{0:d}/{1:d}",
        stBattleInfo.blood, stBattleInfo.blood);
      _StrLable.text = stBattleInfo.power.ToString ();
      _IntLable.text = stBattleInfo.mentality.ToString();
      _StuntLable.text = stBattleInfo.trick.ToString();
    }
  }

  public void SetSoundEffect_bw (AudioClip on, AudioClip off) {
    _EquipPart.SetSoundEffect_bw (on, off);
  }

  void OnDisable () {
    _EquipPart.Disable ();
    Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= OnChangeLevel_bw;
    Singleton<Game>.Instance.ProcessEnterEvt -= OnEnterRespons_bw;
    Singleton<Game>.Instance.ChangeBattleAttrEvt -= OnAttrChanged_bw;
  }

  void OnEnable () {
    // Created lazily here because Unity runs OnEnable before Start. Start's own null check then
    // finds the manager already built.
    if (_EquipPart == null) {
      _EquipPart = new EquipPartMgr_bw (this, 8);
    }
    _EquipPart.Enable ();
    Singleton<Game>.Instance.ChangeRoleLevelExpEvt += OnChangeLevel_bw;
    Singleton<Game>.Instance.ProcessEnterEvt += OnEnterRespons_bw;
    Singleton<Game>.Instance.ChangeBattleAttrEvt += OnAttrChanged_bw;
  }

  void Start () {
    if (_RoleAvatar == null) {
      // GameObject.Find only returns active objects, so this fallback finds nothing if the avatar
      // object is inactive.
      GameObject obj = GameObject.Find ("RoleAvatar");
      if (obj != null) {
        _RoleAvatar = obj.GetComponent<RoleAvatar_bw> ();
      }
    }
    if (_RoleAvatar != null && _RoleAvatar.gameObject != null) {
      _RoleAvatar.gameObject.SetActiveRecursively (true);
    }
    // Runs the same refresh the enter event triggers, so the panel is filled without waiting for
    // that event.
    OnEnterRespons_bw ();

    if (_EquipPart == null) {
      _EquipPart = new EquipPartMgr_bw (this, 8);
    }
  }
}
