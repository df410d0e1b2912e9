using UnityEngine;

/// <summary>
/// Example script that instantiates and equips items on object's start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds an equipment component when the object lacks one.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// The integer Random.Range excludes its upper bound, so quality falls in 0 to 11.
			int qualityLevels = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				// Unknown IDs are logged and skipped.
				InvBaseItem inv = InvDatabase.FindByID(id);

				if (inv != null)
				{
					InvGameItem item = new InvGameItem(id, inv);
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
					item.itemLevel = NGUITools.RandomRange(inv.minItemLevel, inv.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Destroy the component once it has been used, as it's no longer needed
		Destroy(this);
	}
}
