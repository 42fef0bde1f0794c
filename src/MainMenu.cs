/*
 * Routes an inventory button to the frame: None hides the current inventory, and any other type
 * shows that type's inventory.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public InventoryFrame inventoryFrame;

    // None comes from the closing button.
    public void UpdateInventoryButtons(InventoryType inventoryType)
    {
        if (inventoryType == InventoryType.None)
        {
            inventoryFrame.HideCurrentInventory();
        }
        else
        {
            inventoryFrame.ShowInventoryForItemType(inventoryType);
        }
    }
}
