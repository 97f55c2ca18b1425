/*
 * Turns player item actions into client checks, UI changes and server requests. OnUseItem_bw maps
 * an operate code to one action, and the equip, open, use, one-key-open and pet-evolution codes
 * all go through CheckUseItem_bw. That method validates the item, sends blueprint items to the
 * crafting panel instead, and otherwise sends a use request. CheckFitItemOperateCode_bw and
 * DeleteItem_bw gate single actions. The nested blueprint types find a usable blueprint for an
 * equipment index and build a BlueprintInfo_bw holding the source equipment, material counts and a
 * preview of the crafted result; InitData_bw must succeed before RefreshItemInfo_bw or
 * CheckCanMake_bw report anything useful.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 这个类为客户端物品特殊业务逻辑包装类，部分逻辑由协议触发（例如：卸载装备）
/// </summary>
public class ItemApplication
{

    #region 通用物品逻辑

    /// <summary>
    /// 使用物品（这个函数物品所进行的所有操作）
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool OnUseItem_bw( ClientItemSeed item_proto, int order )
    {
        // Only ClientItem instances can be acted on; any other seed type, or null, makes the call
        // return false before the operate code is read.
        ClientItem citem = item_proto as ClientItem;
        if( citem == null )
            return false;

        // order is read as an Enum_Item_OperateCode. Discard, sale and unequip return the send
        // helper's result, most panel and alchemy actions return true once dispatched, and Buy or
        // any code not listed returns false.
        switch( (Enum_Item_OperateCode)order )
        {
            case Enum_Item_OperateCode.Operate_Code_Desert:
                return GameSendMsg.RemoveItem_bw( citem._ItemID );
            case Enum_Item_OperateCode.Operate_Code_Sale:
                return GameSendMsg.ItemSell_bw( citem._ItemID, citem._SlotID );
            case Enum_Item_OperateCode.Operate_Code_UnEquip://卸载装备
                // The unequip request passes INVAILD_SLOT as the target slot rather than a chosen
                // bag slot.
                return GameSendMsg.TakeOffEquip_bw( citem._ItemID, ClientContainerObj_bw.INVAILD_SLOT );

            case Enum_Item_OperateCode.Operate_Code_Equip:      //装备
                int iFun = item_proto.GetItemFunc_bw();
                // Equip, open, use and pet evolution share one validation path with error text on,
                // so a level, career or field failure is shown to the player.
                return CheckUseItem_bw( citem, false, true );
            case Enum_Item_OperateCode.Operate_Code_Open:   //打开
                return CheckUseItem_bw( citem, false, true );
            case Enum_Item_OperateCode.Operate_Code_Use:        //使用
                return CheckUseItem_bw( citem, false, true );
            // 炼金术
            case Enum_Item_OperateCode.Operate_Code_PowerSell:
                GameSendMsg.AlchemyBagPowerSell_bw( citem._SlotID );
                return true;
            case Enum_Item_OperateCode.Operate_Code_PowerEquip:
                // Equip and unload both use the current alchemy group from AngelMgr; unloading
                // names the item by its GodGold_Mutable position, not its bag slot.
                GameSendMsg.AlchemyPowerEquip_bw( Game.AngelMgr.GetAlchemyGroup(), citem._SlotID );
                return true;
            case Enum_Item_OperateCode.Operate_Code_PowerUnload:
                GameSendMsg.AlchemyPowerEquipOff_bw( Game.AngelMgr.GetAlchemyGroup(), citem.GodGold_Mutable.Pos );
                return true;
            case Enum_Item_OperateCode.Operate_Code_FeedFairy:
                {
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_JewelLayIn:// 镶嵌
                {
                    Game.JewelMgr.GemLayIn( citem );
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_JewelCompose:   // 合成
                {
                    Game.JewelMgr.FoundGem( citem );
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_JewelUnload:
                {
                    // Gem unloading ignores citem and sends the equipment and hole currently
                    // selected in JewelMgr.
                    GameSendMsg.GameGemUnEmbed_bw( Game.JewelMgr.CurEqipItemID, Game.JewelMgr.LayinIndex );
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_EquipLayIn: // 放入防具
                {
                    Game.JewelMgr.GemSlit( citem );
                    Game.MonitorSelectJewelEquip_bw( citem );
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_RuneLayIn:// 镶嵌
                {
                    GameSendMsg.GlyphsEmbed_bw( Game.RuneMgr.CurEqipID, citem._ItemID, -1 );
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_RuneUnload:
                {
                    // Only the first rune slot's hole is sent; with an empty slot list nothing is
                    // sent, but the call still returns true.
                    if( citem._RuneSlotList.Count > 0 )
                    {
                        GameSendMsg.GlyphsUnEmbed_bw( Game.RuneMgr.CurEqipID, citem._RuneSlotList[0].hole, -1 );
                    }
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_RuneXilianEquip:// 洗练套装
                {
                    Game.MonitorXiLianRune_bw( citem, Enum_XiLian_Type.Enum_XiLian_Equip );
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_RuneXilianPackage:// 洗练装备
                {
                    Game.MonitorXiLianRune_bw( citem, Enum_XiLian_Type.Enum_XiLian_Bag );
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_RuneHeritage:// 纹符传承
                {
                    Game.MonitorHeritageRune_bw( citem );
                    return true;
                }
            case Enum_Item_OperateCode.Operate_Code_Buy:// 购买
                return false;
            case Enum_Item_OperateCode.Operate_Code_BuyContribution:
                return true;
            case Enum_Item_OperateCode.Operate_Code_Cancel:// 取消
                return true;
            case Enum_Item_OperateCode.Operate_Code_AllOpen:// 一键打开
                // The extra argument 1 is passed on as the last value of the use request, where
                // the plain use path sends 0.
                return CheckUseItem_bw( citem, false, true, 1 );
            case Enum_Item_OperateCode.Operate_Code_PetEvolution:// 宠物进化
                return CheckUseItem_bw( citem, false, true );
        }

        return false;
    }

    /// <summary>
    /// 检查物品是否可以删除
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool DeleteItem_bw( ClientItem item )
    {
        // A non-zero Destroy column in the item's table row blocks deletion: the player sees text
        // 105 and no request is sent.
        if( (int)item.GetExlRowField( ExlField_Item.Destroy ) != 0 )
        {
            Game.ShowSystemText( GCGameText_bw.GC_Text_105 );
            return false;
        }

        return GameSendMsg.RemoveItem_bw( item._ItemID );
    }

    /// <summary>
    /// 检查物品是否符合某种操作要求
    /// </summary>
    /// <param name="item">物品实例</param>
    /// <param name="code">操作码</param>
    /// <returns></returns>
    public static bool CheckFitItemOperateCode_bw( ClientItem item, int code )
    {
        // Only discard, sale and alchemy sale have conditions; every other code counts as fitting.
        switch( (Enum_Item_OperateCode)code )
        {
            case Enum_Item_OperateCode.Operate_Code_Desert:
                return item.CheckItemCanBeDeleted_bw();
            case Enum_Item_OperateCode.Operate_Code_Sale:
                // Sale needs a sellable item plus either a passing money-limit check or item
                // function 200. Example: a sellable item with function 200 can be sold even when
                // CheckMoneyIsLimited_bw returns false.
                return ( item.CheckItemCanBeSold_bw() && Singleton<Game>.Instance.CheckMoneyIsLimited_bw() ) || ( item.CheckItemCanBeSold_bw() && item.GetItemFunc_bw() == 200 );
            case Enum_Item_OperateCode.Operate_Code_PowerSell:
                return ( item.CheckItemCanBeSold_bw() && Singleton<Game>.Instance.CheckMoneyIsLimited_bw() );
        }
        return true;
    }

    /// <summary>
    /// 检查是否可以使用物品
    /// </summary>
    /// <param name="item"></param>
    /// <param name="tips">是否弹出不能使用的提示</param>
    /// <returns></returns>
    public static bool CheckUseItem_bw( ClientItem item, bool tips, bool showError, int z = 0 )
    {
        // When showError is set, each failed check shows its own text, so an item failing both
        // level and career shows two messages; tips plays no part in this.
        if( !item.CheckItemCanBeUsed_bw() )
        {
            if( showError )
            {
                if( !item.CheckRoleLv_bw() )
                {
                    Game.ShowSystemText( GCGameText_bw.GC_Text_1100 );
                }
                if( !item.CheckRoleCareer_bw() )
                {
                    Game.ShowSystemText( GCGameText_bw.GC_Text_1103 );
                }
                if( !item.CheckFieldEnable_bw() )
                {
                    Game.ShowSystemText( GCGameText_bw.GC_Text_1105 );
                }
            }
            return false;
        }
        // 物品类别
        int _class = (int)item.GetExlRowField( ExlField_Item.Class );
        long petId = -1;
        // Class 40 items are blueprints: they close the opened panels, open the equipment-make
        // panel and hand it the item, returning true without sending a use request.
        if( _class == 40 )
        {
            //装备图纸
            //装备打造界面
            var parentPanel = GameObject.Find( "MainUIPanel" );
            UICommonCtrl action = parentPanel.GetComponent<UICommonCtrl>();
            action.RemoveOpenedPanel_bw( null );
            action.OpenNewPanelPrefab_bw( "PrefabN/UI/StrongUI/EquipMake_bw" );
            Game.MonitorOpenEquipCraftUI_bw( new OpenEquipCraftData( 0, item ) );
            return true;
        }
        else if( _class == 600 || _class == 601 )
        {
            // Classes 600 and 601 show text (petState 0) or start loading the Petanimal scene
            // (petState 1), and then still fall through to send the use request.
            if( Game.PetanimalMgr.petState == 0 )
            {
                Game.ShowSystemText( GCGameText_bw.GC_Text_9553 );
            }
            else if( Game.PetanimalMgr.petState == 1 )
            {
                Singleton<Game>.Instance.LoadSceneLevelAsync_bw( "Petanimal", GameClientStatus_bw.E_CS_FeatureSystem );
            }
        }
        // petId stays -1 on every path; z is 1 for one-key open and 0 otherwise.
        GameSendMsg.UseItem_bw( item._ItemID, petId, z );
        return true;
    }
    /// <summary>
    /// Validation without error text: returns false silently when the item cannot be used.
    /// </summary>
    public static bool CheckUseItem_bw( ClientItem item, bool tips )
    {
        return CheckUseItem_bw( item, tips, false );
    }
    #endregion

    #region 装备图纸逻辑

    // 装备图纸操作
    public class BlueprintOperate_bw
    {
        /// <summary>
        /// 获取装备图纸
        /// </summary>
        /// <param name="equip_index"></param>
        /// <returns></returns>
        public static ClientItem GetEquipBlueprint_bw( int equip_index )
        {
            ExlRow_bw gdb = null;
            // The make row is looked up by equipment index; its ID column is the blueprint item id
            // that is then searched for in the stock.
            if( ExlDataMgr.EquipDeCraftFinder.GetEquipMakeData_bw( equip_index, out gdb ) )
            {
                int index = (int)gdb.GetRowField( ExlField_EquipMake.ID );
                ArrayList patch = Game.StockTake.LocateItemData_bw( index );
                if( patch != null && patch.Count > 0 )
                {
                    // Only the first stock match is examined; null comes back when there is no
                    // row, no stock item, or that first item is unusable.
                    ClientItem item = (ClientItem)patch[0];

                    if( item.CheckItemCanBeUsed_bw() )
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 装备图纸逻辑
        /// </summary>
        public class BlueprintInfo_bw
        {
            /// <summary>
            /// Set only by a successful InitData_bw; whether it is null is exactly what
            /// CheckUseable_bw reports.
            /// </summary>
            public GameDataBase_bw _GDB;                     // 装备图纸数据
            public ClientItemInfo _ItemInfo;                  // 装备数据
            public ClientItemInfo _CreatedEquip;              // 即将生产出来的装备数据
            public int _BlueprintID;                          // 装备图纸ID
            public int _ContainerID;                          // 装备所在Bag
            /// <summary>
            /// Parallel arrays indexed like the EquIndex and EquCount columns: the stock count and
            /// the item seed for each material slot.
            /// </summary>
            public int[] _MaterialNumList = new int[ExlField_EquipMakeConst.MAX_ITEM_COUNT];    // 材料品质数量
            public ClientItemSeed[] _MaterialList = new ClientItemSeed[ExlField_EquipMakeConst.MAX_ITEM_COUNT];   //材料数据

            /// <summary>
            /// An unusable blueprint gives false. Otherwise it fails when the source equipment's
            /// quality is below 1 or any filled material slot holds fewer than the EquCount needed,
            /// e.g. 3 in stock against 5 required. Slots with no seed are skipped.
            /// </summary>
            public bool CheckCanMake_bw()
            {
                if( CheckUseable_bw() )
                {
                    if( _ItemInfo._QualityValue < 1 )
                    {
                        return false;
                    }
                    for( int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++ )
                    {
                        ClientItemSeed temp = _MaterialList[i];
                        if( ( temp != null && _MaterialNumList[i] < (int)_GDB.GetExlRowField( ExlField_EquipMake.EquCount[i] ) ) )
                        {
                            return false;
                        }
                    }
                }
                return CheckUseable_bw();
            }

            /// <summary>
            /// Re-reads the counts for another bag; does nothing until InitData_bw has stored a
            /// valid blueprint, and the bool result of the refresh is dropped.
            /// </summary>
            public void RefreshItemInfo_bw( int bag )
            {
                if( _GDB != null )//如果装备图纸有效 刷新他的每个材料的当前数量
                {
                    RefreshItemInfo_bw( _GDB, bag );
                }
            }

            /// <summary>
            /// 检查图纸是否有效
            /// </summary>
            /// <returns></returns>
            public bool CheckUseable_bw()
            {
                return ( _GDB == null ) ? false : true;
            }
            /// <summary>
            /// 刷新装备信息
            /// </summary>
            /// <param name="db"></param>
            private bool RefreshItemInfo_bw( GameDataBase_bw db, int bag )
            {
                int dbBeforeID = (int)db.GetExlRowField( ExlField_EquipMake.EquipBefore ); // 装备图纸对应的装备ID
                // A blueprint without a source equipment id (0 or less) fails the whole refresh.
                if( dbBeforeID > 0 )
                {
                    _ContainerID = bag;
                    // The first matching item in the chosen bag becomes the source; without one, a
                    // new info is built from the id alone so the preview can still be made.
                    ArrayList patch = Game.StockTake.LocateItemData_bw( _ContainerID, dbBeforeID );
                    if( patch != null && patch.Count > 0 )
                    {
                        _ItemInfo = (ClientItem)patch[0];
                    }
                    else
                    {
                        _ItemInfo = new ClientItemInfo();
                        if( !_ItemInfo.Init( dbBeforeID, 0, 0, string.Empty ) )
                        {
                            return false;
                        }
                    }
                    
                    // Mutable holds the variable attributes copied below for the crafted preview,
                    // so a missing one stops the refresh.
                    if( this._ItemInfo.Mutable == null )
                        return false;

                    for( int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++ )
                    {
                        int mataID = (int)db.GetExlRowField( ExlField_EquipMake.EquIndex[ i ] );
                        if( mataID > 0 )
                        {
                            // Counts come from the whole stock, not only the chosen bag.
                            _MaterialNumList[ i ] = Game.StockTake.GetMaterialItemNum_bw( mataID );

                            ClientItemSeed temp = _MaterialList[ i ];
                            // Seeds are created once and reused on later refreshes until
                            // ClearAll_bw empties the array.
                            if( temp == null )
                            {
                                temp = new ClientItemSeed();
                                if( !temp.InitData_bw( mataID ) )
                                {
                                    return false;
                                }
                                _MaterialList[ i ] = temp;
                            }
                        }
                    }

                    //生成的装备强化等级 == 原始装备-扣除装备的
                    EquipVariableAttr_bw evaTemp = _ItemInfo.Mutable.Copy();//复制装备基本数据
                    // The crafted item keeps the source strength minus EquipMakeDownStr, floored
                    // at 0: level 5 with a drop of 3 gives 2, level 2 gives 0.
                    evaTemp.SetStrLvInfo_bw( Math.Max( _ItemInfo.Mutable.StrLevel - GamePlayerConfig_bw.EquipMakeDownStr, 0 ) );

                    // The preview uses the EquipAfter id, count 1 and the adjusted attributes
                    // packed to a string; Init is called on _CreatedEquip directly, which relies
                    // on ClearAll_bw having created it.
                    if( !_CreatedEquip.Init( (int)db.GetExlRowField( ExlField_EquipMake.EquipAfter ),
                        1, 0, evaTemp.PackDataStr_bw() ) )
                    {
                        return false;
                    }
                    return true;
                }

                return false;
            }

            /// <summary>
            /// 获取装备图纸包装类
            /// </summary>
            /// <param name="craftID"></param>
            /// <returns></returns>
            public bool InitData_bw( int craftID, int bag )
            {
                // Clearing first gives the refresh a new _CreatedEquip and empty material seeds.
                ClearAll_bw();
                _BlueprintID = craftID;
                GameDataBase_bw dbtemp = new GameDataBase_bw();
                if( dbtemp.InitExlData( _BlueprintID, ExlDataMgr.EquipMake )
                    && RefreshItemInfo_bw( dbtemp, bag ) )
                {
                    // _GDB is assigned only when both the table load and the refresh succeed, so a
                    // failure leaves the blueprint unusable even though some fields may already
                    // hold new data.
                    _GDB = dbtemp;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 清除装备图纸之前保存的相关材料信息
            /// </summary>
            public void ClearAll_bw()
            {
                _BlueprintID = 0;
                _GDB = null;
                _ItemInfo = null;
                for( int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++ )
                {
                    _MaterialNumList[ i ] = 0;
                    _MaterialList[ i ] = null;
                }

                // A new instance rather than null, because RefreshItemInfo_bw calls Init on it
                // without a null check.
                _CreatedEquip = new ClientItemInfo();
                _ContainerID = 0;
            }
        }
    }
    #endregion
}
