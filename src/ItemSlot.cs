using UnityEngine;

public class ItemSlot : MonoBehaviour
{
    public RectTransform cachedRectTransform;
    public string id;
    public InventoryType inventoryType;
    public Texture2D iconTexture;
    public string title;
    public int price;
    public bool isSelected;

    int lockedValue;

    void Awake()
    {
        // Runs on each copy of the prefab too, so each caches its own transform.
        cachedRectTransform = (RectTransform)transform;
    }

    public void SetSlot(string id, InventoryType inventoryType, Texture2D iconTexture, int lockedValue, string title,
        int price)
    {
        this.id = id;
        this.inventoryType = inventoryType;
        this.iconTexture = iconTexture;
        this.lockedValue = lockedValue;
        this.title = title;
        this.price = price;
    }

    public int GetLockedValue()
    {
        return lockedValue;
    }

    // Saves the item as equipped, so the next opening starts on it, and has the panel mark it.
    public void OnSlotSelected()
    {
        PlayerSave.SetEquipped(inventoryType, id);
        UIManager.Instance.mainMenu.inventoryFrame.UpdateInventoryFrameSelections(id);
    }

    public void UpdateSelection(string equippedSlot, InventoryType inventoryType)
    {
        isSelected = inventoryType == this.inventoryType && equippedSlot == id;
    }
}
