/*
 * Holds the item data behind one slot and ties it to the picture component found on this object or
 * its children. Setting an item stores it, unlocks the slot and shows the item's icon, or an empty
 * picture for null. Clear_bw shows the lock picture and locks the slot again. Clicking the slot
 * shows item tips when an item is present, sized from the current sprite or texture scale.
 */
using UnityEngine;
//图片类与数据类要分开，操作时绑定在一起,重载关键函数	

/// <summary>
/// 本类处理物品之间的逻辑关系数据，可处理各种类型的物品数据的处理
/// 与物品相关的框都可以使用此接口
/// </summary>
public class ItemInfoData_bw : MonoBehaviour
{
    protected ClientItemSeed _Item;  //物品信息
    protected ItemImageInfoData_bw _Image;  //图片信息
    UILabel _ItemCount;  //UILabel类型
    /// <summary>
    /// True until an item is set through SetItemProtoInfo_bw and again after Clear_bw; subclasses
    /// read it on click to decide whether to offer a bag extension.
    /// </summary>
    protected bool _BLock = true;        //是否可以激活，操作

    /// <summary>
    /// Returns false and shows nothing when no item is set; otherwise the tip is placed at this
    /// object's position with half the picture's x scale, e.g. the 73 icon scale gives 36.5.
    /// </summary>
    protected bool InfoToolTips_bw()                           //product the Info to the tips,can not vitrual
    {
        if (_Item != null)
        {
            UISprite uiSprite = _Image.gameObject.GetComponent<UISprite>();            //Texture type use
            UITexture uiTexture = null;
            float DecultScale = 0;

            if (uiSprite != null)              //此控件是不是UISprite需要更改的话
            {
                DecultScale = uiSprite.gameObject.transform.localScale.x;
            }
            else         //Texture 需要更改的话     得到纹理信息
            {
                uiTexture = _Image.gameObject.GetComponentInChildren<UITexture>();
                DecultScale = uiTexture.gameObject.transform.localScale.x;
            }

            Game.MonitorItemTips_bw(this.gameObject, _Item,
                this.gameObject.transform.position, DecultScale / 2);
            return true;
        }
        return false;
    }

    //----------------------------------------------------------------------
    void OnClick()
    {
        InfoToolTips_bw();
    }
    //----------------------------------------------------------------------

    /// <summary>
    /// 清除数据信息
    /// </summary>
    public virtual void Clear_bw()
    {
        GetItemImage_bw().Lock_bw();
        _Item = null;
        _BLock = true;
    }

    /// <summary>
    /// 设置物品数量显示
    /// </summary>
    public void SetItemCountNum_bw(int count)
    {
        // The label is looked up once and cached; without a label the count is simply not shown.
        if (_ItemCount == null) _ItemCount = GetComponentInChildren<UILabel>();
        if (_ItemCount != null) _ItemCount.text = count.ToString();
    }

    /// <summary>
    /// 设置图片信息
    /// </summary>
    /// <param name="Data"></param>
    public void SetImageInfo_bw(string Data)
    {
        GetItemImage_bw().SetImageName_bw(Data);
    }

    /// <summary>
    /// 设置物品信息
    /// </summary>
    /// <param name="item"></param>
    public void SetItemProtoInfo_bw(ClientItemSeed item)
    {
        _Item = item;
        // The slot is unlocked even when item is null, unlike Clear_bw, which locks it.
        _BLock = false;

        if (_Item == null) GetItemImage_bw().SetImageName_bw(null); //如果物品无效就清空图片
        else GetItemImage_bw().SetImageName_bw(_Item.GetItemIconStr_bw());
    }

    public void SetItemProtoInfo_bw(int index)
    {
        // Builds a fresh item from the index and passes it to the other overload, which refreshes
        // the icon.
        ClientItemSeed item = new ClientItemSeed();
        item.InitData_bw(index);

        SetItemProtoInfo_bw(item);
    }



    public ClientItemSeed GetItemProtoInfo_bw()
    {
        return _Item;
    }

    protected ItemImageInfoData_bw GetItemImage_bw()
    {
        // Found on first use and cached; the picture component may be on this object or any child.
        if (_Image == null) _Image = GetComponentInChildren<ItemImageInfoData_bw>();
        return _Image;
    }
    
    //-----------------------------------------------------------------------
}
