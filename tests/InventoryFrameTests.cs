/*
 * xUnit tests drive the inventory panel the way Example's Main does: press a button through the
 * main menu, play frames until every move ends, then look at the first active slot. xUnit makes a
 * new class instance for each test, so each test gets a fresh scene from BuildScene, and the
 * constructor clears PlayerPrefs, whose stub store is static and would otherwise carry equipped
 * and locked values from one test to the next.
 */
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
        // PlayFrame is static, so this runs every coroutine in the process to its end, 0.1 seconds
        // per frame.
        while (MonoBehaviour.PlayFrame(0.1f)) { }
    }

    void Press(InventoryType inventoryType)
    {
        UIManager.Instance.mainMenu.UpdateInventoryButtons(inventoryType);
        Play();
    }

    ItemSlot SlotInView()
    {
        // Find gives null when no slot is active.
        return frame.spawnedSlots.Find(slot => slot.gameObject.activeSelf);
    }

    [Fact]
    public void SteppingWrapsAndEquipsOnlyUnlockedItems()
    {
        Press(InventoryType.PrimaryWeapon);
        // Nothing is equipped yet, so the view starts on Rifle; stepping left wraps to the locked
        // Sniper, which is not marked.
        frame.NavigateInventory(false);
        Assert.Equal("Sniper", SlotInView().title);
        Assert.False(SlotInView().isSelected);

        // Two steps right go from Sniper past Rifle to Shotgun, which becomes the one marked slot.
        frame.NavigateInventory(true);
        frame.NavigateInventory(true);
        Assert.True(SlotInView().isSelected);
        Assert.Single(frame.spawnedSlots, slot => slot.isSelected);

        // Closing and reopening starts on Shotgun, so the step saved it as equipped.
        Press(InventoryType.None);
        Press(InventoryType.PrimaryWeapon);
        Assert.Equal("Shotgun", SlotInView().title);
    }

    [Fact]
    public void LockedValueIsSeededFromIsLockedOnlyTheFirstTime()
    {
        // A value saved under the title, the key ItemData.GetId gives, is used in place of Crown's
        // isLocked of 1.
        PlayerPrefs.SetInt("Crown", 0);
        Press(InventoryType.Head);
        frame.NavigateInventory(false);
        Assert.Equal(0, SlotInView().GetLockedValue());
        // Crown, at index 2, counts as equipped once it is unlocked and in view.
        Assert.Equal(2, PlayerSave.GetHead());
    }

    [Fact]
    public void OpeningBuildsTheSlotsAndShowsThePanel()
    {
        Assert.True(frame.ShowInventoryForItemType(InventoryType.Head));
        // A Body request right after the Head one returns false, and the slot count stays at the
        // three heads.
        Assert.False(frame.ShowInventoryForItemType(InventoryType.Body));
        Assert.Equal(3, frame.spawnedSlots.Count);
        Assert.Single(frame.spawnedSlots, slot => slot.gameObject.activeSelf);

        // After the show plays out, the view sits on Cap, equipped by default since nothing is
        // saved, so it is marked.
        Play();
        ItemSlot slot = SlotInView();
        Assert.True(slot.isSelected);
        // Pressing Head again keeps the same slot object, the panel at the origin and the closing
        // button active.
        Press(InventoryType.Head);
        Assert.Same(slot, SlotInView());
        Assert.Equal(Vector3.zero, frame.transform.localPosition);
        Assert.True(frame.closingButton.activeSelf);
    }

    [Fact]
    public void ClosingHidesThePanelAndClearsTheSlots()
    {
        Press(InventoryType.Head);
        // After the hide plays out, the slots are gone and the panel is back at (0, -600, 0).
        frame.OnClosePressed();
        Play();
        Assert.Empty(frame.spawnedSlots);
        Assert.Equal(frame.showAnimation.startPosition, frame.transform.localPosition);
        Assert.False(frame.closingButton.activeSelf);
    }

    [Fact]
    public void OpeningAfterAForcedHideShowsThePanelAgain()
    {
        Press(InventoryType.Head);
        // The forced hide moves the panel at once, with no frames played; the next Head press
        // shows it again at the origin.
        frame.ForceHideInventory();
        Assert.Equal(frame.showAnimation.startPosition, frame.transform.localPosition);
        Press(InventoryType.Head);
        Assert.Equal(Vector3.zero, frame.transform.localPosition);
    }
}
