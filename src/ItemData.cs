using UnityEngine;

public class ItemData
{
    public string title;
    public int isLocked;
    public Texture2D iconTexture;
    public int itemPrice;
    // None for heads and bodies.
    public InventoryType weaponType;

    // The title, which already keys the item's locked value.
    public string GetId()
    {
        return title;
    }
}
