using UnityEngine;

/// <summary>
/// Example script that equips a random item with a random level.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Draws only from the first database's list. Does nothing without equipment or items.
		var list = InvDatabase.list[0].items;
		if (list.Count == 0) return;

		int qualityLevels = 12;
		int index = Random.Range(0, list.Count);
		var inv = list[index];
		// The list index is passed as the item ID.
		var item = new InvGameItem(index, inv);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
		item.itemLevel = NGUITools.RandomRange(inv.minItemLevel, inv.maxItemLevel);
		equipment.Equip(item);
	}
}
