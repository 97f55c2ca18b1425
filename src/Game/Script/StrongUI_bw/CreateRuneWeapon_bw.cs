/*
 * Fills a page's ItemPlus_bw cells with the items in the player's equipment bag.
 * CreateWeaponInfo_bw reuses the same static routine.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 符文页: 把装备栏的装备放入页中的物品格子
/// </summary>
public class CreateRuneWeapon_bw : MonoBehaviour
{
    /// <summary>
    /// 按装备栏刷新页中的物品格子
    /// </summary>
    public void InitData_bw()
    {
        FillEquipCells_bw(gameObject);
    }

    /// <summary>
    /// 把装备栏的装备依次放入 root 下的物品格子 (按格子名字排序), 多余的格子清空
    /// </summary>
    public static void FillEquipCells_bw(GameObject root)
    {
        List<ItemPlus_bw> cells = new List<ItemPlus_bw>(root.GetComponentsInChildren<ItemPlus_bw>());
        // Sorting by name fixes the fill order independently of the hierarchy order. Names compare
        // as strings, so Cell10 sorts before Cell2.
        cells.Sort((a, b) => string.Compare(a.gameObject.name, b.gameObject.name));
        int index = 0;
        foreach (ClientItem item in Game.StockTake.GetPlayerEquipmentBag_bw().ItemDataList)
        {
            if (item != null && index < cells.Count)
            {
                cells[index++].SetItem_bw(item);
            }
        }
        for (; index < cells.Count; index++)
        {
            cells[index].SetItem_bw(null);
        }
    }
}
