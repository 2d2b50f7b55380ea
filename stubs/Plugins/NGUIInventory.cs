// Stand-in for NGUI's inventory example: base items kept in databases found by id, equipment with one item per slot,
// storage with numbered slots, and slots whose click swaps the item held with their own; equipping attaches the item's model.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Head }
	public string name;
	public Slot slot;
	public int minItemLevel, maxItemLevel;
	public GameObject attach; // the model shown at the attachment points of its slot
}

public class InvGameItem
{
	public enum Quality { } // the game draws it as a number
	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int id, InvBaseItem bi) { this.id = id; baseItem = bi; }
}

// Item ids: (databaseID << 16) | position of the item in that database's list. The first database numbered 0 thus
// has ids 0, 1, 2... equal to the list positions, as EquipRandomItem assumes when it uses the index as the id.
public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> enabledOnes = new List<InvDatabase>();
	public static List<InvDatabase> list { get { enabledOnes.RemoveAll(d => d == null); return enabledOnes; } } // enabled databases
	public int databaseID;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { if (!enabledOnes.Contains(this)) enabledOnes.Add(this); }
	void OnDisable() { enabledOnes.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		int index = id & 0xFFFF;
		foreach (InvDatabase db in list)
			if (db.databaseID == id >> 16) return index < db.items.Count ? db.items[index] : null;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return item == null ? null : Replace(item.baseItem.slot, item); }

	// Puts the item in the slot and returns the one that was there; an item made for another slot is refused (returned).
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		items[slot] = item;
		// The game's attachment points (InvAttachmentPoint, which this assembly cannot name) of the slot show its model.
		foreach (MonoBehaviour point in GetComponentsInChildren<MonoBehaviour>())
			if (point.GetType().Name == "InvAttachmentPoint" && Equals(point.GetType().GetField("slot").GetValue(point), slot))
				point.GetType().GetMethod("Attach").Invoke(point, new object[] { item != null ? item.baseItem.attach : null });
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { InvGameItem it; return items.TryGetValue(slot, out it) ? it : null; }
}

public class UIItemStorage : MonoBehaviour
{
	readonly Dictionary<int, InvGameItem> items = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem(int slot) { InvGameItem it; return items.TryGetValue(slot, out it) ? it : null; }

	// Puts the item in the numbered slot and returns the previous one.
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		InvGameItem prev = GetItem(slot);
		items[slot] = item;
		return prev;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem heldItem; // the item the player is carrying between slots
	public UILabel label; // shows the name of the slot's item

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void Update() { label.text = observedItem != null ? observedItem.baseItem.name : ""; }

	// A click puts the held item in this slot and picks up the one that was there.
	public void OnClick() { heldItem = Replace(heldItem); }
}
