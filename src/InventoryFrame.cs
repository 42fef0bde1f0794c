/*
 * Shows an inventory panel for one item category as a carousel where only one item slot is visible
 * at a time. ShowInventoryForItemType rebuilds the slots through RefillSlotsPerType only when the
 * category changes, then plays the show animation if the panel is hidden. NavigateInventory moves
 * the single active slot left or right through spawnedSlots, wrapping at either end. The show and
 * hide coroutines set isDoingAnimation, and the public show and hide calls do nothing while it is
 * true. Hiding resets the remembered category and destroys the slots, so the next show builds them
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InventoryFrame : MonoBehaviour
{
    public ItemSlot slotPrefab;
    public GameObject closingButton;
    public Transform slotParent;

    public List<ItemSlot> spawnedSlots = new List<ItemSlot>();
    
    bool isDoingAnimation;
    bool isShowing;
    /// <summary>
    /// The category the current slots were built for; HideInventory sets it to None so that the
    /// next show rebuilds the slots.
    /// </summary>
    InventoryType lastInventoryTypeShowing;
    
    public AnimatedElementController showAnimation, hideAnimation;

    /// <summary>
    /// Index into spawnedSlots of the one active slot; RefillSlotsPerType sets it and
    /// NavigateInventory moves it.
    /// </summary>
    int localIndex;

    /// <summary>
    /// Returns false only while an animation runs. If the panel is already showing, a new category
    /// rebuilds the slots in place without replaying the show animation.
    /// </summary>
    public bool ShowInventoryForItemType(InventoryType inventoryType)
    {
        if (isDoingAnimation) { return false; }
        
        if (lastInventoryTypeShowing != inventoryType)
        {
            lastInventoryTypeShowing = inventoryType;
            RefillSlotsPerType(inventoryType); 
        }

        if (isShowing == false) { StartCoroutine(ShowInventory()); }
        
        return true;
    }

    public void HideCurrentInventory()
    {
        if (isDoingAnimation) { return; }
        
        if (isShowing) { StartCoroutine(HideInventory()); }
    }

    /// <summary>
    /// Clears the showing flag at once with no coroutine, but keeps the slots and
    /// lastInventoryTypeShowing, so showing the same category again reuses the existing slots.
    /// </summary>
    public void ForceHideInventory()
    {
        showAnimation.Reset();
        isShowing = false;
    }

    void RefillSlotsPerType (InventoryType inventoryType)
    {
        Clear();
        
        // A category outside the switch, such as None, leaves this array empty, so no slots are
        // spawned; equippedIndex is read only by the weapon cases.
        var itemData = new ItemData[]{};
        int equippedIndex = 0;

        switch (inventoryType)
        {
            case InventoryType.Head:
                itemData = GameInstance.Singleton.GetAllHeads();
                break;
            case InventoryType.Body:
                itemData = GameInstance.Singleton.GetAllBodies();
                break;
            case InventoryType.PrimaryWeapon:
                itemData = GameInstance.Singleton.GetAllWeaponsOfType(InventoryType.PrimaryWeapon);
                equippedIndex = GameInstance.GetEquippedWeaponOfTypeIndex(InventoryType.PrimaryWeapon);
                break;
            case InventoryType.SecondaryWeapon:
                itemData = GameInstance.Singleton.GetAllWeaponsOfType(InventoryType.SecondaryWeapon);
                equippedIndex = GameInstance.GetEquippedWeaponOfTypeIndex(InventoryType.SecondaryWeapon);
                break;
            case InventoryType.MeleeWeapon:
                itemData = GameInstance.Singleton.GetAllWeaponsOfType(InventoryType.MeleeWeapon);
                equippedIndex = GameInstance.GetEquippedWeaponOfTypeIndex(InventoryType.MeleeWeapon);
                break;
        }

        if (itemData != null)
        {
            for (int i = 0; i < itemData.Length; ++i)
            {
                ItemSlot newSlot = Instantiate(slotPrefab);
                // The stored value is written only the first time a title is seen, using the
                // item's isLocked default; after that the value saved under that title is what the
                // slot receives.
                if (PlayerPrefs.HasKey(itemData[i].title) == false)
                {
                    PlayerPrefs.SetInt(itemData[i].title, itemData[i].isLocked);
                }
                
                newSlot.SetSlot(
                    itemData[i].GetId(),
                    inventoryType,
                    itemData[i].iconTexture,
                    PlayerPrefs.GetInt(itemData[i].title),
                    itemData[i].title,
                    itemData[i].itemPrice);
                
                newSlot.cachedRectTransform.SetParent(slotParent);
                newSlot.cachedRectTransform.LocalReset(false);
                newSlot.cachedRectTransform.ResetOffsets();
                newSlot.cachedRectTransform.sizeDelta = new Vector2(160, 160);

                // Listed first, so that marking the selection below reaches it too.
                spawnedSlots.Add(newSlot);

                // Only the slot at the saved head, body or equipped weapon index stays active and
                // selected. If no index matches, every slot stays inactive and localIndex keeps
                // its old value.
                switch (inventoryType)
                {
                    case InventoryType.Head:
                        if (i != PlayerSave.GetHead())
                        {
                            newSlot.gameObject.SetActive(false);
                        }
                        else
                        {
                            localIndex = i;
                            newSlot.OnSlotSelected();
                        }
                        break;
                    case InventoryType.Body:
                        if (i != PlayerSave.GetCharacter())
                        {
                            newSlot.gameObject.SetActive(false);
                        }
                        else
                        {
                            localIndex = i;
                            newSlot.OnSlotSelected();
                        }
                        break;
                    case InventoryType.PrimaryWeapon:
                    case InventoryType.SecondaryWeapon:
                    case InventoryType.MeleeWeapon:
                        if (i != equippedIndex)
                        {
                            newSlot.gameObject.SetActive(false);
                        }
                        else
                        {
                            localIndex = i;
                            newSlot.OnSlotSelected();
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// With 4 slots, moving right from index 3 wraps to 0 and moving left from 0 wraps to 3. This
    /// needs a non-empty spawnedSlots and a localIndex in range, or the indexing throws.
    /// </summary>
    public void NavigateInventory(bool moveRight)
    {
        if (moveRight)
        {
            spawnedSlots[localIndex].gameObject.SetActive(false);
            
            localIndex = localIndex + 1;

            if (localIndex == spawnedSlots.Count)
            {
                localIndex = 0;
            }
            
            spawnedSlots[localIndex].gameObject.SetActive(true);
        }
        else
        {
            spawnedSlots[localIndex].gameObject.SetActive(false);
            
            localIndex = localIndex - 1;

            if (localIndex == -1)
            {
                localIndex = spawnedSlots.Count - 1;
            }
            
            spawnedSlots[localIndex].gameObject.SetActive(true);
        }

        // A slot whose locked value is not 0 is still shown but is not selected.
        if (spawnedSlots[localIndex].GetLockedValue() == 0)
        {
            spawnedSlots[localIndex].OnSlotSelected();
        }
    }

    /// <summary>
    /// Passes the equipped slot and the current category to every slot, including the inactive
    /// ones.
    /// </summary>
    public void UpdateInventoryFrameSelections(string equippedSlot)
    {
        for (int i = 0; i < spawnedSlots.Count; ++i)
        {
            spawnedSlots[i].UpdateSelection(equippedSlot, lastInventoryTypeShowing);
        }
    }

    IEnumerator ShowInventory()
    {
        isDoingAnimation = true;
        closingButton.SetActive(false);
        
        showAnimation.SwitchAnimation(true);
        
        // Polls once per frame until the animation ends, then waits one more frame before the
        // close button returns and isShowing is set.
        while (showAnimation.IsAnimating == true)
            yield return 0;

        yield return 0;
        
        closingButton.SetActive(true);
        isShowing = true;
        isDoingAnimation = false;
    }

    IEnumerator HideInventory()
    {
        isDoingAnimation = true;
        closingButton.SetActive(false);
        
        hideAnimation.SwitchAnimation(true);
        
        while (hideAnimation.IsAnimating == true)
            yield return 0;

        yield return 0;
        
        // The flags are reset before Clear, so a show requested after this frame rebuilds the
        // slots from scratch.
        isShowing = false;
        lastInventoryTypeShowing = InventoryType.None;
        isDoingAnimation = false;
        
        Clear();
    }

    public void OnClosePressed()
    {
        // Does not start the hide itself; it only passes None to the main menu's
        // UpdateInventoryButtons.
        UIManager.Instance.mainMenu.UpdateInventoryButtons(InventoryType.None);
    }

    /// <summary>
    /// Destroys every slot's GameObject and then empties the list, so that no index can point at a
    /// destroyed slot.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < spawnedSlots.Count; ++i)
        {
            Destroy(spawnedSlots[i].gameObject);
        }
        
        spawnedSlots.Clear();
    }
}
