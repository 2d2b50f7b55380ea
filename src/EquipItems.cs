using UnityEngine;

/// <summary>
/// Example script showing how can you equip an item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Equip list of items by ID.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		// With no IDs it equips nothing, but the component still removes itself.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			// Adds an InvEquipment when the object has none.
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();
			// Random.Range with ints leaves out the maximum, so quality is 0 to 11.
			int qualityLevels = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem item = InvDatabase.FindByID(id);

				if (item != null)
				{
					InvGameItem gi = new InvGameItem(id, item);
					gi.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
					gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
					equipment.Equip(gi);

				}
				 
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Removes this component after one run, so the items are equipped only once.
		Destroy(this);
	}
}
