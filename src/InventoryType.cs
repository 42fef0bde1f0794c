// None comes first, so that a panel that has shown nothing builds its slots on the first request.
public enum InventoryType { None, Head, Body, PrimaryWeapon, SecondaryWeapon, MeleeWeapon }
