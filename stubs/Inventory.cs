// Stand-in for the NGUI inventory example's classes, not NGUI's code: only the members that src/
// calls, with item databases, items and equipment slots.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head, Trinket }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Poor, Worn, Plain, Common, Sturdy, Fine, Superior, Rare, Epic, Heroic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The enabled databases of the scene.</summary>
	public static InvDatabase[] list => GameObject.FindObjectsOfType<InvDatabase>().Where(d => d.enabled).ToArray();

	public static InvBaseItem FindByID(int id) => list.SelectMany(d => d.items).FirstOrDefault(i => i.id == id);
}

public class InvEquipment : MonoBehaviour
{
	public Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item in its slot, replacing what was there.</summary>
	public void Equip(InvGameItem item)
	{
		equipped[item.baseItem.slot] = item;
		Debug.Log("Equipped " + item.baseItem.name + " (" + item.quality + ", level " + item.itemLevel + ")");
	}
}

public static class NGUITools
{
	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max) => Random.Range(min, max + 1);
}
