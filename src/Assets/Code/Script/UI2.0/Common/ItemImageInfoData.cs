/*
 * Swaps an item slot's picture between a lock image, an empty image and a named item icon. Every
 * public entry funnels into SetImage_bw. It removes any UISprite on this object and resets this
 * object's x/y scale to 1. It then reuses or adds a child UITexture, gives it a material obtained
 * for the name, and picks the texture's scale and depth. The last name set is kept in _TexName so
 * OnDestroy knows to detach the texture's material.
 */
using UnityEngine;

/// <summary>
/// 本类只负责处理资源和对应的数据,图片之类
/// </summary>
public class ItemImageInfoData_bw : MonoBehaviour
{
    /// <summary>
    /// Fallback depth for the texture, used only when no sprite depth was captured; -1000 is the
    /// "not set" marker here and in SetImage_bw.
    /// </summary>
    public int _Depth = -1000;   //深度

    /// <summary>
    /// Scale given to the texture for an ordinary item icon; the lock and empty names use their own
    /// scales below.
    /// </summary>
    public Vector3 _IconScale = new Vector3(73, 73, 1); //缩放
    public Vector3 _ClearScale = new Vector3(35, 47, 1); //缩放
    public Vector3 _LockedScale = new Vector3(35, 47, 1); //缩放

    public static readonly string _LockedStr = "suoa";    //锁图的资源名 	
    /// <summary>
    /// Name used for an empty slot; SetImage_bw compares names against it to choose _ClearScale.
    /// </summary>
    public static readonly string _ClearStr = string.Empty;

    int count = 0;
    string _TexName;                        //Texture 贴图类使用

    /// <summary>
    /// 清除物品栏，设置空图
    /// </summary>
    public void Empty_bw()
    {
        SetImage_bw(_ClearStr);
    }

    /// <summary>
    /// 设置物品栏为不可用,显示锁图
    /// </summary>
    public void Lock_bw()
    {
        SetImage_bw(_LockedStr);
    }

    /// <summary>
    ///  设置普通的物品资源图片
    /// </summary>
    /// <param name="dataName"></param>
    public void SetImageName_bw(string dataName)
    {
        // Null and empty names both take the empty-slot path, so callers may pass null to clear
        // the picture.
        if (string.IsNullOrEmpty(dataName))
        {
            SetImage_bw(_ClearStr);
            return;
        }

        SetImage_bw(dataName);
    }

    void OnDestroy()
    {
        if (_TexName != null)
        {
            UITexture uiTexture = GetComponentInChildren<UITexture>();
            if (uiTexture != null)
            {
                // The material is detached only when a name was set at some point.
                uiTexture.material = null;
            }

            _TexName = null;
        }
    }

    /// <summary>
    /// 设置图片资源并调整大小
    /// </summary>
    /// <param name="dataName"></param>
    void SetImage_bw(string dataName)
    {
        if (_TexName != null)
        {
            _TexName = null;
        }

        var uiSprite = GetComponent<UISprite>();
        int depth = -1000;
        var oldScale = new Vector2(0, 0);
        if (uiSprite != null)
        {
            oldScale = uiSprite.transform.localScale;
            depth = uiSprite.depth;
            // The removed sprite's depth is carried over to the texture that replaces it, so the
            // slot keeps its draw order.
            GameObject.Destroy(uiSprite);
        }

        var localScale = transform.localScale;
        // x and y go back to 1 so the visible size comes only from the child texture's scale set
        // below; z is left unchanged.
        localScale.x = localScale.y = 1;
        transform.localScale = localScale;

        UITexture uiTexture = GetComponentInChildren<UITexture>();
        
        if (uiTexture == null)
        {
            uiTexture = NGUITools.AddWidget<UITexture>(gameObject);
            // A new texture starts at depth 10; a captured sprite depth or _Depth overrides this
            // below.
            uiTexture.depth = 10;            //距离背景的深度
        }

        uiTexture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(dataName, uiTexture, false);		//设置新的材质给贴图类 UITexture

        //设置scale x y 
        if (_LockedStr == dataName)
        {
            uiTexture.transform.localScale = _LockedScale;
        }
        else if (_ClearStr == dataName)
        {
            uiTexture.transform.localScale = _ClearScale;
        }
        else
        {
            uiTexture.transform.localScale = _IconScale;
        }

        // Depth priority is the removed sprite's depth first, then _Depth, otherwise the texture
        // keeps its current depth; e.g. a sprite depth of 5 wins even if _Depth is 20.
        if (depth != -1000)  //避免被重新刷新
        {
            uiTexture.depth = depth;
        }
        else if (_Depth != -1000)
        {
            uiTexture.depth = _Depth;
        }

        _TexName = dataName;                    
    }
//-----------------------------------------------------------------------
}
