// The engine's part: builds the scene, passes on button presses from standard input, plays frames and
// prints the panel.
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
    static void Main()
    {
        InventoryFrame frame = BuildScene();
        // Reads one press per line until end of input, where ReadLine gives null.
        for (string press; (press = Console.ReadLine()) != null;)
        {
            if (press == "close") { frame.OnClosePressed(); }
            else if (press == "force") { frame.ForceHideInventory(); }
            // The arrows are on the panel, so they need slots to step through.
            else if (press is "left" or "right" && frame.spawnedSlots.Count > 0)
            {
                frame.NavigateInventory(press == "right");
            }
            else if (Enum.TryParse(press, out InventoryType type) && Enum.IsDefined(type) && type != InventoryType.None)
            {
                // Reached only for a type name or number that TryParse accepts and IsDefined
                // confirms; an undefined number such as "42" falls to the else branch, and so does
                // None.
                UIManager.Instance.mainMenu.UpdateInventoryButtons(type);
            }
            else
            {
                Console.WriteLine("no such button here: " + press);
                continue;
            }
            // Plays 0.1-second frames until no coroutine is left, so any move the press started
            // has ended before the panel is printed.
            while (MonoBehaviour.PlayFrame(0.1f)) { }
            // Null when no slot is active, and then only the panel and the closing button are
            // printed.
            ItemSlot slot = frame.spawnedSlots.FirstOrDefault(s => s.gameObject.activeSelf);
            Console.WriteLine($"panel {(frame.transform.localPosition == Vector3.zero ? "shown" : "hidden")}, "
                + $"closing button {frame.closingButton.activeSelf}" + (slot == null ? "" : $", {slot.title}, price "
                + $"{slot.price}, locked {slot.GetLockedValue()}, selected {slot.isSelected}"));
        }
    }

    /// <summary>
    /// Each call makes a new GameInstance and UIManager whose Awake replaces the statics Singleton
    /// and Instance, so the latest scene is the one reached through them.
    /// </summary>
    public static InventoryFrame BuildScene()
    {
        GameInstance game = new GameObject().AddComponent<GameInstance>();
        game.heads = Items(InventoryType.None, 300, "Cap", "Helmet", "Crown");
        game.bodies = Items(InventoryType.None, 500, "Scout", "Soldier", "Knight");
        // All weapons share one array; GetAllWeaponsOfType picks them by weaponType in this order,
        // so primary gives Rifle, Shotgun, Sniper.
        game.weapons = Items(InventoryType.PrimaryWeapon, 800, "Rifle", "Shotgun", "Sniper")
            .Concat(Items(InventoryType.SecondaryWeapon, 200, "Pistol", "Revolver"))
            .Concat(Items(InventoryType.MeleeWeapon, 400, "Knife", "Axe", "Katana")).ToArray();

        InventoryFrame frame = new GameObject().AddComponent<InventoryFrame>();
        frame.slotPrefab = new GameObject().AddComponent<ItemSlot>();
        frame.closingButton = new GameObject();
        frame.closingButton.SetActive(false);
        frame.slotParent = new GameObject().transform;
        // Both move the panel, shown at the origin; it starts hidden.
        frame.showAnimation = frame.gameObject.AddComponent<AnimatedElementController>();
        frame.hideAnimation = frame.gameObject.AddComponent<AnimatedElementController>();
        // Sets (0, -600, 0) as the show start, the hide end and the current position; the show end
        // and the hide start stay at zero, the origin.
        frame.showAnimation.startPosition = frame.hideAnimation.endPosition = frame.transform.localPosition =
            new Vector3(0, -600, 0);

        UIManager ui = new GameObject().AddComponent<UIManager>();
        ui.mainMenu = new GameObject().AddComponent<MainMenu>();
        ui.mainMenu.inventoryFrame = frame;
        return frame;
    }

    // The last item is locked, with a price; icons are blank.
    static ItemData[] Items(InventoryType weaponType, int lastPrice, params string[] titles)
    {
        // For Cap, Helmet, Crown with 300, i is 2 only for Crown, which gets isLocked 1 and
        // itemPrice 300; the others get 0 and 0.
        return titles.Select((title, i) => new ItemData
        {
            title = title, weaponType = weaponType, iconTexture = new Texture2D(),
            isLocked = i == titles.Length - 1 ? 1 : 0, itemPrice = i == titles.Length - 1 ? lastPrice : 0
        }).ToArray();
    }
}
