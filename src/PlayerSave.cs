/*
 * Stores each kind's equipped item id in PlayerPrefs under "Equipped" plus the type name, such as
 * "EquippedHead", and turns it back into an index in a given item list.
 */
using System;
using UnityEngine;

public static class PlayerSave
{
    public static int GetHead()
    {
        return GetEquippedIndex(GameInstance.Singleton.GetAllHeads(), InventoryType.Head);
    }

    public static int GetCharacter()
    {
        return GetEquippedIndex(GameInstance.Singleton.GetAllBodies(), InventoryType.Body);
    }

    public static void SetEquipped(InventoryType inventoryType, string id)
    {
        PlayerPrefs.SetString("Equipped" + inventoryType, id);
    }

    // Until an item is equipped, the first one is.
    public static int GetEquippedIndex(ItemData[] items, InventoryType inventoryType)
    {
        string id = PlayerPrefs.GetString("Equipped" + inventoryType);
        // A saved id that matches no item, or no saved id, gives -1 from FindIndex, which Max
        // turns into 0.
        return Math.Max(0, Array.FindIndex(items, item => item.GetId() == id));
    }
}
