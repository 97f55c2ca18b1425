/*
 * Holds the body and weapon model names for a role's 2D figure. SetProfession_bw loads the
 * profession's defaults from the Role table and resets both current models to them. The equip
 * setters replace a current model or fall back to that default; until SetProfession_bw runs, the
 * defaults are empty strings.
 */
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// 角色或宠物的2D纸娃娃形象 (EasyMotion2D): 职业决定默认的身体与武器模型, 装备换上对应部件
/// </summary>
public class RoleAvatar_bw : MonoBehaviour
{
    // 职业
    private int _Profession_Field = -1;
    // 职业默认的身体、武器模型 (Role 表)
    private string _DefaultBody_Field = string.Empty;
    private string _DefaultWeapon_Field = string.Empty;
    // 当前显示的身体、武器模型
    private string _BodyModel_Field = string.Empty;
    private string _WeaponModel_Field = string.Empty;

    /// <summary>
    /// 职业
    /// </summary>
    public int Profession
    {
        get { return _Profession_Field; }
    }

    /// <summary>
    /// 当前的身体模型
    /// </summary>
    public string BodyModel
    {
        get { return _BodyModel_Field; }
    }

    /// <summary>
    /// 当前的武器模型
    /// </summary>
    public string WeaponModel
    {
        get { return _WeaponModel_Field; }
    }

    /// <summary>
    /// 检查动画剪辑的图片是否已加载，缺失时记下资源路径
    /// </summary>
    public static void DoCheckAnimationSpritesImg_bw(string assetPath, SpriteAnimationClip clip)
    {
        if (clip == null)
        {
            // Only a null clip is reported, and the warning carries the asset path so the missing
            // resource can be located.
            Debug.LogWarning("animation sprites missing: " + assetPath);
        }
    }

    /// <summary>
    /// 设置职业: 换成该职业的默认身体与武器
    /// </summary>
    public void SetProfession_bw(int profession)
    {
        _Profession_Field = profession;
        // Defaults are cleared first, so if the table is not loaded or has no row for the
        // profession, the models end up empty rather than keeping the previous profession's.
        _DefaultBody_Field = string.Empty;
        _DefaultWeapon_Field = string.Empty;
        if (ExlDataMgr.Role != null)
        {
            ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(PlayerPojo_bw.GetPlayerByOccupation(profession));
            if (row != null)
            {
                PlayerPojo_bw player = new PlayerPojo_bw();
                player.LoadConfig_bw(ExlDataMgr.Role, row);
                _DefaultBody_Field = player.Model_Body ?? string.Empty;
                _DefaultWeapon_Field = player.Model_Weapon ?? string.Empty;
            }
        }
        // Setting a profession discards any equipped body and weapon models.
        _BodyModel_Field = _DefaultBody_Field;
        _WeaponModel_Field = _DefaultWeapon_Field;
    }

    /// <summary>
    /// 换身体 (衣服、时装) 模型; 空为职业默认
    /// </summary>
    public void SetBodyEquip_bw(string model)
    {
        // Null or empty restores the default, so SetBodyEquip_bw("") after equipping shows the
        // profession's body again.
        _BodyModel_Field = string.IsNullOrEmpty(model) ? _DefaultBody_Field : model;
    }

    /// <summary>
    /// 换武器模型; 空为职业默认
    /// </summary>
    public void SetWeaponEquip_bw(string model)
    {
        _WeaponModel_Field = string.IsNullOrEmpty(model) ? _DefaultWeapon_Field : model;
    }

    /// <summary>
    /// 换武器以外的装备部件模型 (显示在身体上)
    /// </summary>
    public void SetCommonAvatar(string model)
    {
        // Other equipment parts share the body slot, so they overwrite any body model set before.
        SetBodyEquip_bw(model);
    }
}
