/*
 * Event payload pairing the crafting item with the chosen equipment bag.
 */
using UnityEngine;

public class OpenEquipCraftData  {
    public ClientItem craftItem;
    public int choose_equip_bag;

    public OpenEquipCraftData(int bag, ClientItem item) {
        choose_equip_bag = bag;
        craftItem = item;
    }
}
