/*
 * Fills the role detail labels from the battle attributes and the role level held by Game. On
 * enable it fills all labels once and subscribes to the enter, battle-attribute and
 * level/experience events. It unsubscribes on disable, so a hidden panel receives no updates. Each
 * fill step is skipped when its source data is null.
 */
using UnityEngine;
using System.Net.Sockets;
using socket_struct;

public class RoleDetailUIMgr_bw : MonoBehaviour
{
  public UILabel _Hit;
  public UILabel _Duck;
  public UILabel _Crit;
  public UILabel _Tenacity;
  public UILabel _Brokenarmour;
  public UILabel _Ward;
  public UILabel _Level;
  public UILabel _Life;
  public UILabel _Physics_Attack;
  public UILabel _Physics_Defence;
  public UILabel _Magic_Attack;
  public UILabel _Magic_Defence;
  public UILabel _Stunt_Attack;
  public UILabel _Stunt_Defence;

  private void SeAttribute_bw(){
    socket_struct.StructFightAttribute stBattleInfo = Game.RoleBattleData.Battle;
    if (stBattleInfo != null) {
      _Life.text = stBattleInfo.blood.ToString();
      _Physics_Attack.text = stBattleInfo.common_fight.ToString();
      _Physics_Defence.text = stBattleInfo.common_defence.ToString();
      _Magic_Attack.text = stBattleInfo.sorcery_fight.ToString();
      _Magic_Defence.text = stBattleInfo.sorcery_defence.ToString();
      _Stunt_Attack.text = stBattleInfo.trick_fight.ToString();
      _Stunt_Defence.text = stBattleInfo.trick_defence.ToString();
      _Hit.text = stBattleInfo.hit.ToString();
      _Duck.text = stBattleInfo.dodge.ToString();
      _Crit.text = stBattleInfo.crit.ToString();
      _Tenacity.text = stBattleInfo.toughness.ToString();
      _Brokenarmour.text = stBattleInfo.sunder_armor.ToString();
      _Ward.text = stBattleInfo.parry.ToString();
    }
  }

  /// <summary>
  /// The level label changes only when the event reports a level-up. Experience-only changes leave
  /// it as it is.
  /// </summary>
  private void OnChangeLevelExp_bw(bool levelup)
  {
    if (levelup) {
      SetRoleLevel_bw ();
    }
  }

  private void OnChangeAttr_bw()
  {
    SeAttribute_bw();
  }

  private void OnEnterCity_bw()
  {
    SeAttribute_bw ();
    SetRoleLevel_bw();
  }

  private void SetRoleLevel_bw()
  {
    socket_struct.StructRoleInfo stRoleInfo = Game.ClientRoleInfo;
    if (stRoleInfo != null) {
      _Level.text = stRoleInfo.role_level.ToString ();
    }
  }

  void OnDisable()
  {
    // These three removals must mirror the three additions in OnEnable. Otherwise a disabled panel
    // would keep receiving events, or be subscribed twice after re-enabling.
    Singleton<Game>.Instance.ProcessEnterEvt -= OnEnterCity_bw;
    Singleton<Game>.Instance.ChangeBattleAttrEvt -= OnChangeAttr_bw;
    Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= OnChangeLevelExp_bw;
  }

  void OnEnable()
  {
    // Filling the labels before subscribing makes the panel current even if no event fires while
    // it is shown.
    OnEnterCity_bw();
    Singleton<Game>.Instance.ProcessEnterEvt += OnEnterCity_bw;
    Singleton<Game>.Instance.ChangeBattleAttrEvt += OnChangeAttr_bw;
    Singleton<Game>.Instance.ChangeRoleLevelExpEvt += OnChangeLevelExp_bw;
  }
}
