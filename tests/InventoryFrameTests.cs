using UnityEngine;
using Xunit;

// Heads: Cap, Helmet, Crown (locked); primary weapons: Rifle, Shotgun, Sniper (locked).
public class InventoryFrameTests
{
    readonly InventoryFrame frame = Example.BuildScene();

    public InventoryFrameTests()
    {
        PlayerPrefs.DeleteAll();
    }

    static void Play()
    {
        while (MonoBehaviour.PlayFrame(0.1f)) { }
    }

    void Press(InventoryType inventoryType)
    {
        UIManager.Instance.mainMenu.UpdateInventoryButtons(inventoryType);
        Play();
    }

    ItemSlot SlotInView()
    {
        return frame.spawnedSlots.Find(slot => slot.gameObject.activeSelf);
    }

    [Fact]
    public void SteppingWrapsAndEquipsOnlyUnlockedItems()
    {
        Press(InventoryType.PrimaryWeapon);
        frame.NavigateInventory(false);
        Assert.Equal("Sniper", SlotInView().title);
        Assert.False(SlotInView().isSelected);

        frame.NavigateInventory(true);
        frame.NavigateInventory(true);
        Assert.True(SlotInView().isSelected);
        Assert.Single(frame.spawnedSlots, slot => slot.isSelected);

        Press(InventoryType.None);
        Press(InventoryType.PrimaryWeapon);
        Assert.Equal("Shotgun", SlotInView().title);
    }

    [Fact]
    public void LockedValueIsSeededFromIsLockedOnlyTheFirstTime()
    {
        PlayerPrefs.SetInt("Crown", 0);
        Press(InventoryType.Head);
        frame.NavigateInventory(false);
        Assert.Equal(0, SlotInView().GetLockedValue());
        Assert.Equal(2, PlayerSave.GetHead());
    }
}
