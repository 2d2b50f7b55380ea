/*
 * Loads the garage scene's inventory example and checks how the equip helpers and item-slot
 * widgets act on the Character's equipment and on objects the tests create. Each test goes through
 * Garage, which clears the static held item, resets the game and runs two frames, so the scene's
 * start-up equipping has already happened. Items are compared by reference across the three slots
 * in Slots to find which slot a tap changed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	static readonly InvBaseItem.Slot[] Slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head };

	// The garage's inventory example, after its first frames.
	static InvEquipment Garage()
	{
		// heldItem is static and survives the reset inside Game.Start, so it is cleared here.
		UIItemSlot.heldItem = null;
		Game.Start("GarageScene");
		return Game.Find("Character").GetComponent<InvEquipment>();
	}

	[Fact]
	public void EquipItemsEquipsTheListedItemsThenRemovesItself()
	{
		var eq = Garage();
		var sword = eq.GetItem(InvBaseItem.Slot.Weapon);
		var helmet = eq.GetItem(InvBaseItem.Slot.Head);
		// At start-up the Character gets Sword with id 0 as its weapon and Helmet with id 2 on its
		// head, each with a level inside its own range. Its EquipItems component is then removed.
		Assert.Equal(("Sword", 0, "Helmet", 2), (sword.baseItem.name, sword.id, helmet.baseItem.name, helmet.id));
		Assert.InRange(sword.itemLevel, 1, 10);
		Assert.InRange(helmet.itemLevel, 10, 20);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Shield));
		Assert.Null(eq.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipItemsAddsEquipmentWhenMissingAndWarnsForUnknownIds()
	{
		Garage();
		var bare = new GameObject("Bare");
		// Objects made after start-up run their first frames during frames 2. Ids 1 and 7 give a
		// shield plus a warning for the unresolved 7. An empty id list adds no equipment, but its
		// component still removes itself.
		bare.AddComponent<EquipItems>().itemIDs = new[] { 1, 7 };
		var none = new GameObject("NoIds");
		none.AddComponent<EquipItems>().itemIDs = new int[0];
		string said = Game.Run("frames 2");
		Assert.Contains("Warning: Can't resolve the item ID of 7", said);
		Assert.Equal("Shield", bare.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Shield).baseItem.name);
		Assert.Null(bare.GetComponent<EquipItems>());
		Assert.Null(none.GetComponent<InvEquipment>());
		Assert.Null(none.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemEquipsOneItemOfTheFirstDatabase()
	{
		var eq = Garage();
		var before = Slots.Select(eq.GetItem).ToArray();
		Game.Run("tap EquipRandomItem.OnClick");
		// Exactly one of the three slots must now hold a different item, and that item's id is its
		// index in the first database's list.
		var changed = Slots.Select(eq.GetItem).Where((it, i) => !ReferenceEquals(it, before[i])).ToList();
		Assert.Single(changed);
		var item = changed[0];
		Assert.Equal(item.id, InvDatabase.list[0].items.IndexOf(item.baseItem));
		Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
		Assert.InRange((int)item.quality, 0, 11);
	}

	[Fact]
	public void EquipRandomItemDoesNothingWithoutEquipmentOrItems()
	{
		var eq = Garage();
		var before = Slots.Select(eq.GetItem).ToArray();
		var button = Game.Get<EquipRandomItem>();
		// Two no-op cases are tapped: one with no equipment linked, then one with the first
		// database emptied. The slots keep their items and no exception is printed.
		button.equipment = null;
		string said = Game.Run("tap EquipRandomItem.OnClick");
		button.equipment = eq;
		InvDatabase.list[0].items.Clear();
		said += Game.Run("tap EquipRandomItem.OnClick");
		Assert.Equal(before, Slots.Select(eq.GetItem));
		Assert.DoesNotContain("Exception", said);
	}

	[Fact]
	public void EquippedSwordHangsAtTheHandUntilTheSlotHandsItOver()
	{
		Garage();
		var weapon = Game.Get<UIEquipmentSlot>();
		var sword = Game.Find("SwordModel(Clone)");
		Assert.Same(Game.Find("Hand").transform, sword.transform.parent);
		Assert.Equal("Sword", weapon.label.text);
		Game.Run("tap UIEquipmentSlot.OnClick", "frames 1");
		Assert.Equal(("", "Sword"), (weapon.label.text, UIItemSlot.heldItem.baseItem.name));
		// Assert.True with == is used because Unity's overloaded equality reports a destroyed
		// object as null, which Assert.Null would not see.
		Assert.True(sword == null);
	}

	[Fact]
	public void UnlinkedSlotsShowNothingAndHandTheItemBack()
	{
		Garage();
		var weapon = Game.Get<UIEquipmentSlot>();
		var stored = Game.Get<UIStorageSlot>();
		// With their links removed, both slot labels read empty after a frame, and tapping either
		// slot leaves the held item in hand.
		weapon.equipment = null;
		stored.storage = null;
		string said = Game.Run("frames 1");
		Assert.Equal(("", ""), (weapon.label.text, stored.label.text));
		var held = UIItemSlot.heldItem = new InvGameItem(1, InvDatabase.FindByID(1));
		said += Game.Run("tap UIEquipmentSlot.OnClick", "tap UIStorageSlot.OnClick");
		Assert.Same(held, UIItemSlot.heldItem);
		Assert.DoesNotContain("Exception", said);
	}
}
