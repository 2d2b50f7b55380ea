using UnityEngine;

/// <summary>
/// Example script showing how can you equip a new random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Does nothing when no equipment is linked.
		if (equipment == null) return;

		// First retrieve a list of all available items
		var items = InvDatabase.list[0].items;
		// Returns on an empty list so the random index below is always valid.
		if (items.Count == 0) return;

		// Random.Range with ints leaves out the maximum, so quality is 0 to 11.
		int qualityLevels = 12;

		// Pick a random item
		int randomIndex = Random.Range(0, items.Count);
		InvBaseItem item = items[randomIndex];

		// Randomize its stats
		InvGameItem gi = new InvGameItem(randomIndex, item);
		gi.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
		gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);

		// Equip the item
		equipment.Equip(gi);
	}
}
