/*
 * Holds the item arrays in a static Singleton set by Awake and hands them out by kind; a weapon
 * index comes from filtering the weapons by type and asking PlayerSave which of them is equipped.
 */
using System;
using UnityEngine;

public class GameInstance : MonoBehaviour
{
    public static GameInstance Singleton;

    public ItemData[] heads, bodies, weapons;

    void Awake()
    {
        Singleton = this;
    }

    public ItemData[] GetAllHeads()
    {
        return heads;
    }

    public ItemData[] GetAllBodies()
    {
        return bodies;
    }

    public ItemData[] GetAllWeaponsOfType(InventoryType inventoryType)
    {
        return Array.FindAll(weapons, weapon => weapon.weaponType == inventoryType);
    }

    public static int GetEquippedWeaponOfTypeIndex(InventoryType inventoryType)
    {
        return PlayerSave.GetEquippedIndex(Singleton.GetAllWeaponsOfType(inventoryType), inventoryType);
    }
}
